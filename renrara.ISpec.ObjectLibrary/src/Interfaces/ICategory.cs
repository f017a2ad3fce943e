/*
 * Category contract with a parent identifier that links categories into a hierarchy, plus active
 * and system flags and an integer sort order.
 */
using System.Data.Common;

namespace renrara.ISpec.ObjectLibrary.Interfaces
{
    public interface ICategory
    {
        string CategoryName { get; set; }

        int CategoryID { get; set; }

        int ParentCategoryID { get; set; }

        bool IsActive { get; set; }

        bool IsSystem { get; set; }

        int SortOrder { get; set; }

    }
}
