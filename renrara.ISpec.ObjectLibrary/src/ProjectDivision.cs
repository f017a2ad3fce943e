using System.Data;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
	#region "Project Division Class"

	/// <summary>
	///     Project Divisions POCO class.
	/// </summary>
	[Serializable]
	public sealed class ProjectDivision : IBaseProject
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
		/// Gets or sets the division.
		/// </summary>
		/// <value>The division.</value>
		[XmlAttribute]
		public string Division { get; set; }

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		[XmlAttribute]
		public double DivisionValue { get; set; }
		#endregion

		#region "Public Methods"
		#region "Extract"
		/// <summary>
		///     Extract an instance of ProjectDivision from the data reader.
		/// </summary>
		/// <param name="reader">
		///     The data reader.
		/// </param>
		/// <returns>
		///     Instance of ProjectDivision.
		/// </returns>
		public static ProjectDivision Extract(IDataReader reader)
		{
			// Columns the reader lacks are skipped, leaving ProjectID, VersionID and DivisionValue
			// at 0 and Division null rather than an empty string.
			ProjectDivision info = new ProjectDivision();
			#region "Division"
			if (Utility.HasColumn(reader, "ProjectID"))
				info.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);

			if (Utility.HasColumn(reader, "VersionID"))
				info.VersionID = Utility.ConvertNull(reader["VersionID"], (long)0);

			if (Utility.HasColumn(reader, "Division"))
				info.Division = Utility.ConvertNull(reader["Division"], string.Empty);

			if (Utility.HasColumn(reader, "DivisionValue"))
				info.DivisionValue = Utility.ConvertNull(reader["DivisionValue"], .0);
			#endregion

			return info;
		}
		#endregion

		#region "Extract"
		/// <summary>
		///     Extract an instance of ProjectDivision from the data reader.
		/// </summary>
		/// <param name="reader">
		///     The data reader.
		/// </param>
		/// <param name="availableColumns">
		///     The available columns.
		/// </param>
		/// <returns>
		///     Instance of ProjectDivision.
		/// </returns>
		public static ProjectDivision Extract(IDataReader reader, HashSet<string> availableColumns)
		{
			// Maps the same columns as the single-argument overload, but presence comes from
			// availableColumns instead of a per-column reader check. The set must list only
			// columns the reader has, or the indexer lookup fails.
			ProjectDivision info = new ProjectDivision();
			#region "Division"
			if (availableColumns.Contains("ProjectID"))
				info.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);

			if (availableColumns.Contains("VersionID"))
				info.VersionID = Utility.ConvertNull(reader["VersionID"], (long)0);

			if (availableColumns.Contains("Division"))
				info.Division = Utility.ConvertNull(reader["Division"], string.Empty);

			if (availableColumns.Contains("DivisionValue"))
				info.DivisionValue = Utility.ConvertNull(reader["DivisionValue"], .0);
			#endregion

			return info;
		}
		#endregion

		#region "ToString"
		/// <summary>
		/// Returns the string to display
		/// </summary>
		/// <returns>The <see cref="string" /></returns>
		public override string ToString()
		{
			// ProjectID 7, VersionID 2, Division "A" and DivisionValue 1.5 give "7|2: A=1.5". A
			// null Division formats as empty text, and the value follows the current culture.
			return string.Format("{0}|{1}: {2}={3}", this.ProjectID, this.VersionID, this.Division, this.DivisionValue);
		}
		#endregion
		#endregion
	}
	#endregion
}
