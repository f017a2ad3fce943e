/*
 * Groups hardware items that share one ironmongery type, together with the door names they apply
 * to and a comma-separated URL string. The GetDoorIronmongeryString overloads turn the
 * DoorHardware list into multi-line text, using either each item's fixed layout or a project's
 * template and delimiter. The Extract overloads read only scalar columns from a data row, so Doors
 * and DoorHardware come back empty and URLs null until the caller fills them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite.Hardware
{
    [Serializable]
    public class HardwareSet
    {
        #region Constructors
        public HardwareSet()
        {
            // Both lists start empty; GetDoorIronmongeryString and ToString dereference them, so
            // they must stay non-null.
            Doors = new List<string>();

            DoorHardware = new List<Hardware>();
        }
        #endregion

        #region Proerties
        [XmlAttribute]
        public int HardwareDocumentID { get; set; }

        [XmlAttribute]
        public string IronmongeryType { get; set; }

        /// <summary>
        /// NumberDoors and DoorString are filled only from the database and are left out of XML, so
        /// they do not survive a serialize round trip. Nothing here keeps NumberDoors equal to
        /// Doors.Count.
        /// </summary>
        [XmlIgnore]
        public int NumberDoors { get; set; }

        [XmlIgnore]
        public string DoorString { get; set; }

        /// <summary>
        /// Show or Hide Hardware Item Codes...
        /// </summary>
        [XmlAttribute]
        public bool HideCodes { get; set; }

        /// <summary>
        /// Comma Seperated Urls Manufacturers Websites ...
        /// </summary>
        [XmlAttribute]
        public string URLs { get; set; }

        /// <summary>
        /// Here the addresses are one string, where Hardware keeps a list. Each read splits it
        /// again into a new list, so editing the returned list leaves URLs unchanged. "a,,b" yields
        /// two entries, and spaces are not trimmed.
        /// </summary>
        [XmlIgnore]
        public List<string> SeperatedURLs 
        {
            get
            {
                if(string.IsNullOrEmpty(URLs))
                    return new List<string>();
                
                return new List<string>(URLs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            }
        }
        #endregion

        #region Data Collections
        [XmlArray("Doors")]
        [XmlArrayItem(ElementName = "Door")]
        public List<string> Doors { get; set; }

        [XmlArray("DoorHardware")]
        [XmlArrayItem(ElementName = "Hardware")]
        public List<Hardware> DoorHardware { get; set; }
        #endregion

        #region Methods
        public string GetDoorIronmongeryString()
        {
            // Builds one line per item, each ending in Environment.NewLine, so the result has a
            // trailing line break and an empty list gives an empty string. The set's HideCodes
            // value is passed straight in as the showCode argument of Hardware.ToString(bool).
            string hardwareString = string.Empty;

            DoorHardware.ForEach(door =>
            {
                hardwareString += $"{door.ToString(HideCodes)}{Environment.NewLine}";
            });

            return hardwareString;
        }

        public string GetDoorIronmongeryString(ObjectLite.Project details)
        {
            string hardwareString = string.Empty;

            // With MultipleParameters set, only items whose Item is null or empty are written, and
            // items carrying an Item value are left out; otherwise every item is written.
            if (details.MultipleParameters)
            {
                DoorHardware.ForEach(door =>
                {
                    if (string.IsNullOrEmpty(door.Item))
                    {
                        // Each item goes through the template overload of Hardware.ToString, which
                        // stores a recomputed Total on items whose Total is 0, so building this
                        // text can change the items.
                        hardwareString += $"{door.ToString(details.ParameterTemplate, details.ParameterDelimiter)}{Environment.NewLine}";
                    }                
                });
            }
            else
            {
                DoorHardware.ForEach(door =>
                {
                    hardwareString += $"{door.ToString(details.ParameterTemplate, details.ParameterDelimiter)}{Environment.NewLine}";
                });
            }

            return hardwareString;
        }


        #endregion Methods

        #region Database Interface
        /// <summary>
        /// Extracts a HardwareSet From Database
        /// </summary>
        public static HardwareSet Extract(IDataReader reader)
        {
            // A missing column keeps the default: 0, a null string, or false for HideCodes.
            HardwareSet set = new HardwareSet();

            //..1. Hardware Document ID
            if (Helper.HasColumn(reader, "HardwareDocumentID"))
            {
                set.HardwareDocumentID = Helper.ConvertNull<int>(reader["HardwareDocumentID"], 0);
            }

            //..2. Number Of Doors
            if (Helper.HasColumn(reader, "NumberDoors"))
            {
                set.NumberDoors = Helper.ConvertNull<int>(reader["NumberDoors"], 0);
            }

            //..3. Door String...
            if (Helper.HasColumn(reader, "DoorString"))
            {
                set.DoorString = Helper.ConvertNull<string>(reader["DoorString"], string.Empty);
            }

            //..4. Hide Codes...
            if (Helper.HasColumn(reader, "HideCodes"))
            {
                set.HideCodes = Helper.ConvertNull<bool>(reader["HideCodes"], false);
            }

            //..5. Ironmongery Type...
            if (Helper.HasColumn(reader, "IronmongeryType"))
            {
                set.IronmongeryType = Helper.ConvertNull<string>(reader["IronmongeryType"], string.Empty);
            }

            return set;
        }

        /// <summary>
        /// Extracts a HardwareSet From Database with cached available columns.
        /// </summary>
        public static HardwareSet Extract(IDataReader reader, List<string> availableColumns)
        {
            // Same mapping, with presence tested against a caller-built, case-sensitive list
            // instead of calling Helper.HasColumn on each row.
            HardwareSet set = new HardwareSet();

            //..1. Hardware Document ID
            if (availableColumns.Contains("HardwareDocumentID"))
            {
                set.HardwareDocumentID = Helper.ConvertNull<int>(reader["HardwareDocumentID"], 0);
            }

            //..2. Number Of Doors
            if (availableColumns.Contains("NumberDoors"))
            {
                set.NumberDoors = Helper.ConvertNull<int>(reader["NumberDoors"], 0);
            }

            //..3. Door String...
            if (availableColumns.Contains("DoorString"))
            {
                set.DoorString = Helper.ConvertNull<string>(reader["DoorString"], string.Empty);
            }

            //..4. Hide Codes...
            if (availableColumns.Contains("HideCodes"))
            {
                set.HideCodes = Helper.ConvertNull<bool>(reader["HideCodes"], false);
            }

            //..5. Ironmongery Type...
            if (availableColumns.Contains("IronmongeryType"))
            {
                set.IronmongeryType = Helper.ConvertNull<string>(reader["IronmongeryType"], string.Empty);
            }

            return set;
        }
        #endregion

        public override string ToString()
        {
            // Reports list sizes rather than NumberDoors, so a set fresh from Extract shows 0
            // items and 0 openings until its lists are filled.
            return $"Ironmongery Type: {IronmongeryType} has {DoorHardware.Count} hardware items which can be associated with {Doors.Count} openings.";
        }
    }
}
