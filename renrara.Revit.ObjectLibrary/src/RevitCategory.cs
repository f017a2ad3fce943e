/*
 * Builds the library's RevitCategory from Revit objects. An element supplies its name, integer id
 * and UniqueId, while a Category supplies its name, id and the selection flags but no GUID. A null
 * argument leaves the defaults.
 */
using Autodesk.Revit.DB;

namespace renrara.Revit.ObjectLibrary
{
    [System.Serializable]
    public class RevitCategory : ObjectLite.RevitCategory
    {
        public RevitCategory() 
        {

        }

        public RevitCategory(Autodesk.Revit.DB.Element revitElement)
        {
            if (revitElement == null) return;

            this.Name = revitElement.Name;
            this.ElementID = revitElement.Id.IntegerValue;
            this.GUID = revitElement.UniqueId;
        }

        public RevitCategory(Autodesk.Revit.DB.Category category, bool selected = false, bool favourite = false)
        {
            if (category == null) return;
            this.Name = category.Name;
            this.ElementID = category.Id.IntegerValue;
            this.Selected = selected;
            this.Favourite = favourite;
        }

        /// <summary>
        /// Passes the values straight to the base constructor.
        /// </summary>
        public RevitCategory(string name, int elementID, string guid) : base(name, elementID, guid)
        {
        }
    }
}
