/*
 * Per-project settings serialized to XML as a BaseElement subclass: parameter mapping and
 * template, export scope (phase, design option, views, documents), door and window categories,
 * highlighting and display options, hardware sets, user details and a free-text message. The
 * constructor gives every public list an empty instance and sets defaults, so callers can add
 * items without null checks. XML deserialization then overwrites only the values present in the
 * file. ParameterMapping and Message expose public backing fields marked XmlIgnore, so only the
 * property forms reach the XML.
 */
using renrara.Revit.ObjectLite.Excel;
using renrara.Revit.ObjectLite.Hardware;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite {
    [Serializable]
    public class ExtendedProject : BaseElement {
        [XmlArray("Openings")]
        private List<ExportedOpening> Openings {
            get;
            set;
        }
        [XmlAttribute]
        public int ProjectID { get; set; }
        [XmlIgnore]
        public List<ParameterMap> _ParameterMapping;
        [XmlAttribute]
        public string ParameterTemplate { get; set; }
        [XmlAttribute]
        public string ParameterDelimiter { get; set; }
        [XmlAttribute]
        public Byte ParameterOption { get; set; }
        [XmlAttribute]
        public bool OpeningsHighlighted { get; set; }
        [XmlAttribute]
        public int UsageCount { get; set; }
        [XmlAttribute]
        public bool AlwaysShowDetailsPane { get; set; }
        [XmlAttribute]
        public int DisplayOnScreen { get; set; }
        [XmlAttribute]
        public string SpecifierEmail { get; set; }
        [XmlAttribute]
        public bool ExcludeHiddenOpenings { get; set; }

        [XmlIgnore]
        public renraraExcel Layout {
            get; set;
        }
        [XmlArray]
        public List<ParameterMap> ParameterMapping {
            get {
                return _ParameterMapping;
            }
            set {
                _ParameterMapping = value;
            }
        }
        [XmlArray]
        public List<ViewHighlight> ViewHighlights {
            get; set;
        }
        [XmlArray]
        public List<OpeningsDocument> Documents {
            get; set;
        }
        [XmlArray]
        public List<HardwareDocument> HardwareSets {
            get; set;
        }
        [XmlArray]
        public List<RevitCategory> FavouriteCategories {
            get; set;
        }
        [XmlIgnore]
        public string _Message;
        [XmlText]
        public XmlNode[] Message {
            get {
                // A new CDATA section is built on each get, so markup characters in the message
                // are kept without escaping.
                XmlDocument docNode = new XmlDocument();
                return new XmlNode[] { docNode.CreateCDataSection(_Message) };
            }
            set {
                // Null clears the message and one node is taken as is. Any other count is merged
                // into one text node whose value is the concatenation, e.g. nodes "ab" and "cd"
                // give "abcd"; an empty array gives an empty string, and null entries add nothing.
                if (value == null) {
                    _Message = String.Empty;
                    return;
                }

                if (value.Length != 1)
                    value = new XmlNode[] { new XmlDocument().CreateTextNode(String.Concat(Array.ConvertAll(value, n => n == null ? null : n.Value))) };
                _Message = value[0].Value;
            }
        }
        [XmlElement]
        public Registration UserDetails { get; set; }

        [XmlAttribute]
        public string ClientName { get; set; }

        [XmlAttribute]
        public string BuildingName { get; set; }
        [XmlAttribute]
        public string IronmongeryParameterName {
            get; set;
        }

        [XmlAttribute]
        public string IronmongeryParameterGUID {
            get; set;
        }

        [XmlAttribute]
        public string HardwareSetParameterName {
            get; set;
        }

        [XmlAttribute]
        public string HardwareSetParameterGUID {
            get; set;
        }

        [XmlAttribute]
        public string CommentParameterGUID {
            get; set;
        }

        [XmlAttribute]
        public string RenraraGroupName {
            get; set;
        }
        [XmlAttribute]
        public string ProjectFilePath {
            get;
            set;
        }
        [XmlAttribute]
        public int ExportPhaseID {
            get;
            set;
        }
        [XmlAttribute]
        public string ExportDesignOption {
            get;
            set;
        }

        [XmlArray]
        public List<int> ExportViewID {
            get;
            set;
        }

        [XmlArray]
        public List<string> ExportDocuments {
            get;
            set;
        }

        [XmlAttribute]
        public bool SendDirectly {
            get; set;
        }


        /// <summary>
        /// Category ids are stored as longs under DoorCategories/DoorCategory elements;
        /// WindowCategories below uses the same layout.
        /// </summary>
        [XmlArray(ElementName = "DoorCategories"), XmlArrayItem(ElementName = "DoorCategory")]
        public List<Int64> DoorCategories { get; set; }

        [XmlArray(ElementName = "WindowCategories"), XmlArrayItem(ElementName = "WindowCategory")]
        public List<Int64> WindowCategories { get; set; }

        public ExtendedProject() {

            Documents = new List<OpeningsDocument>();
            DoorCategories = new List<long>();
            WindowCategories = new List<long>();
            ViewHighlights = new List<ViewHighlight>();
            HardwareSets = new List<HardwareDocument>();
            UserDetails = new Registration();
            // DisplayOnScreen starts at 1, and every bool setting except SendDirectly starts
            // false.
            DisplayOnScreen = 1;
            ParameterMapping = new List<ParameterMap>();
            FavouriteCategories = new List<RevitCategory>();
            ExportViewID = new List<int>();
            ExportDocuments = new List<string>();
            AlwaysShowDetailsPane = false;

            // Default parameter and group names, which stay in place when a loaded file does not
            // supply its own values.
            IronmongeryParameterName = "renrara Ironmongery";
            HardwareSetParameterName = "renrara Hardware Set";
            RenraraGroupName = "-5000103";

            // Default template text, stored as is; this class does no substitution of the
            // bracketed names.
            ParameterTemplate = "[Code] ([Description]) x [Quantity] @ [Price] [Unit] = [Total]";
            ParameterDelimiter = "";
            OpeningsHighlighted = false;
            SendDirectly = true;
            ExcludeHiddenOpenings = false;
            string layoutPath = Path.Combine(RevitHelper.AssemblyDirectory, "renraraExcel.xml");
        }

    }
}
