/*
 * Models a door opening from a Revit model, with its marks, rooms, level, frame, materials and
 * hardware, for XML serialization. Location and DoorMaterial are text built on demand from the
 * rooms and the material list, and they are not serialized. Equality comes in two forms. Equals
 * and GetHashCode compare seven fields on top of the base element, while operator == also compares
 * the frame, the rooms and the level. GetChangeDetails walks the same fields as operator == and
 * describes each difference as a readable message. CompareTo orders openings by Mark.
 */
using renrara.Revit.ObjectLite.Hardware;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    [System.Serializable]
    public class Opening : BaseElement, IComparable
    {
        #region Constructors

        /// <summary>
        /// The nested objects and three text fields start non-null, so GetLocations, ToString and
        /// the comparisons below have objects to read. IronmongeryItems and Parameters are not set
        /// here and stay null.
        /// </summary>
        public Opening()
        {
            Materials = new List<BaseElement>();
            Measurements = new Measurement();
            FrameDetail = new Frame();
            DoorLevel = new BaseElement();
            FromRoom = new BaseElement();
            ToRoom = new BaseElement();
            Phase = new BaseElement();
            HardwareSet = new HardwareSet();
            FireRating = String.Empty;
            Description = String.Empty;
            Comments = String.Empty;
        }
        /// <summary>
        /// Runs the parameterless constructor first, then copies only the identity fields
        /// ElementID, GUID and Name from the given element.
        /// </summary>
        public Opening(BaseElement basic) : this()
        {
            this.ElementID = basic.ElementID;
            this.GUID = basic.GUID;
            this.Name = basic.Name;
        }

        #endregion
        #region Parameters
        [XmlAttribute]
        public string DocumentTitle { get; set; }
        [XmlArray]
        public Parameters Parameters { get; set; }
        [XmlAttribute]
        public int Sort { get; set; }
        [XmlAttribute]
        public string Category { get; set; }
        [XmlAttribute]
        public string Mark { get; set; }
        [XmlAttribute]
        public string ProductItem { get; set; }
        [XmlAttribute]
        public string TypeMark { get; set; }
        [XmlElement]
        public Measurement Measurements { get; set; }
        [XmlAttribute]
        public string DoorIronmongery { get; set; }
        [XmlArray]
        public List<IronmongeryItem> IronmongeryItems { get; set; }
        [XmlAttribute]
        public string Description { get; set; }
        [XmlAttribute]
        public string Comments { get; set; }
        [XmlAttribute]
        public string FireRating { get; set; }
        [XmlAttribute]
        public string HardwareSetNo { get; set; }
        [XmlAttribute]
        public string DoorURL { get; set; }
        [XmlArray(ElementName = "Materials")]
        [XmlArrayItem(ElementName = "Material")]
        public List<BaseElement> Materials { get; set; }
        [XmlElement]
        public BaseElement DoorLevel { get; set; }
        [XmlElement]
        public BaseElement FromRoom { get; set; }
        [XmlElement]
        public BaseElement ToRoom { get; set; }
        [XmlElement]
        public Frame FrameDetail { get; set; }
        [XmlAttribute]
        public DoorStatusChar DoorStatus { get; set; }
        [XmlAttribute]
        public bool IsNew { get; set; }
        [XmlAttribute]
        public bool Flagged { get; set; }
        [XmlAttribute]
        public string CustomField1 { get; set; }
        [XmlAttribute]
        public string CustomField2 { get; set; }
        [XmlAttribute]
        public string CustomField3 { get; set; }
        [XmlAttribute]
        public string CustomField4 { get; set; }
        [XmlAttribute]
        public string CustomField5 { get; set; }
        [XmlAttribute]
        public string CustomField6 { get; set; }
        [XmlAttribute]
        public string DesignOption { get; set; }
        /// <summary>
        /// Selected is kept out of the XML, so it is false again after a save and reload.
        /// </summary>
        [XmlIgnore]
        public bool Selected { get; set; }

        [XmlAttribute]
        public string Handing { get; set; }

        [XmlAttribute]
        public string AccousticRating { get; set; }
        [XmlAttribute]
        public string SecurityControl { get; set; }
        [XmlAttribute]
        public string ThresholdType { get; set; }
        [XmlAttribute]
        public string Remarks { get; set; }
        [XmlAttribute]
        public string GGMK { get; set; }
        [XmlAttribute]
        public string GMK { get; set; }
        [XmlAttribute]
        public string MK { get; set; }
        [XmlAttribute]
        public string KA { get; set; }
        [XmlAttribute]
        public string keying { get; set; }
        [XmlAttribute]
        public string NoOfLeafs { get; set; }
        [XmlAttribute]
        public string DoorTag { get; set; }
        /// <summary>
        /// HardwareSet is excluded from the XML, so after deserialization it is the new HardwareSet
        /// made by the constructor.
        /// </summary>
        [XmlIgnore]
        public HardwareSet HardwareSet { get; set; }
        [XmlIgnore]
        public List<Hardware.Hardware> IronmongeryDetails {
            // Returns null when HardwareSet or its DoorHardware list is null, and otherwise the
            // set's own DoorHardware.
            get
            {
                return (this.HardwareSet?.DoorHardware == null ? null : this.HardwareSet.DoorHardware);
            }
        }
        [XmlIgnore]
        public string Location {
            get
            {
                return GetLocations();
            }
        }
        [XmlIgnore]
        public string DoorMaterial
        {
            get
            {
                return GetMaterials();
            }
        }
        #endregion

        #region InheritsFrom Base

        [XmlAttribute]
        public bool IsHidden { get; set; }
        [XmlElement]
        public BaseElement Phase { get; set; }
        #endregion


        #region Methods
        /// <summary>
        /// Joins material names with commas and then drops the trailing comma: Oak and Steel give
        /// "Oak,Steel," and then "Oak,Steel". A null or empty list returns an empty string, and a
        /// null name leaves an empty slot, as in ",Steel".
        /// </summary>
        public string GetMaterials()
        {
            string result = string.Empty;
            if (Materials != null && Materials.Count > 0)
            {
                Materials.ForEach(delegate (BaseElement mat)
                {
                    result += mat.Name + ",";
                });
            }

            if (!string.IsNullOrEmpty(result))
                result = result.Remove(result.Length - 1, 1);

            return result;
        }
        /// <summary>
        /// Each non-null room adds a "From: " or "To: " part ending in "|", and the last bar is
        /// then trimmed: rooms Hall and Office give "From: Hall|To: Office". The constructor's
        /// rooms, whose names are null, give "From: |To: ".
        /// </summary>
        public string GetLocations()
        {
            string result = string.Empty;
            if (FromRoom != null)
            {
                result += "From: " + FromRoom.Name + "|";
            }
            if (ToRoom != null)
            {
                result += "To: " + ToRoom.Name + "|";
            }

            if (!string.IsNullOrEmpty(result))
                result = result.Remove(result.Length - 1, 1);

            return result;
        }

        /// <summary>
        /// Enum.Parse here is case-sensitive and also accepts the numeric text of a member. It
        /// throws ArgumentException for an unknown name and ArgumentNullException for null.
        /// </summary>
        public void SetDoorStatus(string status)
        {
            this.DoorStatus = (DoorStatusChar)Enum.Parse(typeof(DoorStatusChar), status);
        }

        public string GetDoorIronmongery()
        {
            return string.Empty;
        }

        /// <summary>
        /// A null nested object prints as empty parentheses, as in "|FromRoom: ()".
        /// </summary>
        public override string ToString()
        {
            return base.ToString() +
                "|Mark: " + Mark +
                "|Type Mark: " + TypeMark +
                "|Category: " + Category +
                "|Description: " + Description +
                "|FireRating: " + FireRating +
                "|DoorIronmongery:" + DoorIronmongery +
                "|DoorLevel: (" + (DoorLevel != null ? DoorLevel.ToString() : null) + ")" +
                "|FromRoom: (" + (FromRoom != null ? FromRoom.ToString() : null) + ")" +
                "|ToRoom: (" + (ToRoom != null ? ToRoom.ToString() : null) + ")" +
                "|Frame Detail: (" + (FrameDetail != null ? FrameDetail.ToString() : null) + ")" +
                "|Materials: (" + this.GetMaterials() + ")";
        }
        /// <summary>
        /// Matches only another Opening whose base element is equal and whose Mark, TypeMark,
        /// Measurements, FireRating, Description, Comments and Category match. Strings are compared
        /// as they are, so a null Mark differs from an empty one, unlike in operator == below.
        /// </summary>
        public override bool Equals(object obj)
        {
            Opening item = obj as Opening;
            // Casting to object makes this a plain reference check for null instead of a call into
            // the overloaded operator ==.
            if (item == (object)null)
            {
                return false;
            }

            return base.Equals(obj) && (this.Mark == item.Mark &&
                                        this.TypeMark == item.TypeMark &&
                                        this.Measurements == item.Measurements &&
                                        this.FireRating == item.FireRating &&
                                        this.Description == item.Description &&
                                        this.Comments == item.Comments &&
                                        this.Category == item.Category);
        }

        /// <summary>
        /// Typed overload that compares the same fields without the type check.
        /// </summary>
        public bool Equals(Opening b)
        {
            return base.Equals(b) && (this.Mark == b.Mark &&
                                      this.TypeMark == b.TypeMark &&
                                      this.Measurements == b.Measurements &&
                                      this.FireRating == b.FireRating &&
                                      this.Description == b.Description &&
                                      this.Comments == b.Comments &&
                                      this.Category == b.Category);
        }

        /// <summary>
        /// XORs the base hash with hashes of the same seven fields. A null or an empty string adds
        /// 0, so the two hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                   (!string.IsNullOrEmpty(Mark) ? Mark.GetHashCode() : 0) ^
                   (!string.IsNullOrEmpty(TypeMark) ? TypeMark.GetHashCode() : 0) ^
                   (Measurements != null ? Measurements.GetHashCode() : 0) ^
                   (!string.IsNullOrEmpty(FireRating) ? FireRating.GetHashCode() : 0) ^
                   (!string.IsNullOrEmpty(Description) ? Description.GetHashCode() : 0) ^
                   (!string.IsNullOrEmpty(Comments) ? Comments.GetHashCode() : 0) ^
                   (!string.IsNullOrEmpty(Category) ? Category.GetHashCode() : 0);
        }

        /// <summary>
        /// Treats null and empty strings as equal. It compares the seven fields used by Equals plus
        /// FrameDetail, FromRoom, ToRoom and DoorLevel, and it does not call the base element's
        /// equality. Two null references are equal, and a null on only one side is not.
        /// </summary>
        public static bool operator ==(Opening a, Opening b)
        {
            try
            {
                // ReferenceEquals and the object casts stop this operator from calling itself, and
                // ReferenceEquals also covers the case where both sides are null.
                if (object.ReferenceEquals(a, b))
                {
                    return true;
                }
                else if ((object)a == null || (object)b == null)
                {
                    return false;
                }

                // Measurements, FrameDetail, the rooms and the level are compared with the ==
                // operator of their own types.
                return ((string.IsNullOrEmpty(a.Mark) ? String.Empty : a.Mark) == (string.IsNullOrEmpty(b.Mark) ? String.Empty : b.Mark) &&
                        (string.IsNullOrEmpty(a.TypeMark) ? String.Empty : a.TypeMark) == (string.IsNullOrEmpty(b.TypeMark) ? String.Empty : b.TypeMark) &&
                        a?.Measurements == b?.Measurements &&
                        (string.IsNullOrEmpty(a.FireRating) ? String.Empty : a.FireRating) == (string.IsNullOrEmpty(b.FireRating) ? String.Empty : b.FireRating) &&
                        (string.IsNullOrEmpty(a.Description) ? String.Empty : a.Description) == (string.IsNullOrEmpty(b.Description) ? String.Empty : b.Description) &&
                        (string.IsNullOrEmpty(a.Comments) ? String.Empty : a.Comments) == (string.IsNullOrEmpty(b.Comments) ? String.Empty : b.Comments) &&
                        (string.IsNullOrEmpty(a.Category) ? String.Empty : a.Category) == (string.IsNullOrEmpty(b.Category) ? String.Empty : b.Category) &&
                        a?.FrameDetail == b?.FrameDetail &&
                        a?.FromRoom == b?.FromRoom &&
                        a?.ToRoom == b?.ToRoom &&
                        a?.DoorLevel == b?.DoorLevel);
            }
            catch
            {
                // Any exception raised while comparing the nested objects becomes a result of not
                // equal instead of reaching the caller.
                return false;
            }
        }

        public static bool operator !=(Opening a, Opening b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Returns one readable message for each differing field, in the same field order as
        /// operator ==. The list is empty for the same reference or when nothing differs. A Mark
        /// changed from D01 to D02 gives "Mark changed from (D01) to (D02)".
        /// </summary>
        public static List<string> GetChangeDetails(Opening current, Opening newDoc)
        {
            List<string> result = new List<string>();

            if (object.ReferenceEquals(current, newDoc))
            {
                return result;
            }
            else if ((object)current == null || (object)newDoc == null)
            {
                // When exactly one side is null, this single message is returned and no fields are
                // compared.
                result.Add("One of the objects is null");
                return result;
            }

            // Both strings pass through RevitHelper.ConvertNULLStringToEmpty before the
            // comparison, while the message prints the raw values.
            if (RevitHelper.ConvertNULLStringToEmpty(current.Mark) != RevitHelper.ConvertNULLStringToEmpty(newDoc.Mark))
            {
                result.Add("Mark changed from (" + current.Mark + ") to (" + newDoc.Mark + ")");
            }
            if (RevitHelper.ConvertNULLStringToEmpty(current.TypeMark) != RevitHelper.ConvertNULLStringToEmpty(newDoc.TypeMark))
            {
                result.Add("Type Mark changed from (" + current.TypeMark + ") to (" + newDoc.TypeMark + ")");
            }
            // Nested objects are compared with the != operator of their own types, and their
            // ToString output fills the message.
            if (current.Measurements != newDoc.Measurements)
            {
                result.Add(string.Format("Measurements changed from ({0}) to ({1})", current.Measurements, newDoc.Measurements));
            }
            if (RevitHelper.ConvertNULLStringToEmpty(current.FireRating) != RevitHelper.ConvertNULLStringToEmpty(newDoc.FireRating))
            {
                result.Add("Fire Rating changed from (" + current.FireRating + ") to (" + newDoc.FireRating + ")");
            }
            if (RevitHelper.ConvertNULLStringToEmpty(current.Description) != RevitHelper.ConvertNULLStringToEmpty(newDoc.Description))
            {
                result.Add("Description changed from " + current.Description + " to (" + newDoc.Description + ")");
            }
            if (RevitHelper.ConvertNULLStringToEmpty(current.Comments) != RevitHelper.ConvertNULLStringToEmpty(newDoc.Comments))
            {
                result.Add("Comments changed from (" + current.Comments + ") to (" + newDoc.Comments + ")");
            }
            if (RevitHelper.ConvertNULLStringToEmpty(current.Category) != RevitHelper.ConvertNULLStringToEmpty(newDoc.Category))
            {
                result.Add("Category changed from (" + current.Category + ") to (" + newDoc.Category + ")");
            }
            if (current.FrameDetail != newDoc.FrameDetail)
            {
                result.Add(string.Format("Frame Details changed from ({0}) to ({1})", current.FrameDetail, newDoc.FrameDetail));
            }
            if (current.FromRoom != newDoc.FromRoom)
            {
                result.Add(string.Format("From Room changed from ({0}) to ({1})", current.FromRoom, newDoc.FromRoom));
            }
            if (current.ToRoom != newDoc.ToRoom)
            {
                result.Add(string.Format("To Room changed from ({0}) to ({1})", current.ToRoom, newDoc.ToRoom));
            }
            if (current.DoorLevel != newDoc.DoorLevel)
            {
                result.Add(string.Format("Door Level changed from ({0}) to ({1})", current.DoorLevel, newDoc.DoorLevel));
            }
            return result;
        }

        private static void WaitForTask(System.Threading.Tasks.Task task, int maxWait = (10*1000))
        {
            //it is after 10 sec
            int setWait = 0;

            while (task.Status != System.Threading.Tasks.TaskStatus.RanToCompletion)
            {
                if (task.Status != System.Threading.Tasks.TaskStatus.Running && task.Status != System.Threading.Tasks.TaskStatus.RanToCompletion)
                {
                    break;
                }

                System.Threading.Thread.Sleep(10);
                setWait += 10;
                if (setWait == maxWait)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Openings sort by Mark with the culture-sensitive string.Compare, where a null Mark sorts
        /// before any non-null Mark and two null Marks compare equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Opening other)
            {
                return string.Compare(this.Mark, other.Mark);
            }
            return this.Mark.CompareTo(obj);
        }

        #endregion

    }
}
