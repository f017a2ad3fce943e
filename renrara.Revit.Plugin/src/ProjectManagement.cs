using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLibrary;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Hardware;
using OpeningsDocument = renrara.Revit.ObjectLibrary.OpeningsDocument;

namespace renrara.Revit.Plugin
{
    /// <summary>
    /// The renrara project of a Revit model: its settings, the exported openings documents (with the rename restore points)
    /// and the imported hardware. The model carries the project's GUID (renraraProjectIdentifier); the project itself is kept
    /// as XML in the user's application data, renrara\Projects\&lt;GUID&gt;.xml.
    /// </summary>
    internal static class ProjectManagement
    {
        private const string IdentifierName = "renraraProject";

        internal static string ProjectsFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "renrara", "Projects");

        private static string ProjectFile(Project project) => Path.Combine(ProjectsFolder, project.GUID + ".xml");

        /// <summary>
        /// The project of the model, read from its file, or a new one for a model seen the first time.
        /// </summary>
        internal static Project InitializeProject(UIDocument doc)
        {
            Project project = CreateDefaultProject(doc);
            try
            {
                renraraProjectIdentifier.Get(doc.Document, IdentifierName, out BaseElement identifier, true);
                project.GUID = identifier.GUID;

                string file = ProjectFile(project);
                if (!string.IsNullOrEmpty(project.GUID) && File.Exists(file))
                {
                    using (StreamReader reader = new StreamReader(file))
                    {
                        Project stored = (Project)new XmlSerializer(typeof(Project)).Deserialize(reader);
                        stored.Name = project.Name;
                        stored.ProjectFilePath = project.ProjectFilePath;
                        project = stored;
                    }
                }
            }
            catch (Exception ex)
            {
                RevitLogger.Log("InitializeProject()", ex);
                Project unreadable = project;
                project = CreateDefaultProject(doc);
                try
                {
                    // The unreadable file is kept aside, not written over; while it can't be moved, the project is not saved
                    string file = ProjectFile(unreadable);
                    if (File.Exists(file))
                        File.Move(file, file + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".unreadable");
                    project.GUID = unreadable.GUID;
                }
                catch (Exception moveEx)
                {
                    RevitLogger.Log("InitializeProject() - setting the unreadable project file aside", moveEx);
                }
            }

            foreach (var document in project.Documents)
            {
                document.ProjectDetails = project;
            }
            return project;
        }

        /// <summary>
        /// A project for the model with the default settings.
        /// </summary>
        internal static Project CreateDefaultProject(UIDocument doc)
        {
            return new Project
            {
                Name = Path.GetFileNameWithoutExtension(doc?.Document?.Title ?? string.Empty),
                ProjectFilePath = doc?.Document?.PathName ?? string.Empty
            };
        }

        /// <summary>
        /// Writes the project to its file.
        /// </summary>
        internal static void SaveProject(Project project, string userName = "", string password = "")
        {
            if (string.IsNullOrEmpty(project.GUID))
            {
                RevitLogger.LogInfo($"Project [{project.Name}] has no identifier in the model; it is not saved.");
                return;
            }

            // The file holds the object model's own documents and openings, not the Revit-side subclasses.
            for (int i = 0; i < project.Documents.Count; i++)
            {
                ObjectLite.OpeningsDocument document = project.Documents[i];
                if (document.GetType() != typeof(ObjectLite.OpeningsDocument))
                    project.Documents[i] = document = OpeningsDocument.ExtractLiteDocument((OpeningsDocument)document);
                document.Openings = document.Openings?.Select(opening => opening.GetType() == typeof(ObjectLite.Opening)
                                                                    ? opening
                                                                    : Utility.CopyObjectValues<ObjectLite.Opening, ObjectLite.Opening>(opening)).ToList();
            }

            Directory.CreateDirectory(ProjectsFolder);
            string file = ProjectFile(project);
            using (StreamWriter writer = new StreamWriter(file + ".tmp"))
            {
                new XmlSerializer(typeof(Project)).Serialize(writer, project);
            }
            if (File.Exists(file))
                File.Delete(file);
            File.Move(file + ".tmp", file);
        }

        /// <summary>
        /// Tells the user when the model has no name yet (never saved): renrara keeps its project by the model.
        /// </summary>
        /// <returns>True if the command should stop.</returns>
        internal static bool ProjectNameWarningVisual(Project project)
        {
            if (!string.IsNullOrEmpty(project?.Name) && !string.IsNullOrEmpty(project.ProjectFilePath))
                return false;

            MessageBox.Show("Please save the Revit model before using renrara: the renrara project is kept with the saved model.",
                            "Model not saved", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

        /// <summary>
        /// The latest openings document of the project (restore points left out), or null.
        /// </summary>
        internal static OpeningsDocument GetLatestDocument(UIDocument doc, Project project)
        {
            var latest = project.Documents.Where(match => match.DocumentType != DocumentType.Rename)
                                          .OrderByDescending(match => match.DocumentDate).FirstOrDefault();
            return latest == null ? null : new OpeningsDocument(latest) { ProjectDetails = project, RevitDocument = doc };
        }

        /// <summary>
        /// The marks as they were before the last rename, or null.
        /// </summary>
        internal static OpeningsDocument GetLatestRestorePoint(UIDocument doc, Project project)
        {
            var latest = project.Documents.Where(match => match.DocumentType == DocumentType.Rename)
                                          .OrderByDescending(match => match.DocumentDate).FirstOrDefault();
            return latest == null ? null : new OpeningsDocument(latest) { ProjectDetails = project, RevitDocument = doc };
        }

        /// <summary>
        /// The latest imported hardware document, or null.
        /// </summary>
        internal static HardwareDocument GetLatestHardwareDocument(Project project)
        {
            return project.HardwareSets.OrderByDescending(match => match.ImportDate).FirstOrDefault();
        }

        /// <summary>
        /// Removes the project's openings and hardware documents.
        /// </summary>
        internal static void ClearProjectDocuments(Project project)
        {
            project.Documents.Clear();
            project.HardwareSets.Clear();
            SaveProject(project);
        }
    }
}
