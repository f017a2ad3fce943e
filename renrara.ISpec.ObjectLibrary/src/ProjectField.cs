using System.Data;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace renrara.ISpec.ObjectLibrary
{
	/// <summary>
	/// Defines the Project ProjectField
	/// </summary>
	[Serializable]
	public struct ProjectField : IField, IBaseVersion, IBaseProject
	{
		#region "Constructor"

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectField"/> struct.
		/// </summary>
		/// <param name="projectID">The project ID.</param>
		/// <param name="versionID">The version ID.</param>
		/// <param name="fieldID">The field ID.</param>
		public ProjectField(long projectID, long versionID, long fieldID)
			: this()
		{
			this.ProjectID = projectID;
			this.VersionID = versionID;
			this.FieldID = fieldID;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectField"/> struct.
		/// </summary>
		/// <param name="projectID">The project ID.</param>
		/// <param name="versionID">The version ID.</param>
		/// <param name="fieldID">The field ID.</param>
		/// <param name="fieldName">Name of the field.</param>
		/// <param name="fieldLabel">The field label.</param>
		/// <param name="showField">if set to <c>true</c> [show field].</param>
		/// <param name="isActive">if set to <c>true</c> [is active].</param>
		public ProjectField(long projectID, long versionID, long fieldID, string fieldName, string fieldLabel, bool showField, bool isActive)
			: this(projectID, versionID, fieldID)
		{
			this.FieldName = fieldName;
			this.FieldLabel = fieldLabel;
			this.ShowField = showField;
			this.IsActive = isActive;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectField"/> struct from a <see cref="IField"/>.
		/// </summary>
		/// <param name="projectID">The project ID.</param>
		/// <param name="versionID">The version ID.</param>
		/// <param name="field">The field.</param>
		public ProjectField(IField field, long projectID, long versionID)
		{
			this.ProjectID = projectID;
			this.VersionID = versionID;
			this.FieldID = field.FieldID;
			this.FieldName = field.FieldName;
			this.FieldLabel = field.FieldLabel;
			this.ShowField = field.ShowField;
			this.IsActive = field.IsActive;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectField"/> struct from a <see cref="ProjectField"/>.
		/// </summary>
		/// <param name="field">The field.</param>
		public ProjectField(ProjectField field)
		{
			this.ProjectID = field.ProjectID;
			this.VersionID = field.VersionID;
			this.FieldID = field.FieldID;
			this.FieldName = field.FieldName;
			this.FieldLabel = field.FieldLabel;
			this.ShowField = field.ShowField;
			this.IsActive = field.IsActive;
		}
		#endregion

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
		/// Gets or sets the field id.
		/// </summary>
		/// <value>The field id.</value>
		[XmlAttribute]
		public long FieldID { get; set; }

		/// <summary>
		/// Gets or sets the name of the field.
		/// </summary>
		/// <value>The name of the field.</value>
		[XmlAttribute]
		public string FieldName { get; set; }

		/// <summary>
		/// Gets or sets the field label.
		/// </summary>
		/// <value>The field label.</value>
		[XmlAttribute]
		public string FieldLabel { get; set; }

		/// <summary>
		/// Gets or sets whether to show field on report.
		/// </summary>
		/// <value>The show field on report.</value>
		[XmlAttribute]
		public bool ShowField { get; set; }

		/// <summary>
		/// Gets or sets whether this field is active.
		/// </summary>
		/// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
		[XmlAttribute]
		public bool IsActive { get; set; }

		#endregion

		#region "Public Methods"
		/// <summary>
		/// Determines whether the field is empty.
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if the field is empty; otherwise, <c>false</c>.
		/// </returns>
		public bool IsEmpty()
		{
			return this.ProjectID == 0 && this.VersionID == 0 && this.FieldID == 0 && string.IsNullOrEmpty(this.FieldName) && string.IsNullOrEmpty(this.FieldLabel);
		}

		/// <summary>
		/// Return the text to display.
		/// </summary>
		/// <returns>String representing the class.</returns>
		public override string ToString()
		{
			return string.Format("ProjectID: {0}|VersionID: {1}|FieldID: {2}|FieldName: {3}|FieldLabel: {4}|ShowField: {5}|IsActive: {6}",
				this.ProjectID, this.VersionID, this.FieldID, this.FieldName, this.FieldLabel, this.ShowField, this.IsActive);
		}
		#endregion

		#region "Extract"
		/// <summary>
		///     Extract an instance of ProjectField from the data reader.
		/// </summary>
		/// <param name="reader">
		///     The data reader.
		/// </param>
		/// <param name="availableColumns">The available columns.</param>
		/// <returns>
		///     Instance of ProjectField.
		/// </returns>
		public static ProjectField Extract(IDataReader reader, HashSet<string> availableColumns)
		{
			ProjectField info = new ProjectField();

			#region "Project Field"
			if (availableColumns.Contains("ProjectID"))
				info.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);

			if (availableColumns.Contains("VersionID"))
				info.VersionID = Utility.ConvertNull(reader["VersionID"], (long)0);

			if (availableColumns.Contains("FieldID"))
				info.FieldID = Utility.ConvertNull(reader["FieldID"], (long)0);

			if (availableColumns.Contains("FieldLabel"))
				info.FieldLabel = Utility.ConvertNull(reader["FieldLabel"], string.Empty);

			if (availableColumns.Contains("FieldName"))
				info.FieldName = Utility.ConvertNull(reader["FieldName"], string.Empty);

			if (availableColumns.Contains("ShowField"))
				info.ShowField = Utility.ConvertNull(reader["ShowField"], false);

			if (availableColumns.Contains("IsActive"))
				info.IsActive = Utility.ConvertNull(reader["IsActive"], false);
			#endregion

			return info;
		}
		#endregion
	}
}
