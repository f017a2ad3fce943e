/*
 * Defines two XML-serializable value classes. Frame holds three string attributes and one
 * Measurement element, and Measurement holds four string dimensions. Both override ==, !=, Equals
 * and GetHashCode to compare by value, and Frame defers to Measurement's operator for the nested
 * element. All fields are compared as exact strings, so "1.0" and "1.00" are different values.
 */
using System;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    [Serializable]
    public class Frame
    {
        public Frame()
        {
            // Starts with a Measurement of all "0.00". GetHashCode and ToString dereference
            // Measurements and assume it stays non-null.
            this.Measurements = new Measurement();
        }

        /// <summary>
        /// With XmlSerializer these three properties become attributes of the Frame element, and
        /// Measurements becomes a child element.
        /// </summary>
        [XmlAttribute]
        public string FrameMaterial { get; set; }
        [XmlAttribute]
        public string FrameNo { get; set; }
        [XmlAttribute]
        public string FrameType { get; set; }
        [XmlElement]
        public Measurement Measurements { get; set; }

        #region Overloaded Methods

        /// <summary>
        /// The (object) casts test for null without recursing into this operator. Nested
        /// Measurements are compared with Measurement's ==, so two Frames whose Measurements are
        /// both null can still be equal.
        /// </summary>
        public static bool operator ==(Frame a, Frame b)
        {
            // If both are null, or both are same instance, return true.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            // If one is null, but not both, return false.
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            // Return true if the fields match:
            return (a.FrameMaterial == b.FrameMaterial) 
                && (a.FrameNo == b.FrameNo) && (a.FrameType == b.FrameType)
            && (a.Measurements == b.Measurements);
        }

        public static bool operator !=(Frame a, Frame b)
        {
            return !(a == b);
        }
        public override bool Equals(object obj)
        {
            Frame b = obj as Frame;
            if ((object)b == null)
            {
                return false;
            }

            return ((this.FrameMaterial == b.FrameMaterial) 
                && (this.FrameNo == b.FrameNo) && (this.FrameType == b.FrameType)
            && (this.Measurements == b.Measurements));
        }

        /// <summary>
        /// Returns false for a null argument; otherwise it applies the same field test as ==.
        /// </summary>
        public bool Equals(Frame b)
        {            

            return (object)b != null && ((this.FrameMaterial == b.FrameMaterial) 
                && (this.FrameNo == b.FrameNo) && (this.FrameType == b.FrameType)
            && (this.Measurements == b.Measurements));
        }

        /// <summary>
        /// Null and empty string fields each contribute 0. The Measurements part comes from
        /// Measurement.GetHashCode, which may rewrite empty fields of that object.
        /// </summary>
        public override int GetHashCode()
        {
            return (string.IsNullOrEmpty(this.FrameMaterial) ? 0 : this.FrameMaterial.GetHashCode())                
                ^ (string.IsNullOrEmpty(this.FrameNo) ? 0 : this.FrameNo.GetHashCode())            
                ^ this.Measurements.GetHashCode()
                ^ (string.IsNullOrEmpty(this.FrameType) ? 0 : this.FrameType.GetHashCode());
        }

        public override string ToString()
        {
            // With default measurements this gives "Frame Material: X|Frame No: 1|Frame Type:
            // Y|Measurements (Area: 0.00|Height: 0.00|Width: 0.00|Thickness: 0.00)".
            return $"Frame Material: {this.FrameMaterial}"
                + $"|Frame No: {this.FrameNo}"
                + $"|Frame Type: {this.FrameType}"
                + $"|Measurements ({this.Measurements.ToString()})";

        }

        #endregion
    }

    #region Measurements
    [Serializable]
    public class Measurement
    {
        public Measurement()
        {
            this.Area = this.Thickness = this.Width = this.Height = "0.00";
        }

        /// <summary>
        /// Leaves Thickness null, so the object differs from a default-constructed Measurement,
        /// whose Thickness is "0.00", until GetHashCode replaces the null.
        /// </summary>
        public Measurement(string area, string width, string height)
        {
            this.Area = area;
            this.Width = width;
            this.Height = height;
        }

        [XmlAttribute]
        public string Area { get; set; }
        [XmlAttribute]
        public string Height { get; set; }
        [XmlAttribute]
        public string Width { get; set; }       
        [XmlAttribute]
        public string Thickness { get; set; }

        #region Overloaded Methods

        public static bool operator ==(Measurement a, Measurement b)
        {
            // If both are null, or both are same instance, return true.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if ((object)a == null || (object)b == null)
            {
                return false;
            }

            // Return true if the fields match:
            return (a.Area == b.Area)
                && (a.Height == b.Height) && (a.Width == b.Width) && (a.Thickness == b.Thickness);
        }

        public static bool operator !=(Measurement a, Measurement b)
        {
            return !(a == b);
        }
        public override bool Equals(object obj)
        {
            Measurement b = obj as Measurement;
            if ((object)b == null)
            {
                return false;
            }

            return 
                ((this.Area == b.Area)                
                && (this.Thickness == b.Thickness)
                && (this.Height == b.Height) 
                && (this.Width == b.Width));
        }

        public bool Equals(Measurement b)
        {

            // This calls the overloaded ==, whose ReferenceEquals check makes it true only when b
            // is null.
            if (b == (Measurement)null){
                return false;
            }

            return
                ((this.Area == b.Area) 
                && (this.Thickness == b.Thickness) 
                 && (this.Width == b.Width) 
                 && (this.Height == b.Height));
        }

        /// <summary>
        /// Writes "0.00" into any null or empty field before hashing, so hashing changes the
        /// object. A Measurement whose Thickness was null then equals one whose Thickness is
        /// "0.00".
        /// </summary>
        public override int GetHashCode()
        {
            if (string.IsNullOrEmpty(this.Area))
                this.Area = "0.00";

            if(string.IsNullOrEmpty(this.Thickness))
                this.Thickness = "0.00";

            if (string.IsNullOrEmpty(this.Width))
                this.Width = "0.00";

            if (string.IsNullOrEmpty(this.Height))
                this.Height = "0.00";

            return this.Area.GetHashCode()
                 ^ this.Thickness.GetHashCode()
                 ^ this.Width.GetHashCode()
                 ^ this.Height.GetHashCode();
        }

        public override string ToString()
        {
            return $"Area: {this.Area}"
                + $"|Height: {this.Height}"
                + $"|Width: {this.Width}"                       
                + $"|Thickness: {this.Thickness}";
        }

        #endregion

    }
    #endregion

}
