using System.Collections.Generic;
using System.Data;
using System;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
	/// <summary>
	///     Document that support a project.
	/// </summary>
	[Serializable]
	public sealed class ProjectSupportDocument : IBaseProject
	{
		#region "Properties"

		/// <summary>
		/// Gets or sets the project id of the project.
		/// </summary>
		/// <value>The project id.</value>
		[XmlAttribute]
		public long ProjectID { get; set; }

		/// <summary>
		/// Gets or sets the document id.
		/// </summary>
		/// <value>The document id.</value>
		[XmlAttribute]
		public int DocumentID { get; set; }

		/// <summary>
		/// Gets or sets the name of the document.
		/// </summary>
		/// <value>The name of the document.</value>
		[XmlAttribute]
		public string DocumentName { get; set; }

		/// <summary>
		/// Gets or sets the subject of the document.
		/// </summary>
		/// <value>The subject of the document.</value>
		[XmlAttribute]
		public string DocumentSubject { get; set; }

		/// <summary>
		/// Gets or sets the description of the document.
		/// </summary>
		/// <value>The description.</value>
		[XmlAttribute]
		public string DocumentDescription { get; set; }

		/// <summary>
		/// Gets or sets if the document is active.
		/// </summary>
		/// <value><c>true</c> if this Document is active; otherwise, <c>false</c>.</value>
		[XmlAttribute]
		public bool IsActive { get; set; }

		/// <summary>
		/// Gets or sets the create date.
		/// </summary>
		/// <value>The create date.</value>
		[XmlAttribute]
		public DateTime CreateDate { get; set; }
		#endregion

		#region "Public Methods"

		#region "Extract"
		/// <summary>
		///     Extract an instance of ProjectSupportDocument from the data reader.
		/// </summary>
		/// <param name="reader">
		///     The data reader.
		/// </param>
		/// <returns>
		///     Instance of ProjectSupportDocument.
		/// </returns>
		public static ProjectSupportDocument Extract(IDataReader reader)
		{
			// Any exception while building the object, from a column lookup or a conversion, makes
			// this return null rather than a partly filled object. Callers must check for null.
			try
			{

				// Absent columns leave IsActive false even though true is passed for it,
				// CreateDate at DateTime.MinValue, the IDs at 0 and the three strings null.
				ProjectSupportDocument info = new ProjectSupportDocument();

				#region "Project Document"
				if (Utility.HasColumn(reader, "ProjectID"))
					info.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);

				if (Utility.HasColumn(reader, "DocumentID"))
					info.DocumentID = Utility.ConvertNull(reader["DocumentID"], 0);

				if (Utility.HasColumn(reader, "DocumentName"))
					info.DocumentName = Utility.ConvertNull(reader["DocumentName"], string.Empty);

				if (Utility.HasColumn(reader, "DocumentSubject"))
					info.DocumentSubject = Utility.ConvertNull(reader["DocumentSubject"], string.Empty);

				if (Utility.HasColumn(reader, "DocumentDescription"))
					info.DocumentDescription = Utility.ConvertNull(reader["DocumentDescription"], string.Empty);

				if (Utility.HasColumn(reader, "CreateDate"))
					info.CreateDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);

				if (Utility.HasColumn(reader, "IsActive"))
					info.IsActive = Utility.ConvertNull(reader["IsActive"], true);
				#endregion

				return info;
			}
			catch
			{
				return null;
			}
		}
		#endregion

		#region "Extract"
		/// <summary>
		///     Extract an instance of ProjectSupportDocument from the data reader.
		/// </summary>
		/// <param name="reader">
		///     The data reader.
		/// </param>
		/// <param name="availableColumns">
		///     The available columns.
		/// </param>
		/// <returns>
		///     Instance of ProjectSupportDocument.
		/// </returns>
		public static ProjectSupportDocument Extract(IDataReader reader, HashSet<string> availableColumns)
		{
			// The same null-on-failure rule applies here. A null availableColumns, or a listed
			// name the reader lacks, ends as a null return rather than an exception reaching the
			// caller.
			try
			{

				// Unlike the reader-checking overload, presence comes only from availableColumns
				// and is matched with the set's comparer.
				ProjectSupportDocument info = new ProjectSupportDocument();

				#region "Project Document"
				if (availableColumns.Contains("ProjectID"))
					info.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);

				if (availableColumns.Contains("DocumentID"))
					info.DocumentID = Utility.ConvertNull(reader["DocumentID"], 0);

				if (availableColumns.Contains("DocumentName"))
					info.DocumentName = Utility.ConvertNull(reader["DocumentName"], string.Empty);

				if (availableColumns.Contains("DocumentSubject"))
					info.DocumentSubject = Utility.ConvertNull(reader["DocumentSubject"], string.Empty);

				if (availableColumns.Contains("DocumentDescription"))
					info.DocumentDescription = Utility.ConvertNull(reader["DocumentDescription"], string.Empty);

				if (availableColumns.Contains("CreateDate"))
					info.CreateDate = Utility.ConvertNull(reader["CreateDate"], DateTime.MinValue);

				if (availableColumns.Contains("IsActive"))
					info.IsActive = Utility.ConvertNull(reader["IsActive"], true);
				#endregion

				return info;
			}
			catch
			{
				return null;
			}
		}
		#endregion

		#endregion
	}
}
