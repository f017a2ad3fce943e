// Stands in for the ObjectListView library's CheckStateRenderer (BrightIdeasSoftware): the add-in's UserPassword makes one and uses it no further.
namespace BrightIdeasSoftware
{
    public class CheckStateRenderer
    {
    }
}
