/*
 * Builds a report row that pairs a project with a vertical item and a per-division numeric
 * breakdown. Extract reads the shared project fields through Project.Extract and copies them into
 * a new instance. It then adds, from the same reader row, the division values, the creator details
 * and the vertical IDs.
 */
using renrara.ISpec.ObjectLibrary.Verticals;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary.Reports
{
    [Serializable]
    public class SpecificationByIndustry : Project
    {
        /// <summary>
        /// Both constructors pass through here, so Divisions is never null and Extract can add to
        /// it directly.
        /// </summary>
        public SpecificationByIndustry()
        {
            Divisions = new ReportDivision<string, double>();
        }

        /// <summary>
        /// Clone new Project into Specification by Industry
        /// </summary>
        /// <param name="project"></param>
        public SpecificationByIndustry(Project project)
            : this()
        {
            Utility.CopyProperties(project, this);
        }

        [XmlElement]
        public VerticalItem VerticalItem { get; set; }

        public ReportDivision<string, double> Divisions { get; set; }

        /// <summary>
        /// Extract a Specification by Industry from a reader
        /// </summary>
        /// <param name="reader">Reader containing Specification by Industry</param>
        /// <param name="divisions">List of Divisions</param>
        /// <returns></returns>
        public static SpecificationByIndustry Extract(IDataReader reader, List<Division> divisions = null)
        {
            // The cast on null selects the Project.Extract overload that takes a
            // Dictionary<string, bool>.
            var proj = Project.Extract(reader, (Dictionary<string, bool>)null);
            var result = new SpecificationByIndustry(proj);
            if (divisions != null)
            {
                // Each DivisionID is also used as a column name. Only divisions whose column
                // exists on the row get an entry, so Divisions can hold fewer keys than the list
                // passed in.
                divisions.ForEach(div =>
                {
                    if (Utility.HasColumn(reader, div.DivisionID))
                        result.Divisions.Add(div.DivisionID, Utility.ConvertNull<double>(reader[div.DivisionID], 0));
                });
            }

            // Created is always replaced, so any creation data copied from Project.Extract is
            // discarded and rebuilt from CreateDate and CreatedByID.
            result.Created = new ChangeTracking();
            if (Utility.HasColumn(reader, "CreateDate"))
                result.Created.ChangeDate = Utility.ConvertNull<DateTime>(reader["CreateDate"], DateTime.MinValue);
            // The user is built only when CreatedByID exists; CreatedByName is optional and falls
            // back to string.Empty.
            if (Utility.HasColumn(reader, "CreatedByID"))
                result.Created.ResponsibleUser = new ISpecUser(Utility.ConvertNull<long>(reader["CreatedByID"], 0L), Utility.HasColumn(reader, "CreatedByName") ? Utility.ConvertNull<string>(reader["CreatedByName"], string.Empty) : string.Empty);
            
            // VerticalItem is created by whichever of VerticalID or VerticalItemID is present
            // first. If neither column exists, it stays null.
            if (Utility.HasColumn(reader, "VerticalID"))
            {
                if (result.VerticalItem == null)
                    result.VerticalItem = new VerticalItem();

                result.VerticalItem.VerticalID = Utility.ConvertNull<int>(reader["VerticalID"], 0);
            }

            if (Utility.HasColumn(reader, "VerticalItemID"))
            {
                if (result.VerticalItem == null)
                    result.VerticalItem = new VerticalItem();
                result.VerticalItem.VerticalItemID = Utility.ConvertNull<int>(reader["VerticalItemID"], 0);
            }

            return result;
        }
    }
}
