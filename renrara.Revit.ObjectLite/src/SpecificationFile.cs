/*
 * Serializable holder for a file name, project name and version, with no logic.
 */
using System;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    [Serializable]
    public class SpecificationFile
    {
        /// <summary>
        /// Lacking XmlAttribute, XmlSerializer writes these as child elements.
        /// </summary>
        public String FileName { get; set; }
        public String ProjectName { get; set; }
        public String Version { get; set; }
    }
}
