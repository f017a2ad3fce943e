/*
 * Implements a Revit command that shows a highlight options dialog, plus a routine that colours
 * door and window openings according to whether they carry ironmongery data. Execute checks
 * project state and access, loads the project and its category list, and passes them to the
 * HighlightOptions dialog. ChangeColour takes the two graphic overrides from its caller. It
 * extracts openings fresh from the model while a progress window runs, and applies an override to
 * each opening in the host's active view and in chosen linked documents. On success it records the
 * highlight state on the project and saves it.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;
using OpeningsDocument = renrara.Revit.ObjectLite.OpeningsDocument;
using Helper = renrara.Revit.ObjectLibrary.Helper;
using renrara.Revit.Plugin.Forms;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace renrara.Revit.Plugin.Commands
{
    /// <summary>
    /// Manual transaction mode means Revit does not wrap the command in a transaction.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public class Highlight : IExternalCommand
    {
        public UIApplication RevitApp { get; set; }
        public UIDocument RevitDoc { get; set; }

        /// <summary>
        /// Progress window created by ChangeColour's using block; the handlers below use
        /// null-conditional calls so they do nothing if no ChangeColour call has created it yet.
        /// </summary>
        ExtractionProgress EP;
        /// <summary>
        /// The door count arrives as a boxed int in sender, so any other sender type makes the cast
        /// throw.
        /// </summary>
        internal void NumberDoorsFound(object sender, EventArgs e)
        {
            EP?.SetNumberDoors((int)sender);
        }
        /// <summary>
        /// Advances the progress bar by one step without a message.
        /// </summary>
        internal void DoorExtracted(object sender, EventArgs e)
        {
            EP?.Step(string.Empty);
        }

        /// <summary>
        /// The highlight flag does not choose the overrides; it is only stored on proj after a run
        /// with no read-only linked document. Openings with ironmongery text get DetailsOGS and all
        /// others get NoDetailsOGS.
        /// </summary>
        internal Result ChangeColour(Project proj, bool highlight, OverrideGraphicSettings NoDetailsOGS, OverrideGraphicSettings DetailsOGS)
        {
            using (EP = new ExtractionProgress())
            {
                EP.Show();
                EP.Text = $"Highlighting openings in your project...";
                EP.SetLabel("Retrieving the latest list of openings in your project");
                RevitHelper.ConvertLongCategoriesToObject(proj, RevitDoc, true, false);
                // Extraction uses a project freshly loaded from the document, while the proj
                // passed in is the one updated and saved at the end.
                Project p = ProjectManagement.InitializeProject(RevitDoc);
                var ext = new Extraction(RevitApp, RevitDoc, p);
                OpeningsDocument opdoc = new();

                opdoc = ext.ExtractOpeningsToDocuments(RevitDoc.Document,opdoc);

                EP.SetLabel("Setting the highlights on the openings...");
                try
                {
                    foreach (var item in opdoc.Openings)
                    {
                        EP.DisplayMessage(item.Name);
                        // Openings whose element is no longer in the document are skipped, but
                        // they still advance the progress bar.
                        Element e = RevitDoc.Document.GetElement(item.GUID);
                        if (e != null)
                        {
                            ElementId id = e.Id;

                            // For example, an opening whose DoorIronmongery is "Set A" gets
                            // DetailsOGS, while a null or empty value gets NoDetailsOGS.
                            if (!string.IsNullOrEmpty(item.DoorIronmongery))
                            {
                                RevitDoc.Document.ActiveView.SetElementOverrides(id, DetailsOGS);
                            }
                            else
                            {
                                RevitDoc.Document.ActiveView.SetElementOverrides(id, NoDetailsOGS);
                            }
                        }
                        EP.Step(string.Empty);
                    }
                }
                catch (Exception ex) { RevitLogger.Log("ChangeColour()", ex); }

                var errorMessage = new StringBuilder();
                var hasError = false;
                
                // Linked documents are matched to the project's export list by exact title.
                if (proj.ExportDocuments != null && proj.ExportDocuments.Count > 0)
                {
                    var docs = Helper.ListAllLinkedDocuments(RevitApp, RevitDoc.Document);
                    foreach (var doc in docs)
                    {
                        if (proj.ExportDocuments.Contains(doc.Title))
                        {
                            // A read-only document adds a line to the warning and sets the failure
                            // flag, but the loop goes on so writable documents are still coloured.
                            if (doc.Settings.IsReadOnly)
                            {
                                errorMessage.AppendLine($"Unable to modify elements on [{doc.Title}] document as it is read-only.");
                                hasError = true;
                            }
                            else
                            {
                                foreach (var item in opdoc.Openings)
                                {
                                    var e = doc.GetElement(item.GUID);
                                    // A linked document without an active view is skipped for
                                    // every opening.
                                    if (e != null && doc.ActiveView != null)
                                    {
                                        var id = e.Id;

                                        if (!string.IsNullOrEmpty(item.DoorIronmongery))
                                        {
                                            doc.ActiveView.SetElementOverrides(id, DetailsOGS);
                                        }
                                        else
                                        {
                                            doc.ActiveView.SetElementOverrides(id, NoDetailsOGS);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // On failure the overrides already applied remain, but OpeningsHighlighted is not
                // changed and the project is not saved.
                if (hasError)
                {
                    MessageBox.Show(errorMessage.ToString(), "Highlighting Issues", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return Result.Failed;
                }

                proj.OpeningsHighlighted = highlight;
                ProjectManagement.SaveProject(proj);
                return Result.Succeeded;
            }
        }

        /// <summary>
        /// Returns Cancelled from the state check, passes Failed or Cancelled through from the
        /// access check, and returns Succeeded only when the dialog closes with OK.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            RevitLogger.LogInfo("Highlight command has been executed");
            RevitApp = commandData.Application;
            RevitDoc = RevitApp.ActiveUIDocument;

            var result = renraraPlugin.CheckProjectState(commandData);
            if (result == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            result = AccessManagement.AllowCommand(FunctionDefinition.Hightlight);
            if (result == Result.Failed || result == Result.Cancelled)
            {
                return result;
            }

            Project proj = ProjectManagement.InitializeProject(RevitDoc);

            var windowsAndDoors = RevitHelper.ConvertLongCategoriesToObject(proj, RevitDoc, true, false);
            using (var ho = new HighlightOptions(RevitDoc, proj, windowsAndDoors))
            {
                DialogResult dr = ho.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    return Result.Succeeded;
                }
            }

            return Result.Cancelled;
        }
    }
}
