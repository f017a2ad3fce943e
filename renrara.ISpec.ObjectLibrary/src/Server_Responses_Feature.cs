/*
 * Describes a feature and a user's link to it, both as value types filled from a data-reader row.
 * UserFeature reuses Feature.ExtractFeature for the shared id, name and description, and
 * ExtractUserFeature then adds the user id and active flag. Both extractors swallow any exception
 * and return a default, empty instance, so a failed read shows only through IsEmpty.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public struct Feature
    {
        // Constructors
        #region Constructors
        public Feature(Feature feature)
            : this()
        {
            // The this() initialiser zeroes all backing fields so that the auto-properties can be
            // assigned in a struct constructor.
            FeatureID = feature.FeatureID;
            FeatureName = feature.FeatureName;
            FeatureDescription = feature.FeatureDescription;
        }
        #endregion

        // Properties
        #region "Properties"
        [XmlAttribute]
        public int FeatureID { get; set; }
        [XmlAttribute]
        public string FeatureName { get; set; }
        [XmlAttribute]
        public string FeatureDescription { get; set; }
        #endregion

        public bool IsEmpty()
        {
            // Description is not checked: a feature with id 0 and no name is empty even if it has
            // a description.
            return FeatureID == 0 && string.IsNullOrEmpty(FeatureName);
        }

        public static Feature ExtractFeature(IDataReader reader)
        {
            try
            {
                Feature feature = new Feature();
                if (Utility.HasColumn(reader, "FeatureID")) feature.FeatureID = Utility.ConvertNull(reader["FeatureID"], 0);
                if (Utility.HasColumn(reader, "FeatureName")) feature.FeatureName = Utility.ConvertNull(reader["FeatureName"], string.Empty);
                if (Utility.HasColumn(reader, "FeatureDescription")) feature.FeatureDescription = Utility.ConvertNull(reader["FeatureDescription"], string.Empty);
                return feature;
            }
            catch
            {
                // Any values already read are discarded; the caller gets an all-default feature
                // that IsEmpty reports as empty.
                return new Feature();
            }
        }

        public override string ToString()
        {
            return string.Format("ID: [{0}]; Name: [{1}]; Desc: [{2}]", FeatureID, FeatureName, FeatureDescription);
        }
    }

    [Serializable]
    public struct UserFeature
    {
        // Constructors
        #region Constructors
        public UserFeature(UserFeature feature)
            : this()
        {
            UserID = feature.UserID;
            IsActive = feature.IsActive;
            FeatureID = feature.FeatureID;
            FeatureName = feature.FeatureName;
            FeatureDescription = feature.FeatureDescription;
        }

        public UserFeature(Feature feature)
            : this()
        {
            // An empty feature is not copied, which leaves the defaults that this() set. A feature
            // with id 0 but a name, for example, is not empty and is copied.
            if (!feature.IsEmpty())
            {
                FeatureID = feature.FeatureID;
                FeatureName = feature.FeatureName;
                FeatureDescription = feature.FeatureDescription;
            }
        }

        /// <summary>
        /// Reads the feature columns through ExtractFeature; UserID and IsActive stay at their
        /// defaults until ExtractUserFeature fills them.
        /// </summary>
        public UserFeature(IDataReader reader)
            : this(Feature.ExtractFeature(reader))
        {
        }
        #endregion

        // Properties
        #region "Properties"
        [XmlAttribute]
        public Int64 UserID { get; set; }
        [XmlAttribute]
        public int FeatureID { get; set; }
        [XmlAttribute]
        public string FeatureName { get; set; }
        [XmlAttribute]
        public string FeatureDescription { get; set; }
        [XmlAttribute]
        public bool IsActive { get; set; }
        #endregion

        public bool IsEmpty()
        {
            return FeatureID == 0 && UserID == 0 && string.IsNullOrEmpty(FeatureName);
        }

        public static UserFeature ExtractUserFeature(IDataReader reader)
        {
            try
            {
                UserFeature feature = new UserFeature(reader);
                // FeatureID is read again after the constructor has read it, and the user id and
                // active flag are added when their columns exist.
                if (Utility.HasColumn(reader, "FeatureID")) feature.FeatureID = Utility.ConvertNull(reader["FeatureID"], 0);
                if (Utility.HasColumn(reader, "UserID")) feature.UserID = Utility.ConvertNull(reader["UserID"], 0L);
                if (Utility.HasColumn(reader, "IsActive")) feature.IsActive = Utility.ConvertNull(reader["IsActive"], false);
                return feature;
            }
            catch
            {
                return new UserFeature();
            }
        }

        public override string ToString()
        {
            // On a struct, base.ToString() is ValueType.ToString, which yields the type's full
            // name, so the text starts with that name rather than with the feature's id, name or
            // description.
            return base.ToString() + string.Format("; UserID: [{0}]; IsActive: [{1}]", UserID, IsActive);
        }
    }
}
