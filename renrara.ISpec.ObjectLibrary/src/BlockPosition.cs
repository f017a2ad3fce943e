/*
 * Describes a block by id, name and description, together with a position string, filled from a
 * data reader row by Extract.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace renrara.ISpec.ObjectLibrary
{
    [Serializable()]
    public class BlockPosition
    {
        [XmlAttribute()]
        public int BlockID { get; set; }

        [XmlAttribute()]
        public string BlockName { get; set; }

        [XmlAttribute()]
        public string BlockDescription { get; set; }

        [XmlAttribute()]
        public string Position { get; set; }

        /// <summary>
        /// Unlike the extractors that return null, this logs a failure and still returns the partly
        /// filled object, so the result is never null.
        /// </summary>
        public static BlockPosition Extract(IDataReader reader, HashSet<string> availableColumns)
        {
            BlockPosition o = new BlockPosition();

            try
            {
                if (availableColumns.Contains("BlockID"))
                    o.BlockID = Utility.ConvertNull<int>(reader["BlockID"], 0);

                if (availableColumns.Contains("BlockName"))
                    o.BlockName = Utility.ConvertNull<string>(reader["BlockName"], string.Empty);

                if (availableColumns.Contains("BlockDescription"))
                    o.BlockDescription = Utility.ConvertNull<string>(reader["BlockDescription"], string.Empty);

                // Both a BlockPosition column and a Position column feed Position. When both are
                // present, the Position column is read later and overwrites the first.
                if (availableColumns.Contains("BlockPosition"))
                    o.Position = Utility.ConvertNull<string>(reader["BlockPosition"], string.Empty);

                if (availableColumns.Contains("Position"))
                    o.Position = Utility.ConvertNull<string>(reader["Position"], string.Empty);
            }
            catch (Exception ex)
            {
                ISpecLogger.Log("BlockPosition.Extract", ex);
            }

            return o;
        }
    }
}
