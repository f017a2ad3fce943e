/*
 * Extends a parameter mapping with a parameter type, a string value and optional nested
 * parameters, and controls how that value round-trips through XML. The serializer ignores
 * ParameterValue, while ParamValue exposes the same string as the element's text content. Each
 * constructor that takes a Revit name passes it to the base map as both the export name and the
 * Revit name, so ExportParameterName and RevitParameterName start out equal.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    [Serializable()]
    public class ParameterData : ParameterMap
    {
        #region Constructor
        public ParameterData()
        {
            this.ParameterType = ObjectLite.ParameterType.None;
        }

        public ParameterData(ParameterType paramType, string revitParamName, long revitParamID, string revitParamValue)
            : base(revitParamName, revitParamName, revitParamID)
        {
            this.ParameterType = paramType;

            this.ParameterValue = revitParamValue;
        }

        /// <summary>
        /// Works like the four-argument constructor and also stores the GUID on the inherited
        /// RevitParameterGUID. ExportParameterLabel and ExportParameterID stay unset.
        /// </summary>
        public ParameterData(ParameterType paramType, string revitParamName,
                    long revitParamID, string revitParamGUID, string revitParamValue)
            : base(revitParamName, revitParamName, revitParamID)
        {
            this.ParameterType = paramType;

            this.ParameterValue = revitParamValue;

            this.RevitParameterGUID = revitParamGUID;
        }

        #endregion Constructor

        #region Properties

        #region ParameterType
        /// <summary>
        /// Gets or sets the ParameterType.
        /// </summary>
        /// <value>The ParameterType.</value>
        [XmlAttribute()]
        public ParameterType ParameterType { get; set; }
        #endregion

        #region ParameterValue
        /// <summary>
        /// Gets or sets the ParameterValue.
        /// </summary>
        /// <value>The ParameterValue.</value>
        [XmlIgnore()]
        public string ParameterValue { get; set; }
        #endregion

        #region ParamValue
        /// <summary>
        /// Gets or sets the ParamValue.
        /// </summary>
        /// <value>The ParamValue.</value>
        [XmlText()]
        public string ParamValue
        {
            get
            {
                return this.ParameterValue;
            }
            // Used when text is read into the element: every occurrence of the literal text
            // "#cdata-section" is removed, so "12#cdata-section" becomes "12". Null and empty
            // values are stored unchanged.
            set
            {
                if ((!string.IsNullOrEmpty(value)) && (value.Contains("#cdata-section")))
                {
                    this.ParameterValue = value.Replace("#cdata-section", "");
                }
                else
                {
                    this.ParameterValue = value;
                }
            }
        }

        #endregion

        #region InnerParameters
        /// <summary>
        /// No constructor assigns this, so it stays null until it is set in code or deserialized.
        /// </summary>
        [XmlArray()]
        public List<ParameterData> InnerParameters { get; set; }
        #endregion

        #endregion Properties

        public override string ToString()
        {
            return "Name: " + this.RevitParameterName + " | Value: [" + this.ParameterValue + "]";
        }
    }
}
