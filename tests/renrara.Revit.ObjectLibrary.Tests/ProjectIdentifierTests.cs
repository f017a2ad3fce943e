using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using Xunit;

namespace renrara.Revit.ObjectLibrary.Tests
{
    public class ProjectIdentifierTests
    {
        [Fact]
        public void The_project_identifier_is_stored_in_the_model_and_read_back_after_reopening()
        {
            UIDocument uidoc = SampleModel.Open(out string path);

            Assert.False(renraraProjectIdentifier.Get(uidoc.Document, "renraraProject", out BaseElement created));
            Assert.NotEqual(string.Empty, created.GUID);
            uidoc.Document.Save();

            Document reopened = SampleModel.Reopen(path).Document;
            Assert.True(renraraProjectIdentifier.Get(reopened, "renraraProject", out BaseElement read, create: false));
            Assert.Equal(created.GUID, read.GUID);
            Assert.Equal(path, read.Name);
        }

        [Fact]
        public void Without_create_no_identifier_is_made_and_forcing_a_new_one_replaces_the_guid()
        {
            UIDocument uidoc = SampleModel.Open();
            Document doc = uidoc.Document;

            Assert.False(renraraProjectIdentifier.Get(doc, "renraraProject", out BaseElement none, create: false));
            Assert.Equal(string.Empty, none.GUID);
            Assert.Empty(new FilteredElementCollector(doc).OfClass(typeof(DataStorage)).ToElements());

            renraraProjectIdentifier.Get(doc, "renraraProject", out BaseElement first);
            renraraProjectIdentifier.Get(doc, "renraraProject", out BaseElement forced, forceNewGUID: true);
            Assert.NotEqual(first.GUID, forced.GUID);
        }
    }
}
