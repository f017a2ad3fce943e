/*
 * Extends Door with an inspection's outcome: a chosen option, a comment, images and ironmongery
 * item inspections. Door data is usually read first, by Door.ExtractFromRow or Door.Extract,
 * copied in through AddDoor, and then overlaid with the inspection columns; one Extract overload
 * reads the door columns itself instead. The richest Extract overload also attaches, from a
 * preloaded image list, the images whose door, project and version match the row. It logs failures
 * and contains them rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable]
    public class DoorInspection : Door
    {
        /// <summary>
        /// Option and Images start non-null so callers can use them without checks.
        /// IronmongeryItems is not created here and stays null until set.
        /// </summary>
        public DoorInspection() : base()
        {
            Option = new InspectionOption();
            Images = new List<DoorInspectionImage>();
        }

        /// <summary>
        /// Copies the listed Door properties onto this inspection; a null door leaves the object
        /// unchanged. Synced is not among the copied properties, so each caller sets it separately.
        /// Fields is assigned as it is, not rebuilt. An exception is logged and swallowed, and any
        /// properties copied before it stay in place.
        /// </summary>
        public void AddDoor(Door door)
        {
            try
            {
                if (door == null)
                {
                    return;
                }
                
                this.VersionID = door.VersionID;
                this.ProjectID = door.ProjectID;
                this.BasedOnID = door.BasedOnID;
                this.CreateDate = door.CreateDate;
                this.CreatedOffline = door.CreatedOffline;
                this.DoorID = door.DoorID;
                this.DoorNumber = door.DoorNumber;
                this.Fields = door.Fields;
                this.GUID = door.GUID;
                this.HighlightColour = door.HighlightColour;
                this.HWSet = door.HWSet;
                this.IMTypeID = door.IMTypeID;
                this.IsNew = door.IsNew;
                this.ModifiedDate = door.ModifiedDate;
                this.Notes = door.Notes;
                this.RevitElementID = door.RevitElementID;
                this.RevitGUID = door.RevitGUID;
                this.Selected = door.Selected;
                this.Sort = door.Sort;
            }
            catch(Exception ex)
            {

                ISpecLogger.Log("AddDoor", ex);
            }
        }

        [XmlAttribute]
        public int OptionID { get; set; }

        [XmlElement]
        public InspectionOption Option { get; set; }

        [XmlAttribute]
        public string Comment { get; set; }

        [XmlArray("Images")]
        [XmlArrayItem("Image")]
        public List<DoorInspectionImage> Images { get; set; }

        [XmlArray("IronmongeryItems")]
        [XmlArrayItem("IronmongeryInspection")]
        public List<IronmongeryItemInspection> IronmongeryItems { get; set; }

        /// <summary>
        /// Builds the door part with Door.ExtractFromRow, then lays OptionID and Comment over it
        /// when the row's table has those columns. Option stays the empty one from the constructor,
        /// and Synced is not set here.
        /// </summary>
        public static DoorInspection ExtractFromRow(DataRow row)
        {

            DoorInspection result = new DoorInspection();
            result.AddDoor(Door.ExtractFromRow(row));

            if (row.Table.Columns.Contains("OptionID"))
            {
                result.OptionID = Utility.ConvertNull(row["OptionID"], 0);
            }

            if (row.Table.Columns.Contains("Comment"))
            {
                result.Comment = Utility.ConvertNull(row["Comment"], string.Empty);
            }

            return result;
        }

        /// <summary>
        /// Maps door and inspection columns straight from the reader without calling Door.Extract,
        /// so a door column read there is read here only if it is listed here as well. Sort comes
        /// from the SortOrder column, the dates fall back to today and Synced falls back to false.
        /// Option and Images keep their constructor defaults, and no exception is caught.
        /// </summary>
        public static DoorInspection Extract(IDataReader reader, HashSet<string> availableColumns)
        {

            DoorInspection result = new DoorInspection();

            if (availableColumns.Contains("DoorID"))
            {
                result.DoorID = Utility.ConvertNull(reader["DoorID"], (long)0);
            }

            if (availableColumns.Contains("ProjectID"))
            {
                result.ProjectID = Utility.ConvertNull(reader["ProjectID"], (long)0);
            }

            if (availableColumns.Contains("VersionID"))
            {
                result.VersionID = Utility.ConvertNull(reader["VersionID"], (long)0);
            }

            if (availableColumns.Contains("OptionID"))
            {
                result.OptionID = Utility.ConvertNull(reader["OptionID"], 0);
            }

            if (availableColumns.Contains("Comment"))
            {
                result.Comment = Utility.ConvertNull(reader["Comment"], string.Empty);
            }

            if (availableColumns.Contains("DoorNumber"))
            {
                result.DoorNumber = Utility.ConvertNull(reader["DoorNumber"], string.Empty);
            }

            if (availableColumns.Contains("IMTypeID"))
            {
                result.IMTypeID = Utility.ConvertNull(reader["IMTypeID"], (long)0);
            }

            if (availableColumns.Contains("SortOrder"))
            {
                result.Sort = Utility.ConvertNull(reader["SortOrder"], (double)0);
            }

            if (availableColumns.Contains("BasedOnID"))
            {
                result.BasedOnID = Utility.ConvertNull(reader["BasedOnID"], (long)0);
            }

            if (availableColumns.Contains("RevitElementID"))
            {
                result.RevitElementID = Utility.ConvertNull(reader["RevitElementID"], (long)0);
            }

            if (availableColumns.Contains("RevitGUID"))
            {
                result.RevitGUID = Utility.ConvertNull(reader["RevitGUID"], string.Empty);
            }

            if (availableColumns.Contains("HWSet"))
            {
                result.HWSet = Utility.ConvertNull(reader["HWSet"], string.Empty);
            }

            if (availableColumns.Contains("HighlightColour"))
            {
                result.HighlightColour = Utility.ConvertNull(reader["HighlightColour"], string.Empty);
            }

            if (availableColumns.Contains("CreateDate"))
            {
                result.CreateDate = Utility.ConvertNull(reader["CreateDate"], DateTime.Today);
            }

            if (availableColumns.Contains("ModifiedDate"))
            {
                result.ModifiedDate = Utility.ConvertNull(reader["ModifiedDate"], DateTime.Today);
            }

            if (availableColumns.Contains("Synced"))
            {
                result.Synced = Utility.ConvertNull(reader["Synced"], false);
            }

            if (availableColumns.Contains("GUID"))
            {
                result.GUID = Utility.ConvertNull(reader["GUID"], string.Empty);
            }

            if (availableColumns.Contains("CreatedOffline"))
            {
                result.CreatedOffline = Utility.ConvertNull(reader["CreatedOffline"], false);
            }

            return result;
        }

        /// <summary>
        /// A call that passes only reader and availableColumns binds to the overload above, because
        /// C# prefers a candidate that needs no default argument. This overload runs only when an
        /// images argument is given, even null. The door part comes from Door.Extract through
        /// AddDoor, and the inspection columns are then laid over it.
        /// </summary>
        public static DoorInspection Extract(IDataReader reader, HashSet<string> availableColumns, List<DoorInspectionImage> images = null)
        {

            try
            {
                Door door = Door.Extract(reader, availableColumns);
                DoorInspection result = new DoorInspection();
                result.AddDoor(door);

                if (availableColumns.Contains("OptionID"))
                {
                    result.OptionID = Utility.ConvertNull(reader["OptionID"], 0);
                }

                // A new Option is created only when OptionDescription is present. Its OptionID is
                // read from the same OptionID column as the inspection's own, so the two hold the
                // same value.
                if (availableColumns.Contains("OptionDescription"))
                {
                    result.Option = new InspectionOption();
                    result.Option.OptionDescription = Utility.ConvertNull(reader["OptionDescription"], string.Empty);

                    if (availableColumns.Contains("OptionID"))
                    {
                        result.Option.OptionID = Utility.ConvertNull(reader["OptionID"], 0);
                    }
                }

                if (availableColumns.Contains("Comment"))
                {
                    result.Comment = Utility.ConvertNull(reader["Comment"], string.Empty);
                }

                // Attaching images has its own catch, so a failure there is logged and the door is
                // still returned with whatever was read.
                try
                {
                    if (images != null)
                    {
                        // Keeps only images whose DoorID, ProjectID and VersionID all equal the
                        // door's. For door 7 in project 2, version 1, an image for door 7 in
                        // version 3 is skipped. When images is null, Images stays the empty list
                        // created by the constructor.
                        List<DoorInspectionImage> doorImages = images.FindAll(
                            delegate (DoorInspectionImage match)
                            {
                                return ((match.DoorID == door.DoorID) && (match.ProjectID == door.ProjectID) && (match.VersionID == door.VersionID));
                            });

                        if (doorImages != null)
                        {
                            result.Images = new List<DoorInspectionImage>();

                            doorImages.ForEach(image =>
                            {
                                result.Images.Add(new DoorInspectionImage()
                                {
                                    ProjectID = image.ProjectID,
                                    VersionID = image.VersionID,
                                    DoorID = image.DoorID,
                                    ImageID = image.ImageID,
                                    ByteCode = image.ByteCode,
                                    ImageLocation = image.ImageLocation
                                });
                            });
                        }

                        result.Images = doorImages;
                    }
                }
                catch(Exception ex)
                {

                    ISpecLogger.Log("ExtractDoorInspection-Images", ex);
                }

                // Synced is set here because AddDoor does not copy it from the extracted door.
                result.Synced = true;
                return result;
            }
            catch(Exception ex)
            {

                // If any step fails, a new, unfilled inspection is returned instead of null, so
                // callers always receive an object.
                ISpecLogger.Log("ExtractDoorInspection", ex);
                return new DoorInspection();
            }
        }
        /// <summary>
        /// Example: project 2, version 1, door 7 numbered D01, sort 3, option 4 and comment Loose
        /// give "ProjectID: [2]; VersionID: [1]; ID: [7]; No.: [D01]; Sort: [3]; OptionID: [4];
        /// Comment: [Loose]".
        /// </summary>
        public override string ToString()
        {
            return string.Format("ProjectID: [{0}]; VersionID: [{1}]; ID: [{2}]; No.: [{3}]; Sort: [{4}]; OptionID: [{5}]; Comment: [{6}]",
                                 this.ProjectID, this.VersionID, this.DoorID, this.DoorNumber, this.Sort, this.OptionID, this.Comment);
        }
    }
}
