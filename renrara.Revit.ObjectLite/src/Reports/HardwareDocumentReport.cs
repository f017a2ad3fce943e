/*
 * Builds report data that pairs each hardware set with the door openings that use it.
 * ScheduleHardwareSet resolves a set's door ID strings to Opening objects and relabels the set
 * with its product count. HardwareDocumentReport carries a list of these sets on top of a
 * HardwareDocument.
 */
using renrara.Revit.ObjectLite.Hardware;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite.Reports
{
    public class HardwareDocumentReport:HardwareDocument
    {
        public HardwareDocumentReport()
        {
            HardwareSets = new List<ScheduleHardwareSet>();
        }

        [XmlArray]
        public List<ScheduleHardwareSet> HardwareSets { get; set; }
    }
    [System.Serializable]
    public class ScheduleHardwareSet : HardwareSet
    {
        public ScheduleHardwareSet()
        {
            Doors = new List<Opening>();
        }
        /// <summary>
        /// Each door ID string is parsed with Convert.ToInt32, which throws FormatException on
        /// non-numeric text, and is then matched to an opening by ElementID. An ID with no matching
        /// opening is skipped, and a door listed twice is added once.
        /// </summary>
        public ScheduleHardwareSet(HardwareSet set, List<Opening> openings):this()
        {
            this.DoorHardware = set.DoorHardware;
            this.IronmongeryType = set.IronmongeryType;

            foreach (Hardware.Hardware hw in this.DoorHardware)
            {
                // Each hardware item gets the set's own IronmongeryType, before the label below
                // replaces this object's value.
                hw.IronmongeryType = set.IronmongeryType;
            }

            foreach (String doorID in set.Doors)
            {
                Opening found = openings.Find(op => op.ElementID == Convert.ToInt32(doorID));

                if (found != null)
                {
                    if (Doors.Find(op => op.ElementID == found.ElementID) == null)
                    {
                        Doors.Add(found);
                    }
                }
            }
            // The label is built from set.IronmongeryType, so a set named Set A with 3 items
            // becomes "Set A has 3 products".
            IronmongeryType = String.Format("{0} has {1} products", set.IronmongeryType, DoorHardware.Count);
        }

        public List<Opening> Doors { get; set; }
    }
}
