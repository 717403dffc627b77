using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Snail;
using Xunit;

namespace Program.Tests.Snail.Controls
{
    [Collection("SnailControls")]
    public class DataEditGridTests
    {
        private class RoomTypeConverter : ComboboxConverter
        {
            public RoomTypeConverter()
            {
                // These are the only allowed values: the test expects the standard values to be
                // exclusive.
                this.ListCollection.AddRange(new[] { "标准间", "大床房", "套房" });
            }
        }

        public class Guest
        {
            [TypeConverter(typeof(RoomTypeConverter))]
            public string RoomType { get; set; }

            public CheckBoxCollection Options { get; } = new CheckBoxCollection();
        }

        private static DataTable Rooms()
        {
            var table = new DataTable("Rooms");
            table.Columns.Add("No", typeof(string));
            table.Columns.Add("Price", typeof(decimal));
            table.Rows.Add("101", 288m);
            table.Rows.Add("102", 388m);
            table.Rows.Add("201", 588m);
            return table;
        }

        [Fact]
        public void RowsBecomeObjectsThatThePropertyGridEdits()
        {
            using (var form = new Form())
            {
                var grid = new DataEditGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                var converted = new List<string>();
                // Records the counters, the row's number and the type of the object built for the
                // row.
                grid.ConvertDataRow += (s, e) => converted.Add(e.Index + "/" + e.RowIndex + " " + e.Row["No"] + " " + e.Obj.GetType().Name);
                DataTable table = Rooms();
                grid.DataSource = table;
                form.Show();
                Application.DoEvents();
                // One conversion per row. Each object's type name is "TEMP" plus the table name.
                Assert.Equal(new[] { "0/0 101 TEMPRooms", "1/1 102 TEMPRooms", "2/2 201 TEMPRooms" }, converted);

                grid.DataGrid.ClearSelection();
                grid.DataGrid.Rows[1].Selected = true;
                object row = grid.EditGrid.SelectedObject;
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(row);
                Assert.Equal("102", properties["No"].GetValue(row));
                Assert.Equal(388m, properties["Price"].GetValue(row));
                // Each property's category is the table name.
                Assert.Equal("Rooms", properties["Price"].Category);
                properties["Price"].SetValue(row, 399m);
                // Objects are keyed "table.rowIndex". Editing through the descriptor changes the
                // stored object itself.
                Assert.Equal(399m, properties["Price"].GetValue(grid.ObjectEntitys["Rooms"]["Rooms.1"]));

                // 同一张表再设一次：已有的对象不重复登记
                grid.DataSource = table;
                // Tables are keyed by name, so the same table is registered only once.
                Assert.Single(grid.ObjectTables);
                Assert.Equal(3, grid.ObjectEntitys["Rooms"].Count);

                // 绑定之后加入的行：选中时得到自己的编辑对象
                table.Rows.Add("301", 888m);
                grid.DataGrid.ClearSelection();
                grid.DataGrid.Rows[3].Selected = true;
                Assert.Equal("301", TypeDescriptor.GetProperties(grid.EditGrid.SelectedObject)["No"].GetValue(grid.EditGrid.SelectedObject));
            }
        }

        [Fact]
        public void TheEditorShowsTheSelectedRowAfterSortingAndReloading()
        {
            using (var form = new Form())
            {
                var grid = new DataEditGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                grid.DataSource = Rooms();
                form.Show();
                Application.DoEvents();

                // 按房价从高到低排序后选第一行：编辑的是 201 的对象
                grid.DataGrid.Sort(grid.DataGrid.Columns["Price"], ListSortDirection.Descending);
                grid.DataGrid.ClearSelection();
                grid.DataGrid.Rows[0].Selected = true;
                Assert.Equal("201", TypeDescriptor.GetProperties(grid.EditGrid.SelectedObject)["No"].GetValue(grid.EditGrid.SelectedObject));

                // 重新载入的同名表：编辑的是新数据的对象
                DataTable reloaded = Rooms();
                reloaded.Rows[0]["Price"] = 298m;
                grid.DataSource = reloaded;
                grid.DataGrid.ClearSelection();
                grid.DataGrid.Rows.Cast<DataGridViewRow>().First(r => "101".Equals(r.Cells["No"].Value)).Selected = true;
                Assert.Equal(298m, TypeDescriptor.GetProperties(grid.EditGrid.SelectedObject)["Price"].GetValue(grid.EditGrid.SelectedObject));
                // A table loaded under the same name replaces the earlier one.
                Assert.Same(reloaded, grid.ObjectTables["Rooms"]);
            }
        }

        [Fact]
        public void ClickingTheNewRowClearsTheEditor()
        {
            using (var form = new Form())
            {
                var grid = new DataEditGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                grid.DataSource = Rooms();
                form.Show();
                Application.DoEvents();

                // Setting the current cell selects row 1, which gives the editor an object.
                grid.DataGrid.CurrentCell = grid.DataGrid.Rows[1].Cells[0];
                Assert.NotNull(grid.EditGrid.SelectedObject);
                // 点表格末尾的空新行：它还不是表中的行，编辑器清空
                grid.DataGrid.CurrentCell = grid.DataGrid.Rows[grid.DataGrid.NewRowIndex].Cells[0];
                Application.DoEvents();
                Assert.Null(grid.EditGrid.SelectedObject);
            }
        }

        [Fact]
        public void RowsConvertWithoutAHandler()
        {
            // No form and no ConvertDataRow handler. Keys follow row order.
            var grid = new DataEditGrid();
            grid.ConvertToArrays(Rooms());
            Assert.Equal(new[] { "Rooms.0", "Rooms.1", "Rooms.2" }, grid.ObjectEntitys["Rooms"].Keys.ToArray());
        }

        [Fact]
        public void ComboboxConverterAndCheckBoxCollectionShowInAPropertyGrid()
        {
            using (var form = new Form())
            {
                var guest = new Guest();
                guest.Options.Add(new CheckBox { Text = "早餐" });
                var propertyGrid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = guest };
                form.Controls.Add(propertyGrid);
                form.Show();
                PropertyDescriptor roomType = TypeDescriptor.GetProperties(guest)["RoomType"];
                TypeConverter converter = roomType.Converter;
                Assert.True(converter.GetStandardValuesSupported());
                Assert.True(converter.GetStandardValuesExclusive());
                Assert.Equal(new object[] { "标准间", "大床房", "套房" }, converter.GetStandardValues().Cast<object>().ToArray());
                // Element 2 is "套房".
                roomType.SetValue(guest, converter.GetStandardValues().Cast<object>().ElementAt(2));
                propertyGrid.Refresh();
                GridItem item = propertyGrid.SelectedGridItem.Parent.GridItems["RoomType"];
                Assert.Equal("套房", item.Value);
                // The property grid shows the same CheckBoxCollection instance, not a copy.
                Assert.Same(guest.Options, propertyGrid.SelectedGridItem.Parent.GridItems["Options"].Value);
            }
        }
    }
}
