using System;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    /// <summary>
    /// Represents an object for serialization of Revit category information with the value 'Selected'.
    /// </summary>
    [Serializable]
    public class RevitCategory : BaseElement
    {
        /// <summary>
        /// Parameterless constructor for XmlSerialization
        /// </summary>
        public RevitCategory() : base() { }

        /// <summary>
        /// Construct a RevitCategory with the provided name and elementID
        /// </summary>
        /// <param name="name">Revit category name</param>
        /// <param name="elementID">Revit category ElementId</param>
        /// <param name="guid">Category GUID, if provided.</param>
        public RevitCategory(string name, int elementID, string guid)
            : base(name, elementID, guid)
        { }

        /// <summary>
        /// Construct a RevitCategory for a parameter group, by its name and ForgeTypeId string
        /// </summary>
        public RevitCategory(string name, string typeID) : base(name, -1, string.Empty)
        {
            TypeID = typeID;
        }

        /// <summary>
        /// Construct a RevitCatetory from a BaseElement
        /// </summary>
        /// <param name="element">Base element containing Name and ElementID</param>
        /// <param name="selected">Indicates if this category has been selected for loading or not.</param>
        /// <param name="favourite">Indicates if this category is flagged as a favourite for the current users.</param>
        public RevitCategory(BaseElement element, bool selected, bool favourite) : base(element.Name, element.ElementID, element.GUID)
        {
            Selected = selected;
            Favourite = favourite;
        }

        /// <summary>
        /// Indicates if the catetory is selected or not.  This is designed to be used
        /// for any situation where the user may be selecting categories, but also when 
        /// the user is 'removing' categories from views.
        /// </summary>
        [XmlAttribute]
        public bool Selected { get; set; }

        /// <summary>
        /// Indicates if this category is flagged as a favourite for the current users.
        /// </summary>
        [XmlAttribute]
        public bool Favourite { get; set; }

        /// <summary>
        /// The ForgeTypeId string of a parameter group.
        /// </summary>
        [XmlAttribute]
        public string TypeID { get; set; }
    }

}
