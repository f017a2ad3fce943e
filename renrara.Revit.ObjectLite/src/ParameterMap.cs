/*
 * Pairs a parameter name used on export with a Revit parameter name, id and GUID, all serialized
 * as XML attributes. Two static Extract overloads fill only the export name, the Revit name and
 * the Revit id from the current data-reader row. One overload asks the reader about each column;
 * the other relies on a list of column names the caller has already built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite
{
    [Serializable]
    public class ParameterMap
    {

        #region Constructor
        public ParameterMap()
        {
            this.RevitParameterID = 0;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so RevitParameterID is set to 0 before
        /// the two names are assigned.
        /// </summary>
        public ParameterMap(string exportParam, string revitParam)
            : this()
        {
            this.ExportParameterName = exportParam;
            this.RevitParameterName = revitParam;
        }

        /// <summary>
        /// Runs the two-name constructor, and through it the parameterless one, before overwriting
        /// the id. The order of effects is therefore: id 0, then both names, then revitParamID.
        /// </summary>
        public ParameterMap(string exportParam, string revitParam, long revitParamID)
            : this(exportParam, revitParam)
        {
            this.RevitParameterID = revitParamID;
        }
        #endregion Constructor

        #region Properties

        #region ExportParameterID
        /// <summary>
        /// Gets or sets the ExportParameterID.
        /// </summary>
        /// <value>The ExportParameterID.</value>
        [XmlAttribute()]
        public long ExportParameterID { get; set; }
        #endregion

        #region ExportParameterLabel
        /// <summary>
        /// Gets or sets the ExportParameterLabel.
        /// </summary>
        /// <value>The ExportParameterLabel.</value>
        [XmlAttribute()]
        public string ExportParameterLabel { get; set; }
        #endregion

        #region ExportParameterName
        /// <summary>
        /// Gets or sets the ExportParameterName.
        /// </summary>
        /// <value>The ExportParameterName.</value>
        [XmlAttribute()]
        public string ExportParameterName { get; set; }
        #endregion

        #region RevitParameterName
        /// <summary>
        /// Gets or sets the RevitParameterName.
        /// </summary>
        /// <value>The RevitParameterName.</value>
        [XmlAttribute()]
        public string RevitParameterName { get; set; }
        #endregion

        #region RevitParameterID
        /// <summary>
        /// Gets or sets the RevitParameterID.
        /// </summary>
        /// <value>The RevitParameterID.</value>
        [XmlAttribute()]
        public long RevitParameterID { get; set; }
        #endregion

        #region RevitParameterGUID
        /// <summary>
        /// Gets or sets the RevitParameterGUID.
        /// </summary>
        /// <value>The RevitParameterGUID.</value>
        [XmlAttribute()]
        public string RevitParameterGUID { get; set; }
        #endregion

        #endregion Properties

        #region Extract
        /// <summary>
        /// Each column is checked with Helper.HasColumn before it is read, so an absent column
        /// leaves its property untouched. ExportParameterID, ExportParameterLabel and
        /// RevitParameterGUID are not read by this overload.
        /// </summary>
        public static renrara.Revit.ObjectLite.ParameterMap Extract(IDataReader reader)
        {
            ParameterMap o = new ParameterMap();

            if (Helper.HasColumn(reader, "ExportParameterName"))
            {
                o.ExportParameterName = Helper.ConvertNull<string>(reader["ExportParameterName"], string.Empty);
            }

            if (Helper.HasColumn(reader, "RevitParameterName"))
            {
                o.RevitParameterName = Helper.ConvertNull<string>(reader["RevitParameterName"], string.Empty);
            }

            if (Helper.HasColumn(reader, "RevitParameterID"))
            {
                o.RevitParameterID = Helper.ConvertNull<int>(reader["RevitParameterID"], 0);
            }

            return o;
        }

        /// <summary>
        /// availableColumns must be non-null, or the first Contains call throws
        /// NullReferenceException. List.Contains compares strings ordinally and case-sensitively,
        /// so "revitparametername" does not match "RevitParameterName". A column the reader has but
        /// the list lacks is skipped.
        /// </summary>
        public static renrara.Revit.ObjectLite.ParameterMap Extract(IDataReader reader,
            List<string> availableColumns)
        {
            ParameterMap o = new ParameterMap();

            if (availableColumns.Contains("ExportParameterName"))
            {
                o.ExportParameterName = Helper.ConvertNull<string>(reader["ExportParameterName"], string.Empty);
            }

            if (availableColumns.Contains("RevitParameterName"))
            {
                o.RevitParameterName = Helper.ConvertNull<string>(reader["RevitParameterName"], string.Empty);
            }

            if (availableColumns.Contains("RevitParameterID"))
            {
                o.RevitParameterID = Helper.ConvertNull<int>(reader["RevitParameterID"], 0);
            }

            return o;
        }
        #endregion

        /// <summary>
        /// Export "Width" and Revit "W" give "Export: [Width] - Revit: [W]"; a null name prints as
        /// empty brackets.
        /// </summary>
        public override string ToString()
        {
            return "Export: [" + this.ExportParameterName + "] - Revit: [" + this.RevitParameterName + "]";
        }
    }
}
