using System;
using System.Data;
using System.IO;
using System.Xml.Serialization;

namespace renrara.Libraries.Tests
{
    /// <summary>Builds one-row data readers and round-trips objects through XmlSerializer, as the libraries' callers do.</summary>
    static class TestData
    {
        public static IDataReader Reader(params (string Name, object Value)[] columns)
        {
            var table = new DataTable();
            foreach (var c in columns)
                table.Columns.Add(c.Name, c.Value == DBNull.Value ? typeof(string) : c.Value.GetType());
            var row = table.NewRow();
            foreach (var c in columns)
                row[c.Name] = c.Value;
            table.Rows.Add(row);
            var reader = table.CreateDataReader();
            reader.Read();
            return reader;
        }

        public static T RoundTrip<T>(T value)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                using (var reader = new StringReader(writer.ToString()))
                    return (T)serializer.Deserialize(reader);
            }
        }
    }
}
