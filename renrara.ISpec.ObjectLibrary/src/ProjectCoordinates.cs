using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
	/// <summary>
	/// Defines the <see cref="ProjectCoordinates" />
	/// Project Coordinates Class
	/// </summary>
	[Serializable]
	public class ProjectCoordinates : IBaseProject
	{
		#region "Properties"

		#region "ProjectID"
		/// <summary>
		/// Gets or sets the ProjectID
		/// </summary>
		[XmlAttribute]
		public long ProjectID { get; set; }
		#endregion

		#region "Lattitude"
		/// <summary>
		/// Gets or sets the Lattitude
		/// </summary>
		[XmlAttribute]
		public double Lattitude { get; set; }
		#endregion

		#region "Longitude"
		/// <summary>
		/// Gets or sets the Longitude
		/// </summary>
		[XmlAttribute]
		public double Longitude { get; set; }
		#endregion

		#region "ZoomLevel"
		/// <summary>
		/// Gets or sets the ZoomLevel
		/// </summary>
		[XmlAttribute]
		public string ZoomLevel { get; set; }
		#endregion

		#region "MapURL"
		/// <summary>
		/// Gets or sets the MapURL
		/// </summary>
		[XmlAttribute]
		public string MapURL { get; set; }
		#endregion

		#endregion

		#region "Public Methods"

		#region "ToString"
		/// <summary>
		/// Returns the string to display
		/// </summary>
		/// <returns>The <see cref="string" /></returns>
		public override string ToString()
		{
			// Formats with the current culture, so ProjectID 7, Lattitude 12.5 and Longitude -3.25
			// give "7: [12.5],[-3.25]" where the decimal separator is a point, but "7:
			// [12,5],[-3,25]" where it is a comma.
			return string.Format("{0}: [{1}],[{2}]", ProjectID, Lattitude, Longitude);
		}
		#endregion

		#region "Extract"
		/// <summary>
		/// Extract the object from the dataset
		/// </summary>
		/// <param name="reader">The reader<see cref="IDataReader" /></param>
		/// <returns>The <see cref="ProjectCoordinates" /></returns>
		public static ProjectCoordinates Extract(IDataReader reader)
		{
			// A column the reader lacks leaves its property at the type default: 0 for ProjectID
			// and the coordinates, and null, not an empty string, for ZoomLevel and MapURL.
			ProjectCoordinates info = new ProjectCoordinates();

			#region "ProjectID"
			if (Utility.HasColumn(reader, "ProjectID"))
			{
				info.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
			}
			#endregion

			#region "Lattitude"
			if (Utility.HasColumn(reader, "Lattitude"))
			{
				info.Lattitude = Utility.ConvertNull(reader["Lattitude"], .0);
			}
			#endregion

			#region "Longitude"
			if (Utility.HasColumn(reader, "Longitude"))
			{
				info.Longitude = Utility.ConvertNull(reader["Longitude"], .0);
			}
			#endregion

			#region "ZoomLevel"
			if (Utility.HasColumn(reader, "ZoomLevel"))
			{
				info.ZoomLevel = Utility.ConvertNull(reader["ZoomLevel"], string.Empty);
			}
			#endregion

			#region "MapURL"
			if (Utility.HasColumn(reader, "MapURL"))
			{
				info.MapURL = Utility.ConvertNull(reader["MapURL"], string.Empty);
			}
			#endregion

			return info;
		}
		#endregion

		#region "Extract"
		/// <summary>
		/// Extract the object from the dataset
		/// </summary>
		/// <param name="reader">The reader<see cref="IDataReader" /></param>
		/// <param name="availableColumns">The availableColumns<see cref="HashSet{string}" /></param>
		/// <returns>The <see cref="ProjectCoordinates" /></returns>
		public static ProjectCoordinates Extract(IDataReader reader, HashSet<string> availableColumns)
		{
			// Presence is taken from availableColumns using the set's own comparer, so its case
			// rules decide which columns are read. A null set throws, and a name in the set that
			// the reader lacks fails at the indexer lookup.
			ProjectCoordinates info = new ProjectCoordinates();

			#region "ProjectID"
			if (availableColumns.Contains("ProjectID"))
			{
				info.ProjectID = Utility.ConvertNull(reader["ProjectID"], 0L);
			}
			#endregion

			#region "Lattitude"
			if (availableColumns.Contains("Lattitude"))
			{
				info.Lattitude = Utility.ConvertNull(reader["Lattitude"], .0);
			}
			#endregion

			#region "Longitude"
			if (availableColumns.Contains("Longitude"))
			{
				info.Longitude = Utility.ConvertNull(reader["Longitude"], .0);
			}
			#endregion

			#region "ZoomLevel"
			if (availableColumns.Contains("ZoomLevel"))
			{
				info.ZoomLevel = Utility.ConvertNull(reader["ZoomLevel"], string.Empty);
			}
			#endregion

			#region "MapURL"
			if (availableColumns.Contains("MapURL"))
			{
				info.MapURL = Utility.ConvertNull(reader["MapURL"], string.Empty);
			}
			#endregion
			return info;
		}
		#endregion

		#region "IsEmpty"
		/// <summary>
		/// Checks to see if the MapURL is null
		/// </summary>
		/// <returns>The <see cref="bool" /></returns>
		public bool IsEmpty()
		{
			// Only MapURL decides emptiness, so a row with coordinates but no map URL counts as
			// empty. A row at 0,0 that has a URL does not.
			return string.IsNullOrEmpty(this.MapURL);
		}
		#endregion
		#endregion


	}
}
