/*
 * Implements a Revit command that shows the OpeningDetails dialog for the project's latest
 * openings and hardware documents, preselecting the first selected element if there is one. If the
 * dialog returns OK and reports model changes, each opening's comments are written to its
 * element's instance Comments parameter. The edited document is then appended to the project and
 * saved, and the transaction is committed. Errors are logged, and the command still reports
 * success.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using RevitHelper = renrara.Revit.ObjectLibrary.RevitHelper;
using OpeningsDocument = renrara.Revit.ObjectLibrary.OpeningsDocument;
using renrara.Revit.ObjectLite.Hardware;
using renrara.Revit.Plugin.Forms;
using System;
using System.Linq;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace renrara.Revit.Plugin.Commands
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Journaling(Autodesk.Revit.Attributes.JournalingMode.NoCommandData)]
    public class OpeningsViewer : IExternalCommand
    {
        public UIApplication RevitApp { get; set; }
        public UIDocument RevitDoc { get; set; }
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            RevitApp = commandData.Application;
            RevitDoc = RevitApp.ActiveUIDocument;

            RevitLogger.LogInfo("Opening Details command has been executed.");
            var result = renraraPlugin.CheckProjectState(commandData);
            if (result == Result.Cancelled)
            {
                return Result.Cancelled;
            }

            result = AccessManagement.AllowCommand(FunctionDefinition.OpeningDetails);
            if (result == Result.Failed || result == Result.Cancelled)
            {
                return result;
            }

            Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "Opening Details command has been executed.");

            try
            {
                Project proj = ProjectManagement.InitializeProject(RevitDoc);
                if (ProjectManagement.ProjectNameWarningVisual(proj))
                {
                    return Result.Cancelled;
                }
                // Both the latest hardware document and the latest openings document are required;
                // if either is missing, the user is warned and the command is cancelled.
                var hd = ProjectManagement.GetLatestHardwareDocument(proj);
                var od = ProjectManagement.GetLatestDocument(RevitDoc, proj);

                var windowsAndDoors = RevitHelper.ConvertLongCategoriesToObject(proj, RevitDoc, true,true);

                if (proj == null || hd == null || od == null)
                {
                    MessageBox.Show("There are no hardware or opening documents for this project. Opening Details cannot be shown without first doing an import of Hardware from renrara.", "No Details Available", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return Result.Cancelled;
                }

                // Only the first selected element is passed to the dialog; with nothing selected
                // the dialog receives null.
                var elementIds = commandData.Application.ActiveUIDocument.Selection.GetElementIds();
                ElementId selectedElementId = null;
                if (elementIds != null && elementIds.Count > 0)
                {
                    selectedElementId = elementIds.First();
                }


                using (Transaction trans = new Transaction(RevitDoc.Document, "OpeningDetails"))
                {
                    trans.Start("OpeningDetails");
                    try
                    {
                        // The openings document is passed through the ObjectLibrary
                        // OpeningsDocument constructor, so the dialog works with that type.
                        using (var od2 = new OpeningDetails(RevitDoc, new OpeningsDocument(od), hd, selectedElementId))
                        {
                            RevitHelper.SetActiveScreen(proj,od2);
                            if (od2.ShowDialog() == DialogResult.OK)
                            {
                                // An OK result without ChangeModel writes nothing to the model or
                                // the project.
                                if (od2.ChangeModel)
                                {
                                    foreach (var op in od2.Document.Openings)
                                    {
                                        Element e = RevitDoc.Document.GetElement(op.GUID);
                                        if (e != null)
                                        {
                                            // ALL_MODEL_INSTANCE_COMMENTS is the built-in instance
                                            // Comments parameter; elements that lack it, and
                                            // openings whose element is gone, are skipped.
                                            var p = e.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);
                                            if (p != null)
                                            {
                                                p.Set(op.Comments);
                                            }
                                        }
                                    }

                                    // The edited document is added to the project's document list
                                    // and the project is saved before the model changes are
                                    // committed.
                                    proj.Documents.Add(od2.Document);
                                    ProjectManagement.SaveProject(proj);
                                    trans.Commit();
                                }
                            }
                            else
                            {
                                trans.RollBack();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        RevitLogger.Log("Error opening details", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("Error opening details", ex);
            }
            // Every path that reaches this point returns Succeeded, including a rolled-back dialog
            // and a logged exception.
            return Result.Succeeded;
        }
    }
}
