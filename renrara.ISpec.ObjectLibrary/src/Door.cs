using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    /// <summary>
    /// Represents a Door, The IBaseDoor interface exposes the DoorID and ProjectID.
    /// This class exposes all the properties of a Door including basic Door information, statuses, dates etc.
    /// These are all properties that are stored in and read from the ISpec Database.
    /// If more information is needed about a Door, the DoorFields collection can be checked for additional
    /// details, such as Frame, Frame Materials, Swing direction etc.
    /// </summary>
    [Serializable]
    public class Door : IBaseDoor, IBaseVersion, IBaseProject
    {
        /// <summary>
        /// Creates a new instance of a Door. This class provides access to all the fields
        /// (Swing, Frame, Material, Fire rating etc) that make up a Door.
        /// This is the main construct used in all the ISpec applications for manipulating Doors.
        /// </summary>
        public Door()
        {
            // Both lists start empty so callers can add fields and notes at once. The indexers
            // still check for null because the public setters let either list be replaced with
            // null.
            Fields = new List<DoorField>();
            Notes = new List<ISpecNote>();
        }

        /// <summary>
        /// Creates a new instace of a door with basic information. See remarks
        /// below for more information.
        /// </summary>
        /// <param name="doorID">The database ID of the Door, must be greater than 0 for Database lookups.</param>
        /// <param name="projectID">The database ID of the Project, must be greater than 0 for Database lookups.</param>
        /// <param name="versionID">The database ID of the Version, must be greater than 0 for Database lookups.</param>
        /// <param name="doorNumber">The Door number.</param>
        /// <remarks>
        /// Use this contructor when more information about the Door is known i.e. DoorID etc.
        /// The constructor can be used for: creating new Doors for the database, or storing already known retrieved
        /// information. This constructor is the same as the parameterless constructor, but includes specific properties
        /// that are referenced often and therefore included where possible.
        /// </remarks>
        public Door(long doorID, long projectID, long versionID, String doorNumber) : this()
        {
            // Chained to this(), so Fields and Notes already exist before these values are set.
            DoorID = doorID;
            ProjectID = projectID;
            VersionID = versionID;
            DoorNumber = doorNumber;
        }

        /// <summary>
        /// True if the door is selected else false.
        /// </summary>
        [XmlIgnore]
        public bool Selected
        {
            get;
            set;
        }

        /// <summary>
        /// The unique identifier to reference a Door within the ISpec Database.
        /// </summary>
        [XmlAttribute]
        public long DoorID
        {
            get;
            set;
        }

        /// <summary>
        /// The unique identifier to reference a Project within the ISpec Database 
        /// and the unique identifier to reference the Project for this Door.
        /// </summary>
        [XmlAttribute]
        public long ProjectID
        {
            get;
            set;
        }

        /// <summary>
        /// The unique identifier to reference a Version within the ISpec Database and the Version of the Database for this Door.
        /// </summary>
        [XmlAttribute]
        public long VersionID
        {
            get;
            set;
        }

        /// <summary>
        /// The number of the Door, typically the tag.
        /// </summary>
        [XmlAttribute]
        public String DoorNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The sort order if the Door, this determines the Order in which the Door are displayed arithmetically.
        /// </summary>
        [XmlAttribute]
        public double Sort
        {
            get;
            set;
        }

        /// <summary>
        /// The hardware and sill set associated with the Door.
        /// </summary>
        [XmlAttribute]
        public String HWSet
        {
            get;
            set;
        }

        /// <summary>
        /// The unique identifier to reference an IMType within the ISpec database and this Door.
        /// </summary>
        [XmlAttribute]
        public long IMTypeID
        {
            get;
            set;
        }

        /// <summary>
        /// The unique identifier to reference a DoorType within the ISpec database and this Door.
        /// </summary>
        [XmlAttribute]
        public int DoorTypeID
        {
            get;
            set;
        }

        /// <summary>
        /// The unique identifier to reference a Door within the ISpec database, that this door is based on. The value
        /// will be 0 if this Door is not based on another door.
        /// </summary>
        [XmlAttribute]
        public long BasedOnID
        {
            get;
            set;
        }

        /// <summary>
        /// The unique identifier of the Revit element for this Door.
        /// </summary>
        [XmlAttribute]
        public long RevitElementID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets if the Door is new (not saved to the database, or recently saved to the database).
        /// </summary>
        [XmlAttribute]
        public bool IsNew
        {
            get;
            set;
        }

        /// <summary>
        /// The universal identifier of the Revit element for this Door.
        /// </summary>
        [XmlAttribute]
        public String RevitGUID
        {
            get;
            set;
        }

        /// <summary>
        /// The hexidecimal representation of the highlight colour.
        /// </summary>
        [XmlAttribute]
        public String HighlightColour
        {
            get;
            set;
        }

        /// <summary>
        /// ISpec Door GUID.
        /// </summary>
        [XmlAttribute]
        public String GUID
        {
            get;
            set;
        }

        /// <summary>
        /// Created offline?
        /// </summary>
        [XmlAttribute]
        public bool CreatedOffline
        {
            get;
            set;
        }

        /// <summary>
        /// The create date.
        /// </summary>
        [XmlAttribute]
        public DateTime CreateDate
        {
            get;
            set;
        }

        /// <summary>
        /// The modified date.
        /// </summary>
        [XmlAttribute]
        public DateTime ModifiedDate
        {
            get;
            set;
        }

        #region Indexed Fields Support
        /// <summary>
        /// Gets or sets the DoorField at the specified index.
        /// </summary>
        [XmlIgnore]
        public DoorField this[int index]
        {
            get
            {
                // Fields has a public setter and can be null here. Reading through the indexer
                // then quietly replaces it with a new empty list.
                if (Fields == null)
                {
                    Fields = new List<DoorField>();
                }
                // An index at or past the end gives default(DoorField) instead of an exception.
                // With three fields, this[3] and this[10] both return default.
                if (index >= Fields.Count)
                {
                    return default;
                }
                return Fields[index];
            }
            set
            {
                if (Fields == null)
                {
                    Fields = new List<DoorField>();
                }
                // A write past the end is dropped silently. This indexer never grows the list, so
                // new fields must be added through Fields.
                if (index >= Fields.Count)
                {
                    return;
                }
                Fields[index] = value;
            }
        }

        /// <summary>
        /// Gets or sets the DoorField with the specified field name.
        /// </summary>
        [XmlIgnore]
        public DoorField this[String fieldName]
        {
            get
            {
                if (Fields == null)
                {
                    Fields = new List<DoorField>();
                }
                // The match is ordinal and ignores case, so "Swing" finds "SWING". Entries whose
                // IsEmpty() is true are skipped before FieldName is read. If names repeat, the
                // first match wins. If none matches, the result is default(DoorField).
                return Fields.Find(df => (df.IsEmpty() == false) && (df.FieldName.Equals(fieldName, StringComparison.OrdinalIgnoreCase)));
            }
            set
            {
                if (Fields == null)
                {
                    Fields = new List<DoorField>();
                }
                // Only an existing non-empty field with a matching name is replaced, and only the
                // first one if names repeat. An unknown name is ignored rather than appended.
                int index = Fields.FindIndex(df => (df.IsEmpty() == false) && (df.FieldName.Equals(fieldName, StringComparison.OrdinalIgnoreCase)));
                if (index > -1)
                {
                    Fields[index] = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the attributes for this Door that define the type of door in ISpec.
        /// </summary>
        [XmlArray]
        public List<DoorField> Fields
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the notes for this Door.
        /// </summary>
        [XmlArray("Notes")]
        [XmlArrayItem("Note")]
        public List<ISpecNote> Notes
        {
            get;
            set;
        }

        /// <summary>
        /// True if the Door has previously been synced, otherwise false.
        /// </summary>
        [XmlAttribute]
        public bool Synced
        {
            get;
            set;
        }

        /// <summary>
        /// Special handing R/Left/Right
        /// </summary>
        [XmlAttribute]
        public String Handing
        {
            get;
            set;
        }

        /// <summary>
        /// The string representation of this Door.
        /// </summary>
        /// <returns>String representing this Door.</returns>
        public override string ToString()
        {
            // Sort is formatted with the current culture, so the decimal separator in this text
            // can differ between machines.
            return String.Format("DoorID: {0}|DoorNumber: {1}|Sort: {2}|HW Set: {3}", DoorID, DoorNumber, Sort, HWSet);
        }

        #region Data Extraction Methods
        /// <summary>
        /// Reads the values from a DataRow and creates a new instance of the Door.
        /// </summary>
        /// <param name="row">The row to read values from.</param>
        /// <returns>The newly populated Door.</returns>
        /// <remarks>
        /// This method is useful when reading Doors from the database. The columns needed
        /// to successfully read a Door are as follows:
        /// 	(1) DoorID (BIGINT) NOT NULL
        ///     (2) ProjectID (BIGINT) NOT NULL
        ///     (3) VersionID (BIGINT) NOT NULL
        ///     (4) SortOrder (DECIMAL) NOT NULL
        ///     (5) DoorNumber (VARCHAR) NOT NULL
		///     (6) BasedOnID (BIGINT)
		///     (7) DoorGUID (VARCHAR)
		///     (8) IMTypeID (BIGINT)      
		///     (9) DoorTypeID (INT) NOT NULL
		///     (10) RevitElementID (BIGINT) NOT NULL
		///     (11) RevitGUID (VARCHAR)
		///     (12) HWSet (VARCHAR)
		///     (13) HighlightColour (VARCHAR)
		///     (14) CreateDate (DATETIME) NOT NULL
		///     (15) ModifiedDate (DATETIME) NOT NULL
		///     (16) Synced (BIT) NOT NULL
		///     (17) Handing (VARCHAR)
    	/// </remarks>
        public static Door ExtractFromRow(DataRow row)
        {
            // Every column is optional. A column missing from the table leaves its property at the
            // type default: 0, false, null strings, and DateTime.MinValue for dates. A present
            // column is read through Utility.ConvertNull with the fallback shown, so DoorNumber
            // ends up null or String.Empty depending on which case applies.
            Door d = new Door();

            if (row.Table.Columns.Contains("DoorID"))
            {
                d.DoorID = Utility.ConvertNull(row["DoorID"], 0L);
            }

            if (row.Table.Columns.Contains("ProjectID"))
            {
                d.ProjectID = Utility.ConvertNull(row["ProjectID"], 0L);
            }

            if (row.Table.Columns.Contains("VersionID"))
            {
                d.VersionID = Utility.ConvertNull(row["VersionID"], 0L);
            }

            if (row.Table.Columns.Contains("DoorNumber"))
            {
                // String.Empty is the fallback for a present column. A missing DoorNumber column
                // leaves the property null.
                d.DoorNumber = Utility.ConvertNull(row["DoorNumber"], String.Empty);
            }

            if (row.Table.Columns.Contains("IMTypeID"))
            {
                d.IMTypeID = Utility.ConvertNull(row["IMTypeID"], 0L);
            }

            if (row.Table.Columns.Contains("SortOrder"))
            {
                // The SortOrder column is read into a double. 0 is used as the fallback, so rows
                // with no order all sort together at 0.
                d.Sort = Utility.ConvertNull(row["SortOrder"], 0d);
            }

            if (row.Table.Columns.Contains("BasedOnID"))
            {
                d.BasedOnID = Utility.ConvertNull(row["BasedOnID"], 0L);
            }

            if (row.Table.Columns.Contains("DoorTypeID"))
            {
                d.DoorTypeID = Utility.ConvertNull(row["DoorTypeID"], 0);
            }

            if (row.Table.Columns.Contains("RevitElementID"))
            {
                d.RevitElementID = Utility.ConvertNull(row["RevitElementID"], 0L);
            }

            if (row.Table.Columns.Contains("RevitGUID"))
            {
                d.RevitGUID = Utility.ConvertNull(row["RevitGUID"], String.Empty);
            }

            if (row.Table.Columns.Contains("HWSet"))
            {
                d.HWSet = Utility.ConvertNull(row["HWSet"], String.Empty);
            }

            if (row.Table.Columns.Contains("HighlightColour"))
            {
                d.HighlightColour = Utility.ConvertNull(row["HighlightColour"], String.Empty);
            }

            if (row.Table.Columns.Contains("CreateDate"))
            {
                // DateTime.Today is the local date at midnight when the row is read. The same null
                // value therefore produces a different CreateDate on a different day, and it
                // carries no time of day.
                d.CreateDate = Utility.ConvertNull(row["CreateDate"], DateTime.Today);
            }

            if (row.Table.Columns.Contains("ModifiedDate"))
            {
                // This uses the same read-time fallback as CreateDate, so a null ModifiedDate can
                // come out later than the real last change.
                d.ModifiedDate = Utility.ConvertNull(row["ModifiedDate"], DateTime.Today);
            }

            if (row.Table.Columns.Contains("Synced"))
            {
                d.Synced = Utility.ConvertNull(row["Synced"], false);
            }

            // GUID is read only when exactly one of DoorGUID and GUID is present. If the table has
            // both columns, neither branch runs and GUID stays null.
            if (row.Table.Columns.Contains("DoorGUID") &&
                row.Table.Columns.Contains("GUID") == false)
            {
                d.GUID = Utility.ConvertNull(row["DoorGUID"], String.Empty);
            }

            // This is the mirror of the check above. Together the two cover one column present,
            // never both.
            if (row.Table.Columns.Contains("DoorGUID") == false &&
                row.Table.Columns.Contains("GUID"))
            {
                d.GUID = Utility.ConvertNull(row["GUID"], String.Empty);
            }

            if (row.Table.Columns.Contains("CreatedOffline"))
            {
                d.CreatedOffline = Utility.ConvertNull(row["CreatedOffline"], false);
            }

            if (row.Table.Columns.Contains("Handing"))
            {
                d.Handing = Utility.ConvertNull(row["Handing"], String.Empty);
            }
            return d;
        }

        /// <summary>
        /// Extracts a new instance of the Door from an IDataReader. 
        /// </summary>
        /// <param name="reader">The reader to read from.</param>
        /// <returns>The newly populated Door.</returns>
        public static Door Extract(IDataReader reader)
        {
            // Same column rules and fallbacks as ExtractFromRow. Utility.HasColumn is called once
            // per column for every record read.
            Door d = new Door();

            if (Utility.HasColumn(reader, "DoorID"))
            {
                d.DoorID = Utility.ConvertNull(reader["DoorID"], 0L);
            }

            if (Utility.HasColumn(reader, "ProjectID"))
            {
                d.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
            }

            if (Utility.HasColumn(reader, "VersionID"))
            {
                d.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);
            }

            if (Utility.HasColumn(reader, "DoorNumber"))
            {
                d.DoorNumber = Utility.ConvertNull(reader["DoorNumber"], String.Empty);
            }

            if (Utility.HasColumn(reader, "IMTypeID"))
            {
                d.IMTypeID = Utility.ConvertNull(reader["IMTypeID"], 0L);
            }

            if (Utility.HasColumn(reader, "SortOrder"))
            {
                d.Sort = Utility.ConvertNull(reader["SortOrder"], 0d);
            }

            if (Utility.HasColumn(reader, "BasedOnID"))
            {
                d.BasedOnID = Utility.ConvertNull(reader["BasedOnID"], 0L);
            }

            if (Utility.HasColumn(reader, "DoorTypeID"))
            {
                d.DoorTypeID = Utility.ConvertNull(reader["DoorTypeID"], 0);
            }

            if (Utility.HasColumn(reader, "RevitElementID"))
            {
                d.RevitElementID = Utility.ConvertNull(reader["RevitElementID"], 0L);
            }

            if (Utility.HasColumn(reader, "RevitGUID"))
            {
                d.RevitGUID = Utility.ConvertNull(reader["RevitGUID"], String.Empty);
            }

            if (Utility.HasColumn(reader, "HWSet"))
            {
                d.HWSet = Utility.ConvertNull(reader["HWSet"], String.Empty);
            }

            if (Utility.HasColumn(reader, "HighlightColour"))
            {
                d.HighlightColour = Utility.ConvertNull(reader["HighlightColour"], String.Empty);
            }

            if (Utility.HasColumn(reader, "CreateDate"))
            {
                // The fallback here is the local date at the moment of reading, as in
                // ExtractFromRow.
                d.CreateDate = Utility.ConvertNull(reader["CreateDate"], DateTime.Today);
            }

            if (Utility.HasColumn(reader, "ModifiedDate"))
            {
                d.ModifiedDate = Utility.ConvertNull(reader["ModifiedDate"], DateTime.Today);
            }

            if (Utility.HasColumn(reader, "Synced"))
            {
                d.Synced = Utility.ConvertNull(reader["Synced"], false);
            }

            // As in ExtractFromRow, a reader with both DoorGUID and GUID leaves GUID null.
            if (Utility.HasColumn(reader, "DoorGUID") &&
                Utility.HasColumn(reader, "GUID") == false)
            {
                d.GUID = Utility.ConvertNull(reader["DoorGUID"], String.Empty);
            }

            if (Utility.HasColumn(reader, "DoorGUID") == false &&
                Utility.HasColumn(reader, "GUID"))
            {
                d.GUID = Utility.ConvertNull(reader["GUID"], String.Empty);
            }

            if (Utility.HasColumn(reader, "CreatedOffline"))
            {
                d.CreatedOffline = Utility.ConvertNull(reader["CreatedOffline"], false);
            }

            if (Utility.HasColumn(reader, "Handing"))
            {
                d.Handing = Utility.ConvertNull(reader["Handing"], String.Empty);
            }
            return d;
        }

        /// <summary>
        /// Extracts a new instance of the Door from an IDataReader using the specified columns.
        /// </summary>
        /// <param name="reader">The reader to read from.</param>
        /// <param name="availableColumns">Columns to read, values not found will be skipped.</param>
        /// <returns>The newly populated Door.</returns>
        public static Door Extract(IDataReader reader, HashSet<String> availableColumns)
        {
            // Columns are chosen only by availableColumns and are never checked against the
            // reader. Every name in the set must therefore be a column of this reader. Contains
            // uses the set's own comparer, so case must match unless the set was built to ignore
            // it.
            Door d = new Door();

            if (availableColumns.Contains("DoorID"))
            {
                d.DoorID = Utility.ConvertNull(reader["DoorID"], 0L);
            }

            if (availableColumns.Contains("ProjectID"))
            {
                d.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
            }

            if (availableColumns.Contains("VersionID"))
            {
                d.VersionID = Utility.ConvertNull(reader["VersionID"], 0L);
            }

            if (availableColumns.Contains("DoorNumber"))
            {
                d.DoorNumber = Utility.ConvertNull(reader["DoorNumber"], String.Empty);
            }

            if (availableColumns.Contains("IMTypeID"))
            {
                d.IMTypeID = Utility.ConvertNull(reader["IMTypeID"], 0L);
            }

            if (availableColumns.Contains("SortOrder"))
            {
                d.Sort = Utility.ConvertNull(reader["SortOrder"], 0d);
            }

            if (availableColumns.Contains("BasedOnID"))
            {
                d.BasedOnID = Utility.ConvertNull(reader["BasedOnID"], 0L);
            }

            if (availableColumns.Contains("DoorTypeID"))
            {
                d.DoorTypeID = Utility.ConvertNull(reader["DoorTypeID"], 0);
            }

            if (availableColumns.Contains("RevitElementID"))
            {
                d.RevitElementID = Utility.ConvertNull(reader["RevitElementID"], 0L);
            }

            if (availableColumns.Contains("RevitGUID"))
            {
                d.RevitGUID = Utility.ConvertNull(reader["RevitGUID"], String.Empty);
            }

            if (availableColumns.Contains("HWSet"))
            {
                d.HWSet = Utility.ConvertNull(reader["HWSet"], String.Empty);
            }

            if (availableColumns.Contains("HighlightColour"))
            {
                d.HighlightColour = Utility.ConvertNull(reader["HighlightColour"], String.Empty);
            }

            if (availableColumns.Contains("CreateDate"))
            {
                // The fallback here is the local date at the moment of reading, as in the other
                // extract methods.
                d.CreateDate = Utility.ConvertNull(reader["CreateDate"], DateTime.Today);
            }

            if (availableColumns.Contains("ModifiedDate"))
            {
                d.ModifiedDate = Utility.ConvertNull(reader["ModifiedDate"], DateTime.Today);
            }

            if (availableColumns.Contains("Synced"))
            {
                d.Synced = Utility.ConvertNull(reader["Synced"], false);
            }

            // A set that holds both DoorGUID and GUID leaves GUID null, matching the other two
            // extract methods.
            if (availableColumns.Contains("DoorGUID") &&
                availableColumns.Contains("GUID") == false)
            {
                d.GUID = Utility.ConvertNull(reader["DoorGUID"], String.Empty);
            }

            if (availableColumns.Contains("DoorGUID") == false &&
                availableColumns.Contains("GUID"))
            {
                d.GUID = Utility.ConvertNull(reader["GUID"], String.Empty);
            }

            if (availableColumns.Contains("CreatedOffline"))
            {
                d.CreatedOffline = Utility.ConvertNull(reader["CreatedOffline"], false);
            }

            if (availableColumns.Contains("Handing"))
            {
                d.Handing = Utility.ConvertNull(reader["Handing"], String.Empty);
            }
            return d;
        }
        #endregion
    }
}
