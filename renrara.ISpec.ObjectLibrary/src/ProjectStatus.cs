using System.Data;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
	/// <summary>
	///     Project status.
	/// </summary>
	[Serializable]
	public struct ProjectStatus : ICloneable
	{
		#region "Constructor"

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectStatus"/> struct.
		/// </summary>
		/// <param name="status">The status.</param>
		public ProjectStatus(ProjectStatus status)
		{
			// All four properties are copied by hand, so a new property must be added here or
			// copies made this way will lose it.
			this.ProjectStatusID = status.ProjectStatusID;
			this.StatusName = status.StatusName;
			this.StatusDescription = status.StatusDescription;
			this.SortOrder = status.SortOrder;
		}
		#endregion

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Returns a boxed copy of the struct; the two string properties share their instances
			// with the source.
			return MemberwiseClone();
		}

		#region "Properties"
		/// <summary>
		/// Gets or sets the project status id.
		/// </summary>
		/// <value>The project status id.</value>
		[XmlAttribute]
		public Int32 ProjectStatusID { get; set; }

		/// <summary>
		/// Gets or sets the name of the status.
		/// </summary>
		/// <value>The name of the status.</value>
		[XmlAttribute]
		public string StatusName { get; set; }

		/// <summary>
		/// Gets or sets the status description.
		/// </summary>
		/// <value>The status description.</value>
		[XmlAttribute]
		public string StatusDescription { get; set; }

		/// <summary>
		/// Gets or sets the sort order.
		/// </summary>
		/// <value>The sort order.</value>
		[XmlAttribute]
		public byte SortOrder { get; set; }
		#endregion

		#region "Public Methods"
		/// <summary>
		/// Determines whether the Status is empty.
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if the Status is empty; otherwise, <c>false</c>.
		/// </returns>
		public bool IsEmpty()
		{
			// Both conditions must hold, so default(ProjectStatus) is empty but a status with ID 0
			// and a name is not.
			return this.ProjectStatusID == 0 && string.IsNullOrEmpty(this.StatusName);
		}

		#region "Extract"
		/// <summary>
		///     Extract an instance of ProjectStatus from the data reader.
		/// </summary>
		/// <param name="reader">
		///     The data reader.
		/// </param>
		/// <returns>
		///     Instance of project status.
		/// </returns>
		public static ProjectStatus Extract(IDataReader reader)
		{
			// Absent columns leave ProjectStatusID and SortOrder at 0 and both strings null. A row
			// lacking both ProjectStatusID and StatusName therefore reports IsEmpty.
			ProjectStatus info = new ProjectStatus();

			#region "Project Status"
			if (Utility.HasColumn(reader, "ProjectStatusID"))
				info.ProjectStatusID = Utility.ConvertNull(reader["ProjectStatusID"], 0);

			if (Utility.HasColumn(reader, "StatusName"))
				info.StatusName = Utility.ConvertNull(reader["StatusName"], string.Empty);

			if (Utility.HasColumn(reader, "StatusDescription"))
				info.StatusDescription = Utility.ConvertNull(reader["StatusDescription"], string.Empty);

			// The converted value is narrowed to byte; in an unchecked context 300 becomes 44 and
			// -1 becomes 255, so only 0 to 255 round-trips.
			if (Utility.HasColumn(reader, "SortOrder"))
				info.SortOrder = (byte)Utility.ConvertNull(reader["SortOrder"], 0);
			#endregion

			return info;
		}
		#endregion

		#region "Extract"
		/// <summary>
		///     Extract an instance of Project Status from the data reader.
		/// </summary>
		/// <param name="reader">
		///     The data reader.
		/// </param>
		/// <param name="availableColumns">
		///     The available columns.
		/// </param>
		/// <returns>
		///     Instance of project status.
		/// </returns>
		public static ProjectStatus Extract(IDataReader reader, HashSet<string> availableColumns)
		{
			// availableColumns must list only columns the reader has, since each listed name goes
			// straight to the indexer. Lookup uses the set's comparer.
			ProjectStatus info = new ProjectStatus();

			#region "Project Status"
			if (availableColumns.Contains("ProjectStatusID"))
				info.ProjectStatusID = Utility.ConvertNull(reader["ProjectStatusID"], 0);

			if (availableColumns.Contains("StatusName"))
				info.StatusName = Utility.ConvertNull(reader["StatusName"], string.Empty);

			if (availableColumns.Contains("StatusDescription"))
				info.StatusDescription = Utility.ConvertNull(reader["StatusDescription"], string.Empty);

			// Narrowed to byte as in the other overload, so values outside 0 to 255 wrap in an
			// unchecked context.
			if (availableColumns.Contains("SortOrder"))
				info.SortOrder = (byte)Utility.ConvertNull(reader["SortOrder"], 0);
			#endregion

			return info;
		}
		#endregion

		#region "ToString"
		/// <summary>
		/// Return the text to display.
		/// </summary>
		/// <returns>String representing the class.</returns>
		public override string ToString()
		{
			// ID 4, name "Open", a null description and sort 2 give "ID: 4|Name: Open|Desc: |Sort:
			// 2".
			return String.Format(
				"ID: {0}|Name: {1}|Desc: {2}|Sort: {3}",
				this.ProjectStatusID, this.StatusName, this.StatusDescription, this.SortOrder);
		}
		#endregion

		#endregion
	}
}
