/*
 * Models a user's saved report layout and the option values that belong to it. UserLayout.Extract
 * and UserLayoutOption.Extract each read one data row, log any failure and return null. The
 * layout's Options list is not filled by Extract, so options read separately have to be added to
 * it. The option constructors stamp a new option with the owning layout's UserID and LayoutID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
	[Serializable]
	public class UserLayout
	{
		/// <summary>
		/// Options starts empty so ToString and callers can use it without a null check.
		/// </summary>
		public UserLayout()
		{
			Options = new List<UserLayoutOption>();
		}

		[XmlAttribute]
		public Int64 UserID { get; set; }

		[XmlAttribute]
		public Int32 LayoutID { get; set; }

		[XmlAttribute]
		public string LayoutName { get; set; }

		[XmlAttribute]
		public bool IsAdmin { get; set; }

		[XmlArray]
		public List<UserLayoutOption> Options { get; set; }

		
		/// <summary>
		/// Each column is checked with HasColumn, so missing columns keep their defaults; DB nulls
		/// become 0, an empty string or false.
		/// </summary>
		public static UserLayout Extract(IDataReader reader)
		{
			var layout = new UserLayout();

			try
			{
				if (reader.HasColumn("UserID"))
				{
					layout.UserID = Utility.ConvertNull<Int64>(reader["UserID"], 0);
				}
				if (reader.HasColumn("LayoutID"))
				{
					layout.LayoutID = Utility.ConvertNull<Int32>(reader["LayoutID"], 0);
				}
				if (reader.HasColumn("LayoutName"))
				{
					layout.LayoutName = Utility.ConvertNull<String>(reader["LayoutName"], String.Empty);
				}

				if (reader.HasColumn("IsAdmin"))
				{
					layout.IsAdmin = Utility.ConvertNull<bool>(reader["IsAdmin"], false);
				}
			}
			catch (Exception ex)
			{
				ISpecLogger.Log("UserLayout Extract()", ex);
				return null;
			}

			return layout;
		}

		public override string ToString()
		{
			// For example, "UserID: 5|LayoutID: 2|Name: [Main]|Number Options: 3"; a null Options
			// prints nothing after the last colon.
			return $"UserID: {UserID}|LayoutID: {LayoutID}|Name: [{LayoutName}]|Number Options: {Options?.Count}";
		}
	}


	[Serializable]
	public class UserLayoutOption
	{
		public UserLayoutOption()
		{
		}

		/// <summary>
		/// layout must not be null; only its two key fields are taken.
		/// </summary>
		public UserLayoutOption(UserLayout layout)
		{
			UserID = layout.UserID;
			LayoutID = layout.LayoutID;
		}

		/// <summary>
		/// Runs the layout constructor first, then takes the option's ID and language; ReportID and
		/// OptionValue stay unset.
		/// </summary>
		public UserLayoutOption(UserLayout layout, ReportOption option)
			:this(layout)
		{
			ReportOptionID = option.ReportOptionID;
			ISpecLanguageID = option.ISpecLanguageID;
		}

		[XmlAttribute]
		public Int64 UserID { get; set; }

		[XmlAttribute]
		public Int32 LayoutID { get; set; }

		[XmlAttribute]
		public Int32 ReportID { get; set; }

		[XmlAttribute]
		public Int32 ISpecLanguageID { get; set; }

		[XmlAttribute]
		public Int32 ReportOptionID { get; set; }

		[XmlAttribute]
		public string OptionValue { get; set; }

		/// <summary>
		/// Follows the same null and failure rules as UserLayout.Extract.
		/// </summary>
		public static UserLayoutOption Extract(IDataReader reader)
		{
			var option = new UserLayoutOption();
			try
			{
				if (reader.HasColumn("UserID"))
				{
					option.UserID = Utility.ConvertNull<Int64>(reader["UserID"], 0);
				}
				if (reader.HasColumn("LayoutID"))
				{
					option.LayoutID = Utility.ConvertNull<Int32>(reader["LayoutID"], 0);
				}
				if (reader.HasColumn("ReportID"))
				{
					option.ReportID = Utility.ConvertNull<Int32>(reader["ReportID"], 0);
				}
				if (reader.HasColumn("ISpecLanguageID"))
				{
					option.ISpecLanguageID = Utility.ConvertNull<Int32>(reader["ISpecLanguageID"], 0);
				}
				if (reader.HasColumn("ReportOptionID"))
				{
					option.ReportOptionID = Utility.ConvertNull<Int32>(reader["ReportOptionID"], 0);
				}
				if (reader.HasColumn("OptionValue"))
				{
					option.OptionValue = Utility.ConvertNull<string>(reader["OptionValue"], string.Empty);
				}
			}
			catch (Exception ex)
			{
				ISpecLogger.Log("UserLayoutOption Extract()", ex);
				return null;
			}
			return option;
		}

		public override string ToString()
		{
			return $"ReportID: {ReportID}|LayoutID: {LayoutID}|ReportOptionID: {ReportOptionID}|OptionValue: [{OptionValue}]";
		}
	}
}
