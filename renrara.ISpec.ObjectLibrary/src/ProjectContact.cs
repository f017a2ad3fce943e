using System.Data;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
	#region "Project Contact Class"
	/// <summary>
	///     Project Contacts POCO class.
	/// </summary>
	[Serializable]
	public sealed class ProjectContact : IBaseVersion, IBaseProject
	{
		#region "Properties"
		/// <summary>
		/// Gets or sets the project id of the project.
		/// </summary>
		/// <value>The project id.</value>
		[XmlAttribute]
		public long ProjectID { get; set; }

		/// <summary>
		/// Gets or sets the version id of the project.
		/// </summary>
		/// <value>The version id.</value>
		[XmlAttribute]
		public long VersionID { get; set; }

		/// <summary>
		/// Gets or sets the contact id.
		/// </summary>
		/// <value>The contact id.</value>
		[XmlAttribute]
		public long ContactID { get; set; }

		/// <summary>
		/// Gets or sets the "Created" information
		/// </summary>
		[XmlElement]
		public ChangeTracking Created { get; set; }

		/// <summary>
		/// Gets or sets if this item is Active.
		/// </summary>
		/// <value><c>true</c> if IsActive; otherwise, <c>false</c>.</value>
		[XmlAttribute]
		public bool IsActive { get; set; }

		/// <summary>
		/// Gets or sets the synced.
		/// </summary>
		/// <value>The synced.</value>
		[XmlAttribute]
		public bool Synced { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [show on report].
		/// </summary>
		/// <value>
		///   <c>true</c> if [show on report]; otherwise, <c>false</c>.
		/// </value>
		[XmlAttribute]
		public bool ShowOnReport { get; set; }

		/// <summary>
		/// Gets or sets the sort order.
		/// </summary>
		/// <value>The sort order.</value>
		[XmlAttribute]
		public int SortOrder { get; set; }
		#endregion

		#region "Public Methods"
		#region "Extract"
		/// <summary>
		///     Extract an instance of ProjectContact from the data reader.
		/// </summary>
		/// <param name="reader">
		///     The data reader.
		/// </param>
		/// <returns>
		///     Instance of ProjectContact.
		/// </returns>
		public static ProjectContact Extract(IDataReader reader)
		{
			ProjectContact info = new ProjectContact();

			#region "Project Contact"
			if (Utility.HasColumn(reader, "ProjectID"))
				info.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);

			if (Utility.HasColumn(reader, "VersionID"))
				info.VersionID = Utility.ConvertNull(reader["VersionID"], (long)0);

			if (Utility.HasColumn(reader, "ContactID"))
				info.ContactID = Utility.ConvertNull(reader["ContactID"], (long)0);

			if (Utility.HasColumn(reader, "IsActive"))
				info.IsActive = Utility.ConvertNull(reader["IsActive"], true);

			if (Utility.HasColumn(reader, "ShowOnReport"))
				info.ShowOnReport = Utility.ConvertNull(reader["ShowOnReport"], true);
			
			if (Utility.HasColumn(reader, "SortOrder"))
				info.SortOrder = Utility.ConvertNull(reader["SortOrder"], 0);

			if (Utility.HasColumn(reader, "CreatedBy"))
				info.Created = new ChangeTracking() { ResponsibleUser = new ISpecUser() { UserID = Utility.ConvertNull(reader["CreatedBy"], (long)0) } };

			if (Utility.HasColumn(reader, "CreateDate"))
				(info.Created = info.Created ?? new ChangeTracking()).ChangeDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);

			if (Utility.HasColumn(reader, "Synced"))
				info.Synced = Utility.ConvertNull(reader["Synced"], true);
			else
				info.Synced = true;
			#endregion

			return info;
		}
		#endregion

		#region "Extract"
		/// <summary>
		///     Extract an instance of ProjectContact from the data reader.
		/// </summary>
		/// <param name="reader">
		///     The data reader.
		/// </param>
		/// <param name="availableColumns">
		///     The available columns in the data reader.
		/// </param>
		/// <returns>
		///     Instance of ProjectContact.
		/// </returns>
		public static ProjectContact Extract(IDataReader reader, HashSet<string> availableColumns)
		{
			ProjectContact info = new ProjectContact();

			#region "Project Contact"
			if (availableColumns.Contains("ProjectID"))
				info.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);

			if (availableColumns.Contains("VersionID"))
				info.VersionID = Utility.ConvertNull(reader["VersionID"], (long)0);

			if (availableColumns.Contains("ContactID"))
				info.ContactID = Utility.ConvertNull(reader["ContactID"], (long)0);

			if (availableColumns.Contains("IsActive"))
				info.IsActive = Utility.ConvertNull(reader["IsActive"], true);

			if (availableColumns.Contains("ShowOnReport"))
				info.ShowOnReport = Utility.ConvertNull(reader["ShowOnReport"], true);

			if (availableColumns.Contains("SortOrder"))
				info.SortOrder = Utility.ConvertNull(reader["SortOrder"], 0);

			if (availableColumns.Contains("CreatedBy"))
				info.Created = new ChangeTracking() { ResponsibleUser = new ISpecUser() { UserID = Utility.ConvertNull(reader["CreatedBy"], (long)0) } };

			if (availableColumns.Contains("CreateDate"))
				(info.Created = info.Created ?? new ChangeTracking()).ChangeDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);

			if (Utility.HasColumn(reader, "Synced"))
				info.Synced = Utility.ConvertNull(reader["Synced"], true);
			else
				info.Synced = true;
			#endregion

			return info;
		}
		#endregion
		#endregion
	}
	#endregion
}
