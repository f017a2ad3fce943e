using System.Data;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
	/// <summary>
	///     Project types are a group of fields which are used in the project.
	/// </summary>
	[Serializable]
	public sealed class ProjectType : ICloneable
	{
		/// <summary>
 		/// Initializes a new instance of the <see cref="ProjectType"/> class.
 		/// </summary>
 		public ProjectType()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectType"/> class.
		/// </summary>
		/// <param name="type">The type.</param>
		public ProjectType(ProjectType type)
		{
			this.ProjectTypeID = type.ProjectTypeID;
			this.ProjectTypeName = type.ProjectTypeName;
			this.ProjectTypeDescription = type.ProjectTypeDescription;
		}

		/// <summary>
		/// Clones this instance.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			ProjectType newItem = (ProjectType)this.MemberwiseClone();

			if (this.Template == null)
			{
				return newItem;
			}
			else
			{
				newItem.Template = new List<ProjectTypeTemplate>();
				foreach (ProjectTypeTemplate type in this.Template)
				{
					newItem.Template.Add((ProjectTypeTemplate)type.Clone());
				}
			}
			return newItem;
		}

		#region Properties
		/// <summary>
		/// Gets or sets the project type id.
		/// </summary>
		/// <value>The project type id.</value>
		[XmlAttribute]
		public Int32 ProjectTypeID { get; set; }

		/// <summary>
		/// Gets or sets the name of the project type.
		/// </summary>
		/// <value>The name of the project type.</value>
		[XmlAttribute]
		public string ProjectTypeName { get; set; }

		/// <summary>
		/// Gets or sets the description of the project.
		/// </summary>
		/// <value>The description.</value>
		[XmlAttribute]
		public string ProjectTypeDescription { get; set; }

		/// <summary>
		/// Gets or sets the template.
		/// </summary>
		/// <value>The template.</value>
		[XmlArray("TypeTemplate"),
		XmlArrayItem("FieldTemplate")]
		public List<ProjectTypeTemplate> Template { get; set; }
		#endregion

		#region "Extract"
		/// <summary>
		///     Extract an instance of ProjectType from the data reader.
		/// </summary>
		/// <param name="reader">
		///     The data reader.
		/// </param>
		/// <returns>
		///     Instance of project type.
		/// </returns>
		public static ProjectType Extract(IDataReader reader)
		{
			ProjectType info = new ProjectType();

			#region "Project Type"
			if (Utility.HasColumn(reader, "ProjectTypeID"))
				info.ProjectTypeID = Utility.ConvertNull(reader["ProjectTypeID"], 0);

			if (Utility.HasColumn(reader, "ProjectTypeName"))
				info.ProjectTypeName = Utility.ConvertNull(reader["ProjectTypeName"], string.Empty);

			if (Utility.HasColumn(reader, "ProjectTypeDescription"))
				info.ProjectTypeDescription = Utility.ConvertNull(reader["ProjectTypeDescription"], string.Empty);
			#endregion

			return info;
		}

		/// <summary>
		/// Extracts the specified reader.
		/// </summary>
		/// <param name="reader">The reader.</param>
		/// <param name="availableColumns">The available columns.</param>
		/// <returns></returns>
		public static ProjectType Extract(IDataReader reader, HashSet<string> availableColumns)
		{
			ProjectType info = new ProjectType();

			#region "Project Type"
			if (availableColumns.Contains("ProjectTypeID"))
				info.ProjectTypeID = Utility.ConvertNull(reader["ProjectTypeID"], 0);

			if (availableColumns.Contains("ProjectTypeName"))
				info.ProjectTypeName = Utility.ConvertNull(reader["ProjectTypeName"], string.Empty);

			if (availableColumns.Contains("ProjectTypeDescription"))
				info.ProjectTypeDescription = Utility.ConvertNull(reader["ProjectTypeDescription"], string.Empty);
			#endregion

			return info;
		}
		#endregion
	}
}
