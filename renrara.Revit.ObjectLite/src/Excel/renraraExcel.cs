/*
 * Holds an import or export layout for a spreadsheet: the import and export types plus lists of
 * header cells and content columns, all written through XmlSerializer. Each renraraHeader records
 * where a header's label and its value sit, and each renraraContent entry describes one column.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite.Excel
{
    [System.Serializable]
    public class renraraExcel
    {
        /// <summary>
        /// Both lists start empty, so callers can add entries without a null check.
        /// </summary>
        public renraraExcel()
        {
            Headers = new List<renraraHeader>();
            Contents = new List<renraraContent>();
        }

        [XmlAttribute]
        [System.Runtime.Serialization.DataMemberAttribute]
        public ImportType ImportType { get; set; }
        [XmlAttribute]
        public ExportType ExportType { get; set; }
        
        /// <summary>
        /// Each item is written as a Header element inside a Headers wrapper, so renaming
        /// ElementName stops existing files from reading back.
        /// </summary>
        [XmlArray]
        [XmlArrayItem(ElementName = "Header")]
        public List<renraraHeader> Headers { get; set; }
        [XmlArray]
        [XmlArrayItem(ElementName = "Content")]
        public List<renraraContent> Contents { get; set; }
    }

    [System.Serializable]
    public class renraraHeader
    {
        public renraraHeader() { }
        public renraraHeader(string text, int headerTextPos, int headerValuePos)
        {
            this.Text = text;
            PositionHeaderText = headerTextPos;
            PositionHeaderValue = headerValuePos;
        }
        [XmlAttribute]
        public string Text { get; set; }
        [XmlAttribute]
        public string MapsToProperty { get; set; }
        [XmlAttribute]
        public string ObjectType { get; set; }
        [XmlAttribute]
        public int PositionHeaderText { get; set; }
        [XmlAttribute]
        public int PositionHeaderValue { get; set; }
    }
}
