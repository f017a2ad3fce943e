using System.Data;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
	/// <summary>
	///     A template containing the group of fields in a project type.
	/// </summary>
	[Serializable]
	public struct ProjectTypeTemplate : ICloneable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectTypeTemplate"/> struct.
		/// </summary>
		/// <param name="template">The template.</param>
		public ProjectTypeTemplate(ProjectTypeTemplate template)
		{
			// All three properties are copied by hand; a property added to the struct must also be
			// copied here.
			this.ProjectTypeID = template.ProjectTypeID;
			this.FieldID = template.FieldID;
			this.FieldEnabled = template.FieldEnabled;
		}

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Returns a boxed copy of this struct, so changes to the copy do not affect the
			// source.
			return MemberwiseClone();
		}

		#region Properties
		/// <summary>
		/// Gets or sets the project type id.
		/// </summary>
		/// <value>The project type id.</value>
		[XmlAttribute]
		public Int32 ProjectTypeID { get; set; }

		/// <summary>
		/// Gets or sets the field id.
		/// </summary>
		/// <value>The field id.</value>
		[XmlAttribute]
		public Int64 FieldID { get; set; }

		/// <summary>
		/// Gets or sets if this field is enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
		[XmlAttribute]
		public bool FieldEnabled { get; set; }
		#endregion

		#region "Extract"
		/// <summary>
		///     Extract an instance of ProjectTypeTemplate from the data reader.
		/// </summary>
		/// <param name="reader">
		///     The data reader.
		/// </param>
		/// <returns>
		///     Instance of project type template.
		/// </returns>
		public static ProjectTypeTemplate Extract(IDataReader reader)
		{
			// A missing FieldEnabled column leaves the field disabled, even though true is passed
			// to ConvertNull. A template built from a reader with none of these columns is ID 0,
			// field 0, disabled.
			ProjectTypeTemplate info = new ProjectTypeTemplate();
			#region "ProjectTypeTemplate"
			if (Utility.HasColumn(reader, "ProjectTypeID"))
				info.ProjectTypeID = Utility.ConvertNull(reader["ProjectTypeID"], 0);

			if (Utility.HasColumn(reader, "FieldID"))
				info.FieldID = Utility.ConvertNull(reader["FieldID"], (long)0);

			if (Utility.HasColumn(reader, "FieldEnabled"))
				info.FieldEnabled = Utility.ConvertNull(reader["FieldEnabled"], true);
			#endregion

			return info;
		}

		/// <summary>
		/// Extracts the specified reader.
		/// </summary>
		/// <param name="reader">The reader.</param>
		/// <param name="availableColumns">The available columns.</param>
		/// <returns></returns>
		public static ProjectTypeTemplate Extract(IDataReader reader, HashSet<string> availableColumns)
		{
			// availableColumns must name only columns the reader actually has, since each listed
			// name goes straight to the indexer. A null set throws.
			ProjectTypeTemplate info = new ProjectTypeTemplate();
			#region "ProjectTypeTemplate"
			if (availableColumns.Contains("ProjectTypeID"))
				info.ProjectTypeID = Utility.ConvertNull(reader["ProjectTypeID"], 0);

			if (availableColumns.Contains("FieldID"))
				info.FieldID = Utility.ConvertNull(reader["FieldID"], (long)0);

			if (availableColumns.Contains("FieldEnabled"))
				info.FieldEnabled = Utility.ConvertNull(reader["FieldEnabled"], true);
			#endregion

			return info;
		}
		#endregion
	}
}
