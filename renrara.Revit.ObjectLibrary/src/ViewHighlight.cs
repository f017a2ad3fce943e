/*
 * Fills a ViewHighlight from a Revit element's name, integer id and UniqueId; a null element
 * leaves every default.
 */
using Autodesk.Revit.DB;
using System;

namespace renrara.Revit.ObjectLibrary
{
    [Serializable]
    public class ViewHighlight : ObjectLite.ViewHighlight
    {
        public ViewHighlight()
        {

        }

        public ViewHighlight(Element element)
        {
            if (element == null) return;
            this.Name = element.Name;
            this.ElementID = element.Id.IntegerValue;
            this.GUID = element.UniqueId;
        }


    }
}
