/*
 * Flattens a Door into report objects for XML serialization. ReportDoor copies a few door members
 * directly, then sets each public property whose name matches a door field name with spaces
 * removed. It also joins the door's notes into one pipe-separated string. DoorHardware repeats
 * that copy itself, adds the door GUID and a product list, and swallows any error; DoorHardwareEx
 * adds an image string and a PDF URL. Because reflection uses the runtime type, a subclass's extra
 * properties can also be filled from door fields.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    [XmlInclude(typeof(ReportHardwarePerSetItem))]
    public class ReportDoor
    {
        /// <summary>
        /// Items starts as an empty list, so every ReportDoor, including one built from a Door, can
        /// take report items without a null check.
        /// </summary>
        public ReportDoor()
        {
            Items = new List<ReportHardwarePerSetItem>();
        }

        /// <summary>
        /// The order of steps matters here. The direct copies run first, so a door field whose name
        /// maps to DoorNumber or HighlightColour overwrites them. HWSetNo is assigned last, so
        /// door.HWSet wins over a field that maps to HWSetNo.
        /// </summary>
        public ReportDoor(Door door)
            : this()
        {
            DoorID = door.DoorID;
            DoorNumber = door.DoorNumber;
            HighlightColour = door.HighlightColour;
            Sort = door.Sort;
            if (door.Fields != null && door.Fields.Count > 0)
            {
                foreach (var f in door.Fields)
                {
                    // The field name with spaces stripped must equal a public property name
                    // exactly, case included. For example, "Fire Rating" sets FireRating, while
                    // "fire rating" or an unknown name finds no property and is skipped.
                    PropertyInfo p = this.GetType().GetProperty(f.FieldName.Replace(" ", ""));
                    if (p != null)
                    {
                        // SetValue passes a string, so it only succeeds for string properties. A
                        // field that maps to Sort or DoorID, which are numeric, makes it throw,
                        // and nothing in this constructor catches that.
                        p.SetValue(this, f.FieldValue);
                        // A door field with FieldID 35 and a null or empty value has the value
                        // just set replaced with "1".
                        if (f.FieldID == 35 && string.IsNullOrEmpty(f.FieldValue))
                        {
                            p.SetValue(this, "1");
                        }
                    }
                }
            }
            if (door.Notes != null && door.Notes.Count > 0)
            {
                foreach (var n in door.Notes)
                {
                    // Notes is null here unless a door field mapped to Notes, and C# concatenation
                    // treats null as empty; for example, notes "A" and "B" give "A|B|".
                    Notes = Notes + n.NoteText + "|";
                }

                if (Notes.EndsWith("|"))
                {
                    // Drops the separator after the last note, so "A|B|" becomes "A|B".
                    Notes = Notes.Remove(Notes.Length - 1, 1);
                }

            }
            this.HWSetNo = door.HWSet;
        }

        /// <summary>
        /// Carries no XML attribute marker, so XmlSerializer writes it as child elements.
        /// </summary>
        public List<ReportHardwarePerSetItem> Items
        {
            get;
            set;
        }


        #region [XML fields]
        [System.Xml.Serialization.XmlAttribute]
        public long DoorID
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string DoorNumber
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string DoorType
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Location
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Area
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string KA
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string MK
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string GMK
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string GGMK
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Handing
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string ToRoomNo
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string ToRoomName
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string FromRoomNo
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string FromRoomName
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string DoorLevel
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string BIMComment
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string BIMFlag
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string CustomField6
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string CustomField5
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string CustomField4
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string CustomField3
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string CustomField2
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string CustomField1
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Remarks
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Keying
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string HWSetNo
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string ThresholdType
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string SecurityControl
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string AcousticRating
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string FireRating
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string FrameMaterial
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string DoorMaterial
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string DoorTag
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string NoofLeafs
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Thickness
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Height
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Width
        {
            get;
            set;
        }


        [System.Xml.Serialization.XmlAttribute]
        public string BIMStatus
        {
            get;
            set;
        }


        [System.Xml.Serialization.XmlAttribute]
        public string BIM
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string HighlightColour
        {
            get;
            set;
        }

        /// <summary>
        /// Pipe-separated text built by the constructors from the door's notes; a note that
        /// contains "|" cannot be told apart from two separate notes.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Notes
        {
            get;
            set;
        }
        /// <summary>
        /// Numeric sort key copied from Door.Sort; because it is double, the string-based
        /// reflection above cannot set it from a door field.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double Sort
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Quantity
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Engraving
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string CommonLock
        {
            get;
            set;
        }

        #endregion
    }

    /// <summary>
    /// Adds a door image and a PDF link on top of everything DoorHardware carries.
    /// </summary>
    [Serializable()]
    [XmlInclude(typeof(Product))]
    [XmlInclude(typeof(IronmongeryItem))]
    [XmlInclude(typeof(IronmongeryType))]
    public class DoorHardwareEx : DoorHardware
    {
        public DoorHardwareEx()
        {

        }

        /// <summary>
        /// base(door) runs the whole DoorHardware copy first, and DoorImage is set afterwards, so
        /// img replaces any value a door field supplied. DoorPDFUrl is not set here; it stays null
        /// unless a door field maps to it or a caller assigns it.
        /// </summary>
        public DoorHardwareEx(Door door, string img)
            : base(door)
        {
            this.DoorImage = img;
        }



        [System.Xml.Serialization.XmlAttribute]
        public string DoorImage
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute]
        public string DoorPDFUrl
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A report door that also carries its Products. XmlInclude names Product, IronmongeryItem and
    /// IronmongeryType so XmlSerializer can handle them as runtime types of serialized members.
    /// </summary>
    [Serializable()]
    [XmlInclude(typeof(Product))]
    [XmlInclude(typeof(IronmongeryItem))]
    [XmlInclude(typeof(IronmongeryType))]
    public class DoorHardware : ReportDoor
    {
        #region [constructors]
        /// <summary>
        /// Implicitly runs ReportDoor(), so both Items and Products start as empty lists.
        /// </summary>
        public DoorHardware()
        {
            this.Products = new List<Product>();
        }

        /// <summary>
        /// Chains to the parameterless constructor, not to ReportDoor(Door), so it repeats the door
        /// copy itself and adds DoorGUID.
        /// </summary>
        public DoorHardware(Door door)
            : this()
        {
            // Any exception, such as a SetValue type mismatch, is swallowed. The object keeps
            // whatever was set before the failure, and the remaining fields and the notes are
            // skipped.
            try
            {
                DoorID = door.DoorID;
                DoorNumber = door.DoorNumber;
                HighlightColour = door.HighlightColour;
                Sort = door.Sort;
                // Unlike ReportDoor, HWSetNo is set before the field loop here, so a door field
                // that maps to HWSetNo overrides door.HWSet.
                this.HWSetNo = door.HWSet;
                this.DoorGUID = door.GUID;
                if (door.Fields != null && door.Fields.Count > 0)
                {
                    foreach (var f in door.Fields)
                    {
                        // GetType() returns the runtime type, so when a DoorHardwareEx is being
                        // built, its DoorImage and DoorPDFUrl can be matched too.
                        PropertyInfo p = this.GetType().GetProperty(f.FieldName.Replace(" ", ""));
                        if (p != null)
                        {
                            p.SetValue(this, f.FieldValue);
                            if (f.FieldID == 35 && string.IsNullOrEmpty(f.FieldValue))
                            {
                                p.SetValue(this, "1");
                            }
                        }
                    }
                }
                // Same pipe-joining as in ReportDoor: notes "A" and "B" end up as "A|B".
                if (door.Notes != null && door.Notes.Count > 0)
                {
                    foreach (var n in door.Notes)
                    {
                        Notes = Notes + n.NoteText + "|";
                    }

                    if (Notes.EndsWith("|"))
                    {
                        Notes = Notes.Remove(Notes.Length - 1, 1);
                    }
                }
            }
            catch (Exception )
            {
                ;
            }
        }
        #endregion

        #region [xml fields]
        [System.Xml.Serialization.XmlAttribute]
        public string DoorGUID
        {
            get;
            set;
        }

        /// <summary>
        /// Starts empty from the parameterless constructor; these constructors do not fill it from
        /// the Door.
        /// </summary>
        [System.Xml.Serialization.XmlArray()]
        public List<Product> Products
        {
            get;
            set;
        }
        #endregion

    }
}
