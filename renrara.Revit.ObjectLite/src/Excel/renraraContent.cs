/*
 * Describes how one spreadsheet column maps to an object property. XmlSerializer writes every
 * value as an XML attribute. The three-argument constructor fills only the index, header and
 * target property. Every other setting keeps its default of false, 0 or null until it is set.
 */
using System;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite.Excel
{
    [System.Serializable]
    public class renraraContent
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild instances when reading
        /// XML.
        /// </summary>
        public renraraContent() { }
        public renraraContent(int idx, string header, string propertyMap)
        {
            this.ColumnIndex = idx;
            this.ColumnHeader = header;
            this.MapsToProperty = propertyMap;
        }

        [XmlAttribute]
        public int ColumnIndex { get; set; }
        [XmlAttribute]
        public string ColumnHeader { get; set; }
        [XmlAttribute]
        public bool AllowCustomize { get; set; }
        [XmlAttribute]
        public string MapsToProperty { get; set; }
        [XmlAttribute]
        public string SplitBy { get; set; }
        [XmlAttribute]
        public string ObjectType { get; set; }
        [XmlAttribute]
        public bool IsList { get; set; }
        [XmlAttribute]
        public bool CheckColumnHeader { get; set; }
        [XmlAttribute]
        public bool IsStart { get; set; }
        [XmlAttribute]
        public bool IsEnd { get; set; }
        [XmlAttribute]
        public int ValueIndex { get; set; }

        #region Import
        [XmlAttribute]
        public string GetMethodName { get; set; }
        [XmlAttribute]
        public string SetMethodName { get; set; }

        #endregion

        /// <summary>
        /// Index 3, header "Width" and property "Height" yield "[3] - Width maps to Height".
        /// </summary>
        public override string ToString()
        {
            return String.Format("[{0}] - {1} maps to {2}", this.ColumnIndex, this.ColumnHeader, this.MapsToProperty);
        }
    }
}
