using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLibrary.Component;
using renrara.Revit.ObjectLite;
using Xunit;
using OpeningsDocument = renrara.Revit.ObjectLibrary.OpeningsDocument;

namespace renrara.Revit.ObjectLibrary.Tests
{
    public class ComparisonTests
    {
        [Fact]
        public void Comparing_two_extractions_finds_the_new_changed_and_removed_openings()
        {
            UIDocument uidoc = SampleModel.Open();
            Document doc = uidoc.Document;
            var project = new Project();
            var before = new OpeningsDocument(uidoc, project, true);
            List<Category> categories = RevitHelper.ConvertLongCategoriesToObject(project, uidoc);

            ElementId copied;
            using (var t = new Transaction(doc, "Change the doors"))
            {
                t.Start();
                doc.GetElement(new ElementId(100)).get_Parameter(BuiltInParameter.ALL_MODEL_MARK).Set("D101A");
                doc.Delete(new ElementId(103));
                copied = ElementTransformUtils.CopyElements(doc, new List<ElementId> { new ElementId(102) }, new XYZ(3, 0, 0)).Single();
                doc.GetElement(copied).get_Parameter(BuiltInParameter.ALL_MODEL_MARK).Set("D203");
                t.Commit();
            }
            var after = new OpeningsDocument(uidoc, project, true);

            var comparison = new OpeningsComparison(before, after);
            Assert.True(comparison.AreThereDifferences(categories, project));

            Assert.Equal("D203", comparison.NewOpenings.Single().Mark);
            Assert.Equal("D101A", comparison.UpdatedOpenings.Single().Mark);
            Assert.Contains("Mark changed from (D101) to (D101A)", comparison.UpdatedDetails[doc.GetElement(new ElementId(100)).UniqueId]);
            Assert.Equal("D202", comparison.RemovedOpenings.Single().Mark);
        }

        [Fact]
        public void Two_extractions_of_an_unchanged_model_have_no_differences()
        {
            UIDocument uidoc = SampleModel.Open();
            var project = new Project();
            var first = new OpeningsDocument(uidoc, project, true);
            var second = new OpeningsDocument(uidoc, project, true);

            var comparison = new OpeningsComparison(first, second);

            Assert.False(comparison.AreThereDifferences(RevitHelper.ConvertLongCategoriesToObject(project, uidoc), project));
            Assert.Empty(comparison.UpdatedOpenings);
            second.DocumentDate = first.DocumentDate;
            Assert.True(first.Equals((object)second), "Equals follows the content, as == does");
            Assert.Equal(first.GetHashCode(), second.GetHashCode());
        }
    }
}
