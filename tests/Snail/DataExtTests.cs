using System;
using System.Data;
using System.IO;
using Snail;
using Xunit;

namespace Program.Tests.Snail
{
    public class DataExtTests
    {
        public class Room
        {
            public string No { get; set; }
            public int Floor { get; set; }
            public decimal Price { get; set; }
        }

        private static DataTable Rooms()
        {
            var table = new DataTable("Rooms");
            table.Columns.Add("No", typeof(string));
            // Every column is a string, so ToObject has to convert "8" to int and "268.5" to
            // decimal.
            table.Columns.Add("Floor", typeof(string));
            table.Columns.Add("Price", typeof(string));
            table.Rows.Add("8301", "8", "268.5");
            // A comma and quotes in one value test CSV quoting on the round trip below.
            table.Rows.Add("9, \"东\"", "9", "300");
            return table;
        }

        [Fact]
        public void CellsObjectsTablesAndCsv()
        {
            DataTable table = Rooms();
            // The type is given by its full name, and the cell is converted to it.
            Assert.Equal(8, Universal.DataExt.GetCell(table.Rows[0], "Floor", "System.Int32"));

            Room room = Universal.DataExt.ToObject<Room>(table.Rows[0], ConvertMode.Column);
            Assert.Equal(8, room.Floor);
            Assert.Equal(268.5m, room.Price);
            Room[] rooms = Universal.DataExt.ToObjects<Room>(table);
            Assert.Equal("9, \"东\"", rooms[1].No);
            Assert.Equal(9, Universal.DataExt.ToObject<Room>(table, 1).Floor);

            // The first array becomes captions and the second column names. Only the first two
            // columns are renamed and retyped; Price is kept as it was.
            DataTable typed = Universal.DataExt.Copy(table, new[] { "房号", "楼层" }, new[] { "RoomNo", "FloorNo" }, new[] { typeof(string), typeof(int) });
            Assert.Equal(new[] { "RoomNo", "FloorNo", "Price" }, new[] { typed.Columns[0].ColumnName, typed.Columns[1].ColumnName, typed.Columns[2].ColumnName });
            Assert.Equal("楼层", typed.Columns[1].Caption);
            Assert.Equal(typeof(int), typed.Columns[1].DataType);
            Assert.Equal(9, typed.Rows[1]["FloorNo"]);

            // 读取器中的空值和类型
            var source = new DataTable();
            source.Columns.Add("No", typeof(string));
            source.Columns.Add("Floor", typeof(int));
            source.Rows.Add("8301", 8);
            source.Rows.Add("8302", DBNull.Value);
            DataTable read = Universal.DataExt.ToTable(source.CreateDataReader());
            Assert.Equal(8, read.Rows[0]["Floor"]);
            // Null cells come through the reader as DBNull.
            Assert.Equal(DBNull.Value, read.Rows[1]["Floor"]);

            string csv = Path.Combine(Path.GetTempPath(), "rooms-" + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                Universal.DataExt.WriteCSV(table, csv);
                // Read back into an untyped table, every value comes back as a string, e.g.
                // "268.5".
                DataTable back = Universal.DataExt.ReadCSV(new DataTable(), csv);
                Assert.Equal(2, back.Rows.Count);
                Assert.Equal("9, \"东\"", back.Rows[1]["No"]);
                Assert.Equal("268.5", back.Rows[0]["Price"]);
            }
            finally
            {
                File.Delete(csv);
            }
        }

        [Fact]
        public void MissingColumnsAndFilesAreReported()
        {
            DataTable table = Rooms();
            table.Columns.Add("Guest");
            // In Column mode a column with no matching property is an error naming it; Public mode
            // ignores it.
            Assert.Contains("Guest", Assert.ThrowsAny<Exception>(() => Universal.DataExt.ToObject<Room>(table.Rows[0], ConvertMode.Column)).Message);
            Assert.Equal(268.5m, Universal.DataExt.ToObject<Room>(table.Rows[0], ConvertMode.Public).Price);
            Assert.Contains("不存在", Assert.ThrowsAny<Exception>(() => Universal.DataExt.ReadCSV(new DataTable(), "/nonexistent/rooms.csv")).Message);
        }
    }
}
