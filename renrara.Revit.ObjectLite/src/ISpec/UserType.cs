/*
 * Describes a user type that may point to a parent user type, forming a chain through
 * ParentUserType. There are two ways to copy one. The copy constructor copies the fields and
 * shares the parent object, while Clone copies the whole parent chain. The Extract overloads build
 * an instance from a data row and create a partial parent only when a parent description column is
 * present.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.Revit.ObjectLite.ISpec
{
    [Serializable]
    public class UserType : ICloneable
    {
        #region Constructors
        public UserType() {}

        public UserType(UserType userType)
        {
            // Shallow copy: the new instance refers to the same ParentUserType object, so edits to
            // that parent show through both; use Clone when the chain must be independent. The
            // argument must not be null.
            UserTypeID = userType.UserTypeID;
            ParentUserTypeID = userType.ParentUserTypeID;
            UserTypeDescription = userType.UserTypeDescription;
            IsActive = userType.IsActive;
            ParentUserType = userType.ParentUserType;
            DefaultClientID = userType.DefaultClientID;
            ShowPOPI = userType.ShowPOPI;
        }
        #endregion

        public object Clone()
        {
            // MemberwiseClone copies every field, the parent reference included. The parent is
            // then replaced by its own Clone, which recurses up the chain, so a chain of three
            // types yields three new objects. The chain must end in a null parent, or the
            // recursion never stops.
            UserType user = (UserType)MemberwiseClone();

            if (ParentUserType == null)
                return user;

            // do deep copy of referenced object
            user.ParentUserType = new UserType();
            user.ParentUserType = (UserType)ParentUserType.Clone();
            return user;
        }

        #region Public Properties

        [XmlAttribute]
        public int UserTypeID { get; set; }

        [XmlAttribute]
        public int ParentUserTypeID { get; set; }

        [XmlAttribute]
        public string UserTypeDescription { get; set; }

        [XmlAttribute]
        public bool IsActive { get; set; }


        [XmlElement]
        public UserType ParentUserType { get; set; }

        [XmlAttribute]
        public int DefaultClientID { get; set; }

        [XmlAttribute]
        public bool ShowPOPI { get; set; }

        #endregion

        #region Database Read Operations
        /// <summary>
        /// Extracts a UserType From Database
        /// </summary>
        public static UserType Extract(IDataReader reader)
        {
            // A missing column keeps the default: 0, false or null, and ParentUserType stays null.
            UserType userType = new UserType();

            // User Type ID
            if (Helper.HasColumn(reader, "UserTypeID"))
            {
                userType.UserTypeID = Helper.ConvertNull<int>(reader["UserTypeID"], 0);
            }

            if (Helper.HasColumn(reader, "ParentUserTypeID"))
            {
                userType.ParentUserTypeID = Helper.ConvertNull<int>(reader["ParentUserTypeID"], 0);
            }
            if (Helper.HasColumn(reader, "DefaultClientID"))
            {
                userType.DefaultClientID = Helper.ConvertNull<int>(reader["DefaultClientID"], 0);
            }
            if (Helper.HasColumn(reader, "ShowPOPI"))
            {
                userType.ShowPOPI = Helper.ConvertNull<bool>(reader["ShowPOPI"], false);
            }

            if (Helper.HasColumn(reader, "UserTypeDescription"))
            {
                userType.UserTypeDescription = Helper.ConvertNull<string>(reader["UserTypeDescription"], string.Empty);
            }
            // The parent object is built only when ParentUserTypeDescription is present and
            // carries just that description and an ID, leaving its other fields at their defaults.
            // Its UserTypeID comes from the same ParentUserTypeID column as this type's
            // ParentUserTypeID, so both hold the same number.
            if (Helper.HasColumn(reader, "ParentUserTypeDescription"))
            {
                userType.ParentUserType = new UserType();
                userType.ParentUserType.UserTypeDescription = Helper.ConvertNull<string>(reader["ParentUserTypeDescription"], string.Empty);
                if (Helper.HasColumn(reader, "ParentUserTypeID"))
                {
                    userType.ParentUserType.UserTypeID = Helper.ConvertNull<int>(reader["ParentUserTypeID"], 0);
                }
            }

            return userType;
        }

        /// <summary>
        /// Extracts a UserType with Cached Available Columns to make it faster
        /// </summary>
        public static UserType Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            // Takes a HashSet, unlike the List used by the hardware types, so each presence check
            // is a hash lookup. Name matching follows whatever comparer the caller built the set
            // with.
            UserType userType = new UserType();

            //--User Type ID
            if (availableColumns.Contains("UserTypeID"))
            {
                userType.UserTypeID = Helper.ConvertNull<int>(reader["UserTypeID"], 0);
            }

            if (availableColumns.Contains("ParentUserTypeID"))
            {
                userType.ParentUserTypeID = Helper.ConvertNull<int>(reader["ParentUserTypeID"], 0);
            }
            if (availableColumns.Contains("DefaultClientID"))
            {
                userType.DefaultClientID = Helper.ConvertNull<int>(reader["DefaultClientID"], 0);
            }
            if (availableColumns.Contains("ShowPOPI"))
            {
                userType.ShowPOPI = Helper.ConvertNull<bool>(reader["ShowPOPI"], false);
            }

            if (availableColumns.Contains("UserTypeDescription"))
            {
                userType.UserTypeDescription = Helper.ConvertNull<string>(reader["UserTypeDescription"], string.Empty);
            }
            if (availableColumns.Contains("ParentUserTypeDescription"))
            {
                // Same parent construction as in the reader-only overload.
                userType.ParentUserType = new UserType();
                userType.ParentUserType.UserTypeDescription = Helper.ConvertNull<string>(reader["ParentUserTypeDescription"], string.Empty);
                if (availableColumns.Contains("ParentUserTypeID"))
                {
                    userType.ParentUserType.UserTypeID = Helper.ConvertNull<int>(reader["ParentUserTypeID"], 0);
                }
            }

            return userType;
        }
        #endregion

        public override string ToString()
        {
            // A null description gives an empty string, so the result is never null.
            return UserTypeDescription ?? "";
        }
    }
}
