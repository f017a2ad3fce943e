using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using Xunit;
using OpeningsDocument = renrara.Revit.ObjectLibrary.OpeningsDocument;

namespace renrara.Revit.ObjectLibrary.Tests
{
    public class OpeningExtractionTests
    {
        [Fact]
        public void Openings_are_read_from_the_document_with_their_parameters()
        {
            UIDocument uidoc = SampleModel.Open();

            var document = new OpeningsDocument(uidoc, new Project(), true);

            Assert.Equal(new[] { "D101", "D102", "D201", "D202", "W101" }, document.Openings.Select(o => o.Mark).OrderBy(m => m));
            var d101 = document.Openings.Single(o => o.Mark == "D101");
            Assert.Equal("D1", d101.TypeMark);
            Assert.Equal("Doors", d101.Category);
            Assert.Equal("900 x 2100", d101.Name);
            Assert.Equal("Office entrance", d101.Comments);
            Assert.Equal("Corridor", d101.FromRoom.Name);
            Assert.Equal("Office", d101.ToRoom.Name);
            Assert.Equal("LH", d101.Handing);
            Assert.Equal("Hardwood", d101.FrameDetail.FrameMaterial);
            Assert.Equal(new[] { "Hardwood", "Paint - White" }, d101.Materials.Select(m => m.Name));
            Assert.Contains(d101.Parameters, p => p.RevitParameterName == "Door Material" && p.ParameterValue == "Oak veneer");
            Assert.Contains(d101.Parameters, p => p.RevitParameterName == "Fire Rating" && p.ParameterValue == "FD30");

            // a door with no room on one side opens to the outside; facing and hand flips give the handing
            var d102 = document.Openings.Single(o => o.Mark == "D102");
            Assert.Equal("Outside", d102.ToRoom.Name);
            Assert.Equal(-1, d102.ToRoom.ElementID);
            Assert.Equal("LH", d102.Handing);
            Assert.Equal("RHR", document.Openings.Single(o => o.Mark == "D201").Handing);
        }

        [Fact]
        public void Openings_of_a_linked_model_chosen_for_export_are_read_from_that_model()
        {
            UIDocument uidoc = SampleModel.Open();
            var project = new Project();
            project.ExportDocuments.Add("SampleLink");

            var document = new OpeningsDocument(uidoc, project, true);

            Assert.Equal(6, document.Openings.Count);
            var linked = document.Openings.Single(o => o.Mark == "L101");
            Assert.Equal("D3", linked.TypeMark);
            Assert.Equal("Lobby", linked.ToRoom.Name);
        }

        [Fact]
        public void Openings_shown_in_the_views_chosen_for_export_are_kept()
        {
            UIDocument uidoc = SampleModel.Open();
            var project = new Project();
            project.ExportViewID.Add(111); // floor plan "Level 2"

            var document = new OpeningsDocument(uidoc, project, true);

            Assert.Equal(new[] { "D201", "D202" }, document.Openings.Select(o => o.Mark).OrderBy(m => m));
        }

        [Fact]
        public void Extraction_reads_the_renrara_parameters_it_binds_to_the_doors()
        {
            UIDocument uidoc = SampleModel.Open();
            var project = new Project();
            var extraction = new Extraction(uidoc.Application, uidoc, project);
            Document doc = uidoc.Document;
            doc.Application.SharedParametersFilename = SampleModel.TempFile(".txt");
            File.WriteAllText(doc.Application.SharedParametersFilename, string.Empty);
            List<Category> categories = RevitHelper.ConvertLongCategoriesToObject(project, uidoc);
            Assert.False(RevitHelper.RenraraDetailsExist(doc, doc.Application, categories, project));

            using (var t = new Transaction(doc, "renraraTrans"))
            {
                t.Start();
                string error = string.Empty;
                Assert.True(RevitHelper.CreateRenraraDetails(doc, doc.Application, categories, project, ref error), error);
                doc.GetElement(new ElementId(100)).LookupParameter(project.HardwareSetParameterName).Set("HW1");
                t.Commit();
            }

            Assert.True(RevitHelper.RenraraDetailsExist(doc, doc.Application, categories, project));
            OpeningsDocument openings = extraction.CreateNewOpeningsDocument(DocumentType.Openings, true);
            Assert.Equal(5, openings.NumberOpenings);
            var d101 = openings.Openings.Single(o => o.Mark == "D101");
            Assert.Equal("HW1", d101.HardwareSetNo);
            Assert.Equal("900", d101.Measurements.Width);
            Assert.Equal("2100", d101.Measurements.Height);
            Assert.Equal("Level 1", d101.DoorLevel.Name);
            Assert.Equal(doc.Title, d101.DocumentTitle);
        }

        [Fact]
        public void Extraction_with_the_export_filters_keeps_the_openings_shown_in_the_chosen_view()
        {
            UIDocument uidoc = SampleModel.Open();
            var project = new Project();
            project.ExportViewID.Add(111); // floor plan "Level 2"

            var filtered = new Extraction(uidoc.Application, uidoc, project, true);
            var all = new Extraction(uidoc.Application, uidoc, project, false);

            string title = uidoc.Document.Title;
            Assert.Equal(new[] { 102L, 103L }, filtered.DocumentElements[title].Select(e => e.Id.Value).OrderBy(v => v));
            Assert.Equal(5, all.DocumentElements[title].Count);
        }
    }
}
