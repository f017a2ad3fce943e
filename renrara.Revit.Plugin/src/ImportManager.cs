/*
 * Imports a JSON control list into the active Revit model and pairs it with the model's current
 * openings. ExtractOpeningsFromFile deserializes the file into the JSONProject classes at the end
 * of this file. It then re-extracts openings into ImportedDocument while a progress window is
 * shown, and builds ImportedHardware from the JSON hardware sets. Each opening is matched to a
 * JSON door by GUID to attach its hardware set and ironmongery text. After that, one
 * BackgroundWorker per hardware set downloads product images, and their completion handlers write
 * the sets back. Initialize must run first, because the import reads the project, document and
 * lists it sets.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Hardware;
using renrara.Revit.ObjectLite.Reports.JSON;
using renrara.Revit.Plugin.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using static renrara.Revit.ObjectLite.Reports.JSON.JSONProject;
using Command_Import = renrara.Revit.Plugin.Commands.Import;

namespace renrara.Revit.Plugin
{
    static class ImportManager
    {
        #region " Fields "
            /// <summary>
            /// Progress window for the extraction and matching stages; it is created and disposed
            /// by the using block in ExtractOpeningsFromFile.
            /// </summary>
            internal static ExtractionProgress EP;
            /// <summary>
            /// Rebuilt on every import that gets past deserialization; its Openings end up carrying
            /// the matched hardware sets and ironmongery text.
            /// </summary>
            internal static OpeningsDocument ImportedDocument;
            /// <summary>
            /// Replaced on every import; the image workers' completion handlers store their sets
            /// back into its HardwareSets list by index.
            /// </summary>
            internal static HardwareDocument ImportedHardware;
            internal static bool ControlListImported;
            /// <summary>
            /// Both flags are cleared when an import fails.
            /// </summary>
            internal static bool HardwareSetImported;
            /// <summary>
            /// Incremented by each image worker completion that finds its set in ImportedHardware.
            /// </summary>
            internal static int ThreadCounter;
            /// <summary>
            /// Serializes additions to ProductCodeImages, which several image workers reach
            /// concurrently while List&lt;T&gt; has no locking of its own.
            /// </summary>
            private static object LockImageList = new object();

        #endregion
            #region " Public Properties "

            /// <summary>
            /// Must be called before ExtractOpeningsFromFile: it stores the project and UI document
            /// and starts fresh, empty worker and image-code lists.
            /// </summary>
            internal static void Initialize(Project project, UIDocument document)
            {
                ProjectDetails = project;
                RevitDoc = document;
                bwImageDownloader = new List<BackgroundWorker>();
                ProductCodeImages = new List<string>();
            }

            /// <summary>
            /// Supplies ExportDocuments, which chooses between host-only and per-document
            /// extraction, and ParameterTemplate/ParameterDelimiter, which format every hardware
            /// line.
            /// </summary>
            internal static Project ProjectDetails { get; set; }

            internal static UIDocument RevitDoc { get; set; }

            /// <summary>
            /// Receives one worker per hardware set for each import.
            /// </summary>
            internal static List<BackgroundWorker> bwImageDownloader { get; set; }

            /// <summary>
            /// Maps the components one-for-one, in input order, to Hardware objects tagged with the
            /// set name. The comma-separated URLs string is split with empty entries dropped, so
            /// "a,,b" gives ["a","b"], and a null URLs gives an empty list. Total is not carried
            /// over.
            /// </summary>
            internal static List<ObjectLite.Hardware.Hardware> ExtractHardwareFromJSONComponents(List<ObjectLite.Reports.JSON.JSONComponent> components, string hwSet)
            {
                List<ObjectLite.Hardware.Hardware> result = new List<ObjectLite.Hardware.Hardware>();

                components.ForEach(comp => {
                    result.Add(new ObjectLite.Hardware.Hardware(hwSet) {
                        Item = comp.Item,
                        Code = comp.Code,
                        Finish = comp.Finish,
                        Supplier = comp.Supplier,
                        Price = comp.Price,
                        Product = comp.Product,
                        Quantity = comp.Qty,
                        Unit = comp.Unit,
                        URLs = comp.URLs == null ? new List<string>() : new List<string>(comp.URLs?.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries)),
                        BIMObjectURL = comp.BIMObjectURL,
                        BIMObjectName = comp.BIMObjectName });
                });
                return result;
            }

            /// <summary>
            /// Distinct file-safe product codes for which an image download was attempted; workers
            /// add to it under LockImageList.
            /// </summary>
            internal static List<string> ProductCodeImages { get; set; }

            /// <summary>
            /// Returns the RevitElementID of every door whose HardwareSet string equals hwSet
            /// exactly, in JSON order; it returns an empty list when none match.
            /// </summary>
            internal static List<string> ExtractDoorsFromJSONDoors(List<ObjectLite.Reports.JSON.JSONDoor> doors, string hwSet)
            {
                List<string> result = new List<string>();

                var doorSet = doors.FindAll(match => match.HardwareSet == hwSet);
                if (doorSet != null)
                {
                    doorSet.ForEach(door => {
                        result.Add(door.RevitElementID);
                    });
                }
                return result;
            }

            /// <summary>
            /// Joins with commas and trims the trailing one: ["101","102"] gives "101,102", and an
            /// empty list gives "".
            /// </summary>
            internal static string GetDoorString(List<string> doors)
            {
                StringBuilder result = new StringBuilder();
                doors.ForEach(door => {
                    result.Append(door + ",");
                });
                if (result.Length > 0)
                {
                    result = result.Remove(result.Length - 1, 1);
                }
                return result.ToString();
            }

            /// <summary>
            /// Returns false with an "Invalid File" message when the JSON cannot be deserialized,
            /// and false after logging and auditing for any later exception. It returns true once
            /// the image workers are started, so images may still be downloading when it returns.
            /// </summary>
            internal static bool ExtractOpeningsFromFile(string filename, bool showExists = true, bool showNotExists = false)
            {
                try
                {
                    ObjectLite.Reports.JSON.JSONProject json;
                    // A failed file read is caught by the outer handler, not the "Invalid File"
                    // one.
                    string jsonText = File.ReadAllText(filename);
                    try
                    {
                        System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
                        // Raises the serializer's length limit so large control lists are not
                        // rejected.
                        js.MaxJsonLength = Int32.MaxValue;
                        json = js.Deserialize<ObjectLite.Reports.JSON.JSONProject>(jsonText);
                    }
                    catch (Exception ex)
                    {
                        RevitLogger.Log("Error deserializing the file contents", ex);
                        MessageBox.Show("The file you are attempting to import is not in the correct format.\n\nAn error occurred while attempting to read the contents for import.", "Invalid File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // The progress window covers only extraction and matching and is disposed
                    // before the image workers start.
                    using (EP = new ExtractionProgress())
                    {
                        EP.Show();
                        EP.Text = "Please wait while we refresh the openings from your project...";
                        EP.SetLabel("Refreshing openings from project");

                        // The first stage is sized from the total element count of the import
                        // command's extraction.
                        EP.SetNumberDoors(Command_Import.Extraction.TotalElementCount);
                        // Re-extract all openings in the living view to compare with current ones in the Control List (JSON)
                        ImportedDocument = new OpeningsDocument()
                        {
                            ProjectDetails = ProjectDetails,
                            NumberOpenings = 0,
                            DocumentDate = DateTime.Now,
                            DocumentType = DocumentType.SPEC_OPENINGS
                        };

                        // With no export documents only the host document is read, using the
                        // element list keyed by its title. Otherwise every DocumentElements entry
                        // is read, with its Document found by matching title.
                        if (ProjectDetails.ExportDocuments == null || ProjectDetails.ExportDocuments.Count == 0)
                        {
                            ImportedDocument.Openings = Command_Import.Extraction.ExtractOpeningsFromElementsFAST(RevitDoc.Document, Command_Import.Extraction.DocumentElements[RevitDoc.Document.Title], EP);
                        }
                        else
                        {
                            ImportedDocument.Openings = new List<Opening>();
                            foreach (var linkedDoc in Command_Import.Extraction.DocumentElements)
                            {
                                Document sourceDoc = Command_Import.Extraction.Documents.Find(d => d.Title == linkedDoc.Key);
                                ImportedDocument.Openings.AddRange(Command_Import.Extraction.ExtractOpeningsFromElementsFAST(sourceDoc, linkedDoc.Value, EP));
                            }
                        }
                        EP.Text = "Please wait while we import the Control List Items...";
                        EP.SetLabel("Importing Control List items");
                        if (ImportedDocument.DocumentDate == DateTime.MinValue)
                        {
                            ImportedDocument.DocumentDate = DateTime.Now;
                        }
                        ImportedDocument.Version = json.VersionName;
                        List<Opening> RemoveOpenings = new List<Opening>();

                        // The hardware document's header comes from the JSON metadata;
                        // CreationDate stays a string.
                        ImportedHardware = new HardwareDocument();
                        ImportedHardware.ImportDate = DateTime.Now;
                        ImportedHardware.Project = json.ProjectName;
                        ImportedHardware.VersionName = json.VersionName;
                        ImportedHardware.RevisionDate = json.CreationDate;

                        // Hardware sets are de-duplicated by name: the first JSON set with a given
                        // name is kept and later ones are skipped. Its Doors and DoorString come
                        // from the JSON doors that reference that name.
                        json.Sets.ForEach(set =>
                        {
                            if (ImportedHardware.HardwareSets.FindIndex(match => match.IronmongeryType == set.HardwareSet) == -1)
                            {
                                ImportedHardware.HardwareSets.Add(new ObjectLite.Hardware.HardwareSet() { IronmongeryType = set.HardwareSet, DoorHardware = ExtractHardwareFromJSONComponents(set.Components, set.HardwareSet), Doors = ExtractDoorsFromJSONDoors(json.Doors, set.HardwareSet), DoorString = GetDoorString(ExtractDoorsFromJSONDoors(json.Doors, set.HardwareSet)), NumberDoors = json.Doors.Count, HideCodes = set.HideCode });
                            }
                        });

                        EP?.ResetProgress();
                        // The matching stage is resized to the number of openings, with one Step
                        // per opening.
                        EP?.SetNumberDoors(ImportedDocument.Openings.Count, "Matching Project openings to Specification openings");
                        ImportedDocument.Openings.ForEach(op =>
                        {
                            EP?.Step(string.Empty);
                            // Openings without a GUID are left exactly as extracted.
                            if (!string.IsNullOrEmpty(op.GUID))
                            {
                                // Matches on the first JSON door whose RevitGUID equals the
                                // opening's GUID.
                                int i = json.Doors.FindIndex(match => match.RevitGUID == op.GUID);
                                if (i > -1)
                                {
                                    op.HardwareSetNo = json.Doors[i].HardwareSet;
                                    op.DoorURL = json.Doors[i].DoorURL;
                                    op.Comments = json.Doors[i].renraraComments;
                                    // When the JSON has no set with this name, a new HardwareSet
                                    // is assigned, so the opening still holds a set object.
                                    op.HardwareSet = ImportedHardware.HardwareSets.Find(hw => hw.IronmongeryType == op.HardwareSetNo);
                                    string ironmongery = string.Empty;
                                    if (op.HardwareSet == null) op.HardwareSet = new ObjectLite.Hardware.HardwareSet();
                                    // The first pass concatenates every formatted hardware line
                                    // into one string. It also adds one IronmongeryItem per
                                    // distinct trimmed Item name, so components named "Hinge " and
                                    // "Hinge" share a single item.
                                    foreach (var item in op.HardwareSet.DoorHardware)
                                    {
                                        ironmongery += item.ToString(ProjectDetails.ParameterTemplate, ProjectDetails.ParameterDelimiter);
                                        if (op.IronmongeryItems == null) op.IronmongeryItems = new List<IronmongeryItem>();
                                        if (op.IronmongeryItems.FindIndex(match => match.Code == item.Item.Trim()) == -1)
                                        {
                                            op.IronmongeryItems.Add(new IronmongeryItem(item.Item.Trim()));
                                        }
                                    }

                                    // The second pass adds each component's formatted line to its
                                    // item's Description, so an item with two components gets two
                                    // lines; the first pass guarantees the entry exists.
                                    foreach (var item in op.HardwareSet.DoorHardware)
                                    {
                                        var ironmongeryItemIndex = op.IronmongeryItems.FindIndex(match => match.Code == item.Item.Trim());
                                        if (ironmongeryItemIndex != -1)
                                        {
                                            op.IronmongeryItems[ironmongeryItemIndex].Description.Add(item.ToString(ProjectDetails.ParameterTemplate, ProjectDetails.ParameterDelimiter));
                                        }
                                    }

                                    op.DoorIronmongery = ironmongery;
                                    // Selected marks the opening as matched to the control list.
                                    op.Selected = true;
                                }
                                else
                                {
                                    // Unmatched openings start deselected and are then looked up
                                    // in every linked document, and the list of linked documents
                                    // is fetched again for each such opening.
                                    op.Selected = false;
                                    List<Document> templateDocs = Command_Import.Extraction.ListAllLinkedDocuments(RevitDoc.Application, RevitDoc.Document);
                                    if (templateDocs.Count > 0)
                                    {
                                        foreach (Document templateDoc in templateDocs)
                                        {
                                            // GetElement with a string looks up by unique ID. A
                                            // hit builds ironmongery from the opening's existing
                                            // HardwareSetNo, because no JSON door supplied one in
                                            // this branch.
                                            if (templateDoc.GetElement(op.GUID) != null)
                                            {
                                                string ironmongery = string.Empty;
                                                op.HardwareSet = ImportedHardware.HardwareSets.Find(hw => hw.IronmongeryType == op.HardwareSetNo);
                                                if (op.HardwareSet == null) op.HardwareSet = new ObjectLite.Hardware.HardwareSet();
                                                foreach (var item in op.HardwareSet.DoorHardware)
                                                {
                                                    ironmongery += item.ToString(ProjectDetails.ParameterTemplate, ProjectDetails.ParameterDelimiter);
                                                    if (op.IronmongeryItems == null) op.IronmongeryItems = new List<IronmongeryItem>();
                                                    if (op.IronmongeryItems.FindIndex(match => match.Code == item.Item.Trim()) == -1)
                                                    {
                                                        op.IronmongeryItems.Add(new IronmongeryItem(item.Item.Trim()));
                                                    }
                                                }

                                                foreach (var item in op.HardwareSet.DoorHardware)
                                                {
                                                    var ironmongeryItemIndex = op.IronmongeryItems.FindIndex(match => match.Code == item.Item.Trim());
                                                    if (ironmongeryItemIndex != -1)
                                                    {
                                                        op.IronmongeryItems[ironmongeryItemIndex].Description.Add(item.ToString(ProjectDetails.ParameterTemplate, ProjectDetails.ParameterDelimiter));
                                                    }
                                                }

                                                op.DoorIronmongery = ironmongery;
                                                op.Selected = true;
                                                // Stops at the first linked document that contains
                                                // the element.
                                                break;
                                            }
                                        }

                                    }
                                }
                            }
                        });

                        foreach (Opening op in RemoveOpenings)
                        {
                            ImportedDocument.Openings.Remove(op);
                        }

                        EP?.ResetProgress();
                        EP?.SetLabel("Displaying Openings");
                    }



                    // Each worker gets its HardwareSet object as the argument, so downloads update
                    // that same object in place. BackgroundWorker raises RunWorkerCompleted
                    // through the starting thread's synchronization context when there is one.
                    foreach (ObjectLite.Hardware.HardwareSet HwSet in ImportedHardware.HardwareSets)
                    {
                        BackgroundWorker bwGetImages = new BackgroundWorker();
                        bwGetImages.WorkerSupportsCancellation = true;
                        bwGetImages.DoWork += new System.ComponentModel.DoWorkEventHandler(BwImageDownloader_DoWork);
                        bwGetImages.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BwImageDownloader_RunWorkerCompleted);
                        bwGetImages.RunWorkerAsync(HwSet);
                        bwImageDownloader.Add(bwGetImages);
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    // Logs and audits both the message and the stack trace, then offers to open an
                    // email form prefilled with them.
                    RevitLogger.Log("Error importing Control List", ex);
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "ERROR: Display Ctrl List - MSG - " + ex.Message);
                    Utility.SaveAudit(AccountManagement.RegistrationInfo.UserID, "ERROR: Display Ctrl List - STACK - " + ex.StackTrace);
                    if (MessageBox.Show("Please click Yes to send the error to the developer for investigation.\n\nThe following error was reported:\n" + ex.Message, "An error occurred while importing the Control List.", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        using (EmailForm email = new EmailForm(RevitDoc.Application, "An error occurred while importing the Control List.", "Message:\n" + ex.Message + "\n\nStack Trace:\n" +  ex.StackTrace + "\n\n"))
                        {
                            email.ShowDialog();
                        }
                    }
                    // Both import flags are cleared so a failed import is not treated as loaded.
                    ControlListImported = false;
                    HardwareSetImported = false;
                    return false;
                }
            }

            /// <summary>
            /// Runs on a worker thread. For each hardware item it makes sure an Images folder
            /// exists beside the assembly, downloads the product image synchronously, records the
            /// code, and sets Image to the returned path or to empty.
            /// </summary>
            private static void BwImageDownloader_DoWork(object sender, DoWorkEventArgs e)
            {
                HardwareSet HwSet = (HardwareSet)e.Argument;
                try
                {
                        foreach (var item in HwSet.DoorHardware)
                        {
                            if (e.Cancel == true)
                            {
                                e.Result = HwSet;
                                break;
                            }
                            string[] PathComponents = new string[2];
                            PathComponents[0] = Files.AssemblyDirectory;
                            PathComponents[1] = "Images";
                            // Combines the assembly directory with "Images"; the folder is created
                            // on first use.
                            string AssemblyDirectory = System.IO.Path.Combine(PathComponents);
                            if (!Directory.Exists(AssemblyDirectory))
                            {
                                Directory.CreateDirectory(AssemblyDirectory);
                                System.Threading.Thread.Sleep(500);
                            }

                            // The file-safe form of the code is the key kept in ProductCodeImages,
                            // while the download itself is given the raw item.Code.
                            string productCode = Files.GetValidProductCodeForFile(item.Code);
                            // GetAwaiter().GetResult() blocks this worker until the download task
                            // ends. Any exception jumps to the catch, which leaves the set's
                            // remaining items without images. The result's Key is used as a local
                            // file path.
                            var downloader = Services.DownloadImage(AccountManagement.RegistrationInfo.CountryCode, item.Code).GetAwaiter().GetResult();
                            // Workers for different sets can reach this point at the same time.
                            lock(LockImageList)
                            {
                                if (!ProductCodeImages.Contains(productCode))
                                {
                                    ProductCodeImages.Add(productCode);
                                }
                            }
                            // An item gets an image path only when the file really exists on disk.
                            if (File.Exists(downloader.Key))
                            {
                            item.Image = downloader.Key;
                            }
                            else
                            {
                                string dir = System.IO.Path.GetPathRoot(downloader.Key);
                                if (!Directory.Exists(dir))
                                {
                                    Directory.CreateDirectory(dir);
                                }
                                if (File.Exists(downloader.Key))
                                {
                                    item.Image = downloader.Key;
                                }
                                else
                                {
                                   // An empty string marks an item with no image file.
                                   item.Image = string.Empty;
                                }
                            }
                        }
                        // The result is the same set object passed in, so the completion handler
                        // has a set to store back.
                        e.Result = HwSet;
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("ProductDetails - BwImageDownloader_DoWork()", ex);
                    // Even after a failure the set is returned, with whatever images were resolved
                    // before the exception.
                    e.Result = HwSet;
                }
            }

            /// <summary>
            /// Looks up the set by IronmongeryType and stores the returned object at that index. If
            /// the name is missing, for example because a later import replaced ImportedHardware,
            /// FindIndex returns -1. The indexer then throws, the error is logged, and
            /// ThreadCounter is not incremented.
            /// </summary>
            private static void BwImageDownloader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                HardwareSet HwSet = (HardwareSet)e.Result;
                if (HwSet == null) return;
                try
                {
                    int i = ImportedHardware.HardwareSets.FindIndex(check => check.IronmongeryType == HwSet.IronmongeryType);
                    ImportedHardware.HardwareSets[i] = HwSet;
                    ThreadCounter++;
                }
                catch (Exception ex)
                {
                    RevitLogger.Log("BwImageDownloader_RunWorkerCompleted()", ex);
                }
            }

            #endregion
    }
}

namespace renrara.Revit.ObjectLite.Reports.JSON
{
    /// <summary>
    /// Shape of the control-list file. JavaScriptSerializer fills properties by matching JSON key
    /// names, and absent keys keep their defaults. A null Doors or Sets therefore throws when the
    /// import iterates them, and that failure ends in the outer error handler.
    /// </summary>
    public class JSONProject
    {
        public string ProjectName { get; set; }
        public string ISpecID { get; set; }
        public string CreationDate { get; set; }
        public string Version { get; set; }
        public string VersionName { get; set; }

        public List<JSONDoor> Doors { get; set; }
        public List<JSONSet> Sets { get; set; }
    }

    /// <summary>
    /// A door in the control list. RevitGUID is matched against Opening.GUID, HardwareSet names its
    /// JSONSet, and RevitElementID is collected into that set's Doors list.
    /// </summary>
    public class JSONDoor
    {
        public string  DoorNo { get; set; }
        public string HardwareSet { get; set; }
        public string Location { get; set; }
        public string DoorType { get; set; }
        public string  RevitElementID { get; set; }
        public string RevitGUID { get; set; }
        public string Phase { get; set; }
        public string  HiddenInView { get; set; }
        public string renraraComments { get; set; }
        public string DoorURL { get; set; }
    }

    /// <summary>
    /// A named hardware set in the control list. The constructor gives Components an empty list, so
    /// a set without a Components key still iterates as empty.
    /// </summary>
    public class JSONSet
    {
        public string HardwareSet { get; set; }
        public List<JSONComponent> Components { get; set; }
        public bool HideCode { get; set; }

        public JSONSet()
        {
            Components = new List<JSONComponent>();
        }
    }

    /// <summary>
    /// One hardware line in a set. URLs holds comma-separated addresses, and Qty becomes
    /// Hardware.Quantity on import.
    /// </summary>
    public class JSONComponent
    {
        public string Item { get; set; }
        public string Code { get; set; }
        public string Product { get; set; }
        public string Supplier { get; set; }
        public string Finish { get; set; }
        public string URLs { get; set; }
        public double Qty { get; set; }
        public string Unit { get; set; }
        public double Price { get; set; }
        public double Total { get; set; }
        public string BIMObjectName { get; set; }
        public string BIMObjectURL { get; set; }
    }
}
