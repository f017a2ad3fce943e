using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using Xunit;

namespace renrara.Revit.Plugin.Tests
{
    /// <summary>
    /// The renrara project of a model, on a copy of the Revit stand-in's sample model.
    /// </summary>
    public class ProjectManagementTests
    {
        private static UIDocument Open(string path)
        {
            return new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2025.0")).OpenAndActivateDocument(path);
        }

        [Fact]
        public void Project_IsFoundAgainByTheModel_WithItsLatestDocumentAndRestorePoint()
        {
            string folder = Path.Combine(Path.GetTempPath(), "renrara-004-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string model = Path.Combine(folder, "SampleModel.xml");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "SampleModel.xml"), model);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "SampleLink.xml"), Path.Combine(folder, "SampleLink.xml"));

            UIDocument doc = Open(model);
            Project project = ProjectManagement.InitializeProject(doc);
            string projectFile = Path.Combine(ProjectManagement.ProjectsFolder, project.GUID + ".xml");
            try
            {
                project.Documents.Add(new OpeningsDocument
                {
                    DocumentType = DocumentType.Rename,
                    DocumentDate = new DateTime(2025, 1, 2),
                    Openings = new List<Opening> { new Opening { Mark = "D101", ElementID = 100 } }
                });
                project.Documents.Add(new OpeningsDocument { DocumentType = DocumentType.Full, DocumentDate = new DateTime(2025, 1, 1) });
                project.Documents.Add(new OpeningsDocument { DocumentType = DocumentType.Rename, DocumentDate = new DateTime(2024, 12, 1) });
                ProjectManagement.SaveProject(project);
                doc.Document.Save();

                UIDocument reopened = Open(model);
                Project again = ProjectManagement.InitializeProject(reopened);

                Assert.Equal(project.GUID, again.GUID);
                Assert.Equal(3, again.Documents.Count);
                Assert.Equal(DocumentType.Full, ProjectManagement.GetLatestDocument(reopened, again).DocumentType);
                Assert.Equal("D101", ProjectManagement.GetLatestRestorePoint(reopened, again).Openings[0].Mark);
            }
            finally
            {
                File.Delete(projectFile);
                Directory.Delete(folder, true);
            }
        }
    }
}
