/*
 * Adds a serialized highlight flag to a base Revit element.
 */
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    [System.Serializable]
    public class ViewHighlight:BaseElement
    {
        public ViewHighlight()
        {

        }
        [XmlAttribute]
        public bool IsHighlighted { get; set; }
    }
}
