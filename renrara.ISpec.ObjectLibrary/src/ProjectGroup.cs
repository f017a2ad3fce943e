using System.Data;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
	/// <summary>
	///     Group in which a project can belong to.
	/// </summary>
	[Serializable]
	public struct ProjectGroup : ICloneable
	{
		#region "Constructor"

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectGroup"/> struct.
		/// </summary>
		/// <param name="group">The group.</param>
		public ProjectGroup(ProjectGroup group)
		{
			// Every property is copied by hand, so a property added to the struct must be added
			// here too or copies will drop it.
			this.GroupID = group.GroupID;
			this.GroupName = group.GroupName;
			this.CreatedBy = group.CreatedBy;
			this.CreateDate = group.CreateDate;
			this.IsActive = group.IsActive;
		}
		#endregion

		#region "Public Methods"
		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Returns a boxed copy of this struct; string fields still point to the same string
			// instances.
			return MemberwiseClone();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the group ID.
		/// </summary>
		/// <value>The group ID.</value>
		[XmlAttribute]
		public Int32 GroupID { get; set; }

		/// <summary>
		/// Gets or sets the name of the group.
		/// </summary>
		/// <value>The name of the group.</value>
		[XmlAttribute]
		public string GroupName { get; set; }

		/// <summary>
		/// Gets or sets the id of the user who created the group.
		/// </summary>
		[XmlAttribute]
		public Int64 CreatedBy { get; set; }

		/// <summary>
		/// Gets or sets the created date.
		/// </summary>
		/// <value>The created date.</value>
		[XmlAttribute]
		public DateTime CreateDate { get; set; }

		/// <summary>
		/// Gets or sets whether this group is active.
		/// </summary>
		/// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
		[XmlAttribute]
		public bool IsActive { get; set; }
		#endregion

		#region "Public Methods"
		/// <summary>
		/// Determines whether the group is empty.
		/// </summary>
		/// <returns><c>true</c> if the group is empty; otherwise, <c>false</c>.</returns>
		public bool IsEmpty()
		{
			// Both checks must hold, so default(ProjectGroup) is empty while a group with ID 0 but
			// a name is not.
			return this.GroupID == 0 && string.IsNullOrEmpty(this.GroupName);
		}

		#region "Extract"
		/// <summary>
		///     Extract an instance of ProjectGroup from the data reader.
		/// </summary>
		/// <param name="reader">
		///     The data reader.
		/// </param>
		/// <returns>
		///     Instance of project group.
		/// </returns>
		public static ProjectGroup Extract(IDataReader reader)
		{
			// A missing IsActive column leaves IsActive false, even though true is the value
			// passed to ConvertNull. A missing CreateDate leaves DateTime.MinValue and a missing
			// GroupName leaves null.
			ProjectGroup info = new ProjectGroup();

			#region "Project Group"
			if (Utility.HasColumn(reader, "GroupID"))
				info.GroupID = Utility.ConvertNull(reader["GroupID"], 0);

			if (Utility.HasColumn(reader, "CreatedBy"))
				info.CreatedBy = Utility.ConvertNull(reader["CreatedBy"], (long)0);

			if (Utility.HasColumn(reader, "CreateDate"))
				info.CreateDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);

			if (Utility.HasColumn(reader, "GroupName"))
				info.GroupName = Utility.ConvertNull(reader["GroupName"], string.Empty);

			if (Utility.HasColumn(reader, "IsActive"))
				info.IsActive = Utility.ConvertNull(reader["IsActive"], true);
			#endregion

			return info;
		}

		/// <summary>
		/// Extracts the specified reader.
		/// </summary>
		/// <param name="reader">The reader.</param>
		/// <param name="availableColumns">List of columns available in the datareader.</param>
		/// <returns></returns>
		public static ProjectGroup Extract(IDataReader reader, HashSet<string> availableColumns)
		{
			// availableColumns must list only columns present in the reader; a listed name the
			// reader lacks fails at the indexer. Matching follows the set's comparer, and a null
			// set throws.
			ProjectGroup info = new ProjectGroup();

			#region "Project Group"
			if (availableColumns.Contains("GroupID"))
				info.GroupID = Utility.ConvertNull(reader["GroupID"], 0);

			if (availableColumns.Contains("CreatedBy"))
				info.CreatedBy = Utility.ConvertNull(reader["CreatedBy"], (long)0);

			if (availableColumns.Contains("CreateDate"))
				info.CreateDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);

			if (availableColumns.Contains("GroupName"))
				info.GroupName = Utility.ConvertNull(reader["GroupName"], string.Empty);

			if (availableColumns.Contains("IsActive"))
				info.IsActive = Utility.ConvertNull(reader["IsActive"], true);
			#endregion

			return info;
		}
		#endregion
		#endregion

		#region "ToString"
		/// <summary>
		/// Return the text to display.
		/// </summary>
		/// <returns>String representing the class.</returns>
		public override string ToString()
		{
			// Any formatting exception yields an empty string instead of propagating. ID 3, name
			// "Ops" and an active group give "ID: [3]|Name: [Ops]|Active: [True]".
			try
			{
				return string.Format("ID: [{0}]|Name: [{1}]|Active: [{2}]", this.GroupID, this.GroupName, this.IsActive);
			}
			catch
			{
				return string.Empty;
			}
		}
		#endregion
	}
}
