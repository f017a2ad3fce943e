/*
 * Builds and maintains a project's list of parameter maps, which link export column names to Revit
 * parameters. InitializeMappings rebuilds the list from the Excel layout's column headers. If the
 * project has no layout, it first loads a default layout file from beside the assembly, then
 * assigns built-in Revit parameters to a fixed set of known column names through
 * EnsureMappingIntegrity. ExpandMappings runs that step only when the list is null.
 * ApplyServerMappings instead replaces the list with a fixed set of 42 maps. Create makes a new
 * project and can add an openings document read from the active Revit document.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using renrara.Revit.ObjectLite;
using renrara.Revit.ObjectLite.Excel;
using System;
using System.Collections.Generic;
using System.IO;

namespace renrara.Revit.ObjectLibrary
{
    /// <summary>
    /// Project Helper library for renrara projects
    /// </summary>
    public static class ProjectHelper
    {
        /// <summary>
        /// Makes the map's RevitParameterName match its RevitParameterID, then returns the map. A
        /// positive ID keeps the name already stored. A negative ID is cast to BuiltInParameter and
        /// takes Revit's label for it. An ID of zero counts as unset: the default built-in
        /// parameter is assigned and its label is used. For example, a "Width" map with ID 0 gets
        /// (long)BuiltInParameter.DOOR_WIDTH and that parameter's label as its name.
        /// </summary>
        private static ParameterMap EnsureMappingIntegrity(ParameterMap map, BuiltInParameter defaultParameter)
        {
            string actualParamName = string.Empty;
            if (map.RevitParameterID != 0)
            {
                // BuiltInParameter values are negative, so only negative IDs can be passed to
                // LabelUtils; positive IDs rely on the name already stored with the map.
                if (map.RevitParameterID > 0)
                    actualParamName = map.RevitParameterName;
                else
                    actualParamName = LabelUtils.GetLabelFor((BuiltInParameter)map.RevitParameterID);
            }
            else
            {
                map.RevitParameterID = (long)defaultParameter;
                actualParamName = (LabelUtils.GetLabelFor(defaultParameter));
            }

            // After the branches above, actualParamName is always set, so the stored name is
            // overwritten whenever it differs, including when it was empty.
            if (map.RevitParameterName != actualParamName)
                map.RevitParameterName = actualParamName;

            return map;
        }

        /// <summary>
        /// Creates a Project using a Revit UIDocument
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="autoLoad"></param>
        /// <returns>Project</returns>
        public static Project Create(UIDocument doc, bool autoLoad = false)
        {
            Project project = new Project();
            // Only with autoLoad is an openings document built from the Revit document and the new
            // project; the two boolean flags are passed as they stand.
            if (autoLoad)
            {
                project.Documents.Add(
                    new OpeningsDocument(doc, project, true, false));
            }

            return project;
        }

        /// <summary>
        /// Initialises a projects parameter mapping
        /// </summary>
        /// <param name="proj"></param>
        public static void InitializeMappings(Project proj)
        {
            // Clearing first means the list is rebuilt only from the layout, so earlier maps and
            // their Revit parameter choices are dropped. If no layout can be found, the method
            // returns with an empty list.
            proj.ParameterMapping.Clear();

            /*** LOAD THE DEFAULT LAYOUT IF NONE IS SET */
            if (proj.Layout == null)
            {
                // The default layout is renraraExcel.xml in the assembly's directory. If that file
                // is missing, Layout stays null and the next check returns early.
                string defaultLayoutFile = Path.Combine(RevitHelper.AssemblyDirectory, "renraraExcel.xml");
                if (File.Exists(defaultLayoutFile))
                    proj.Layout = Helper.GetExcelLayoutDocument(defaultLayoutFile);
            }

            /*** CHECK THAT LOCAL LAYOUT HAS BEEN LOADED */
            if (proj.Layout == null)
                return;

            // Adds one map per distinct column header, built with the header and an empty string.
            // FindIndex skips a header that is already in the list, so a header repeated in the
            // layout yields a single map.
            foreach (renraraContent col in proj.Layout.Contents)
            {
                int found = proj.ParameterMapping.FindIndex(match => match.ExportParameterName == col.ColumnHeader);
                if (found == -1)
                    proj.ParameterMapping.Add(new ParameterMap(col.ColumnHeader, ""));
            }

            // Known column names get a default built-in parameter through EnsureMappingIntegrity.
            // Matching is exact and case-sensitive, so "FireRating" is matched here but "Fire
            // Rating" is not. Headers not listed keep their map exactly as it was created above.
            for (int i = 0; i < proj.ParameterMapping.Count; i++)
            {
                if (proj.ParameterMapping[i].ExportParameterName == "Door Number")
                    proj.ParameterMapping[i] = EnsureMappingIntegrity(proj.ParameterMapping[i], BuiltInParameter.DOOR_NUMBER);
                else if (proj.ParameterMapping[i].ExportParameterName == "Door Type")
                    proj.ParameterMapping[i] = EnsureMappingIntegrity(proj.ParameterMapping[i], BuiltInParameter.ALL_MODEL_TYPE_NAME);
                else if (proj.ParameterMapping[i].ExportParameterName == "Width")
                    proj.ParameterMapping[i] = EnsureMappingIntegrity(proj.ParameterMapping[i], BuiltInParameter.DOOR_WIDTH);
                else if (proj.ParameterMapping[i].ExportParameterName == "Height")
                    proj.ParameterMapping[i] = EnsureMappingIntegrity(proj.ParameterMapping[i], BuiltInParameter.DOOR_HEIGHT);
                else if (proj.ParameterMapping[i].ExportParameterName == "Thickness")
                    proj.ParameterMapping[i] = EnsureMappingIntegrity(proj.ParameterMapping[i], BuiltInParameter.FAMILY_THICKNESS_PARAM);
                else if (proj.ParameterMapping[i].ExportParameterName == "FireRating")
                    proj.ParameterMapping[i] = EnsureMappingIntegrity(proj.ParameterMapping[i], BuiltInParameter.DOOR_FIRE_RATING);
                else if (proj.ParameterMapping[i].ExportParameterName == "Comment")
                    proj.ParameterMapping[i] = EnsureMappingIntegrity(proj.ParameterMapping[i], BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);

            }
        }

        /// <summary>
        /// Ensures that a projects parameter mappings have been initialised
        /// </summary>
        /// <param name="proj"></param>
        public static void ExpandMappings(Project proj)
        {
            // Only a null list triggers initialisation. An existing list, even an empty one, is
            // left alone, so repeated calls change nothing once the list exists.
            if (proj.ParameterMapping == null)
            {
                proj.ParameterMapping = new List<ParameterMap>();
                InitializeMappings(proj);
            }
        }

        /// <summary>
        /// Replaces a projects parameter mappings with the default export mappings
        /// </summary>
        /// <param name="proj"></param>
        public static void ApplyServerMappings(Project proj)
        {
            // A null list is replaced with a new one. Otherwise the existing list object is
            // cleared and refilled, so any other reference to it sees the new contents.
            if (proj.ParameterMapping == null)
                proj.ParameterMapping = new List<ParameterMap>();
            proj.ParameterMapping.Clear();
            // The first two maps use the constructor, and Ironmongery takes its Revit name from
            // the project's IronmongeryParameterName. The remaining maps are numbered 1 to 40 by
            // ExportParameterID, and only some of them carry a built-in RevitParameterID. Unlike
            // InitializeMappings, no labels are looked up here; BIMComment alone is given a Revit
            // name, "Comments".
            proj.ParameterMapping.AddRange(new List<ParameterMap>
            {
                new ParameterMap("Door Number", "Mark", (long)BuiltInParameter.DOOR_NUMBER),
                new ParameterMap("Ironmongery", proj.IronmongeryParameterName),
                new ParameterMap{ExportParameterID = 1, ExportParameterName = "Area", ExportParameterLabel = "Area" },
                new ParameterMap{ExportParameterID = 2, ExportParameterName = "Location", ExportParameterLabel = "Location"},
                new ParameterMap{ExportParameterID = 3, ExportParameterName = "Door Type", ExportParameterLabel = "Door Type", RevitParameterID = (long)BuiltInParameter.ALL_MODEL_TYPE_NAME},
                new ParameterMap{ExportParameterID = 4, ExportParameterName = "Handing", ExportParameterLabel = "Handing"},
                new ParameterMap{ExportParameterID = 5, ExportParameterName = "GGMK", ExportParameterLabel = "GGMK"},
                new ParameterMap{ExportParameterID = 6, ExportParameterName = "GMK", ExportParameterLabel = "GMK"},
                new ParameterMap{ExportParameterID = 7, ExportParameterName = "MK", ExportParameterLabel = "MK"},
                new ParameterMap{ExportParameterID = 8, ExportParameterName = "KA", ExportParameterLabel = "KA"},
                new ParameterMap{ExportParameterID = 9, ExportParameterName = "Door Level", ExportParameterLabel = "Door Level"},
                new ParameterMap{ExportParameterID = 10, ExportParameterName = "FromRoomName", ExportParameterLabel = "From: Room Name"},
                new ParameterMap{ExportParameterID = 11, ExportParameterName = "FromRoomNo", ExportParameterLabel = "From: Room No"},
                new ParameterMap{ExportParameterID = 12, ExportParameterName = "ToRoomName", ExportParameterLabel = "To: Room Name"},
                new ParameterMap{ExportParameterID = 13, ExportParameterName = "ToRoomNo", ExportParameterLabel = "To: Room No"},
                new ParameterMap{ExportParameterID = 14, ExportParameterName = "Width", ExportParameterLabel = "Width", RevitParameterID = (long)BuiltInParameter.DOOR_WIDTH},
                new ParameterMap{ExportParameterID = 15, ExportParameterName = "Height", ExportParameterLabel = "Height", RevitParameterID = (long)BuiltInParameter.DOOR_HEIGHT},
                new ParameterMap{ExportParameterID = 16, ExportParameterName = "Thickness", ExportParameterLabel = "Thickness", RevitParameterID = (long)BuiltInParameter.FAMILY_THICKNESS_PARAM},
                new ParameterMap{ExportParameterID = 17, ExportParameterName = "No of Leafs", ExportParameterLabel = "No of Leafs"},
                new ParameterMap{ExportParameterID = 18, ExportParameterName = "Door Tag", ExportParameterLabel = "Door Tag"},
                new ParameterMap{ExportParameterID = 19, ExportParameterName = "Door Material", ExportParameterLabel = "Door Material"},
                new ParameterMap{ExportParameterID = 20, ExportParameterName = "Frame Material", ExportParameterLabel = "Frame Material", RevitParameterID = (long)BuiltInParameter.DOOR_FRAME_MATERIAL},
                new ParameterMap{ExportParameterID = 21, ExportParameterName = "Fire Rating", ExportParameterLabel = "Fire Rating", RevitParameterID = (long)BuiltInParameter.DOOR_FIRE_RATING},
                new ParameterMap{ExportParameterID = 22, ExportParameterName = "Acoustic Rating", ExportParameterLabel = "Acoustic Rating"},
                new ParameterMap{ExportParameterID = 23, ExportParameterName = "Security Control", ExportParameterLabel = "Security Control"},
                new ParameterMap{ExportParameterID = 24, ExportParameterName = "Threshold Type", ExportParameterLabel = "Threshold Type"},
                new ParameterMap{ExportParameterID = 25, ExportParameterName = "HW Set No", ExportParameterLabel = "HW Set No"},
                new ParameterMap{ExportParameterID = 26, ExportParameterName = "Keying", ExportParameterLabel = "Keying"},
                new ParameterMap{ExportParameterID = 27, ExportParameterName = "Remarks", ExportParameterLabel = "Remarks"},
                new ParameterMap{ExportParameterID = 28, ExportParameterName = "Custom Field 1", ExportParameterLabel = "Custom Field 1" },
                new ParameterMap{ExportParameterID = 29, ExportParameterName = "Custom Field 2", ExportParameterLabel = "Custom Field 2"},
                new ParameterMap{ExportParameterID = 30, ExportParameterName = "Custom Field 3", ExportParameterLabel = "Custom Field 3"},
                new ParameterMap{ExportParameterID = 31, ExportParameterName = "BIMFlag", ExportParameterLabel = "BIMFlag"},
                new ParameterMap{ExportParameterID = 32, ExportParameterName = "BIMComment", ExportParameterLabel = "BIMComment", RevitParameterName = "Comments", RevitParameterID = (long)BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS},
                new ParameterMap{ExportParameterID = 33, ExportParameterName = "BIM", ExportParameterLabel = "BIM"},
                new ParameterMap{ExportParameterID = 34, ExportParameterName = "BIMStatus", ExportParameterLabel = "BIM Status"},
                new ParameterMap{ExportParameterID = 35, ExportParameterName = "Quantity", ExportParameterLabel = "Qty"},
                new ParameterMap{ExportParameterID = 36, ExportParameterName = "CustomField4", ExportParameterLabel = "Custom Field 4"},
                new ParameterMap{ExportParameterID = 37, ExportParameterName = "CustomField5", ExportParameterLabel = "Custom Field 5"},
                new ParameterMap{ExportParameterID = 38, ExportParameterName = "CustomField6", ExportParameterLabel = "Custom Field 6"},
                new ParameterMap{ExportParameterID = 39, ExportParameterName = "Engraving", ExportParameterLabel = "Engraving"},
                new ParameterMap{ExportParameterID = 40, ExportParameterName = "CommonLock", ExportParameterLabel = "Common Lock"},
            });
        }
    }
}
