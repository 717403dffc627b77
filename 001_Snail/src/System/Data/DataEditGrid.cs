/*
 * WinForms control that shows a DataTable in a DataGridView and shows the selected row as an
 * object in a PropertyGrid beside it. Setting DataSource first turns every row into an object
 * built at run time by Snail.Evaluator.Create, from a class description with one property per
 * column. These objects are stored in ObjectEntitys under the table name and the key
 * "TableName.rowIndex", and only then is the grid bound. On selection change, the handler looks up
 * the row's object there, falls back to the object cached in the row's Tag, and otherwise builds
 * one and caches it in Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Snail.EvalGuy;

namespace System.Data
{
	/// <summary>
	/// 一个可以对表编辑的表格
	/// </summary>
	[ToolboxItem(false)]
	public class DataEditGrid : UserControl
    {
        public delegate void ConvertDataRowDelegate(object sender, ConvertDataRowEventArgs e);

        /// <summary>
        /// Raised once for each converted row, after its object is built. It carries the row, the
        /// class description, the object and both counters.
        /// </summary>
        public event ConvertDataRowDelegate ConvertDataRow;
        #region IDisposable 成员

        /// <summary>
        /// 释放方法
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer 生成的代码

        private System.ComponentModel.IContainer components = null;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DataGridView dataGrid;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PropertyGrid editGrid;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Panel panel1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Splitter splitter1;

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.editGrid = new System.Windows.Forms.PropertyGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid
            // 
            this.dataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGrid.Location = new System.Drawing.Point(0, 0);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowTemplate.Height = 23;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid.Size = new System.Drawing.Size(434, 493);
            this.dataGrid.TabIndex = 0;
            this.dataGrid.SelectionChanged += new System.EventHandler(this.dataGrid_SelectionChanged);
            this.dataGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
            // 
            // editGrid
            // 
            this.editGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.editGrid.Location = new System.Drawing.Point(436, 0);
            this.editGrid.Name = "editGrid";
            this.editGrid.Size = new System.Drawing.Size(224, 493);
            this.editGrid.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 493);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(660, 0);
            this.panel1.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(434, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(2, 493);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // DataEditGrid
            // 
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.editGrid);
            this.Controls.Add(this.panel1);
            this.Name = "DataEditGrid";
            this.Size = new System.Drawing.Size(660, 493);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 对象信息集
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Dictionary<string, Dictionary<string, object>> ObjectEntitys = new Dictionary<string, Dictionary<string, object>>();
        /// <summary>
        /// 对象表信息集
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Dictionary<string, DataTable> ObjectTables = new Dictionary<string, DataTable>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object _entity;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _fastQuick;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _singleMode;

        /// <summary>
        /// 初始化一个新的编辑器
        /// </summary>
		public DataEditGrid()
		{
			InitializeComponent();
		}

        /// <summary>
        /// 将数据表格转为对象数组
        /// </summary>
        /// <param name="tables"></param>
        public void ConvertToArrays(params DataTable[] tables)
        {
            // RowIndex counts rows across all tables, while i restarts for each table. For
            // example, with tables of 2 and 3 rows, the last row of the second table has i 2 and
            // RowIndex 4.
            int RowIndex = 0;
            foreach (DataTable table in tables)
            {
                Dictionary<string, object> objectTable = new Dictionary<string, object>();
                // Null tables are skipped and leave no entry in either dictionary.
                if (table != null)
                {
                    int i = 0;
                    foreach (DataRow row in table.Rows)
                    {
                        // A new class description is made for every row, so each row gets its own
                        // object whose property values are that row's cells.
                        EvaluatorClass evalClass = new EvaluatorClass("TEMP" + table.TableName);
                        foreach (DataColumn column in table.Columns)
                        {
                            PropertyField field = new PropertyField(column.DataType, column.ColumnName);
                            field.Value = row[column.ColumnName];
                            field.DefaultValue = row[column.ColumnName];
                            field.Category = table.TableName;
                            field.Description = column.ColumnName + " 数据类型 " + column.DataType;
                            evalClass.Fields.Add(field);
                        }
                        // Implementing ICloneable with a MemberwiseClone body gives each object a
                        // shallow-copy method.
                        evalClass.Inheritance = "System.ICloneable";
                        ExpressionCode expcd = new ExpressionCode();
                        expcd.Expression = new StringBuilder("public object Clone(){return MemberwiseClone();}");
                        expcd.Type = ExpressionType.Method;
                        evalClass.Items.Add(expcd);
                        object obj = Snail.Evaluator.Create(evalClass);
                        // Keys are unique within a table because i grows with each row, so Add
                        // cannot hit a duplicate. For a table named Orders, the keys are Orders.0,
                        // Orders.1 and so on.
                        objectTable.Add(table.TableName + "." + i, obj);
                        if (ConvertDataRow != null)
                        {
                            ConvertDataRowEventArgs arg = new ConvertDataRowEventArgs();
                            arg.Row = row;
                            arg.Eval = evalClass;
                            arg.Obj = obj;
                            arg.Table = table;
                            arg.Index = i;
                            arg.RowIndex = RowIndex;
                            ConvertDataRow(this, arg);
                        }
                        i++;
                        RowIndex++;
                    }
                    // Indexer assignment replaces any earlier entry for the same table name, so
                    // converting a table again discards its old objects.
                    ObjectTables[table.TableName] = table;
                    ObjectEntitys[table.TableName] = objectTable;
                }
            }
        }

        void CreateObjectsEntity()
        {
            DataTable table = Snail.Universal.To<DataTable>(DataSource);
            ObjectEntitys.ContainsKey(table.TableName);
        }

        /// <summary>
        /// Builds the object for the selected row only. With FastQuick, each field gets the column
        /// type's full name as DefaultValueSring and no value. Otherwise, values come from the
        /// first selected row, which must be bound to a DataRowView.
        /// </summary>
        private object CreateObjectsEntity(DataTable table)
        {
            EvaluatorClass evalClass = new EvaluatorClass("TEMP" + table.TableName);
            foreach (DataColumn column in table.Columns)
            {
                PropertyField field = new PropertyField(column.DataType, column.ColumnName);
                if (FastQuick)
                {
                    field.DefaultValueSring = column.DataType.FullName;
                }
                else
                {
                    field.Value = ((DataRowView)dataGrid.SelectedRows[0].DataBoundItem).Row[column.ColumnName];
                    field.DefaultValue = ((DataRowView)dataGrid.SelectedRows[0].DataBoundItem).Row[column.ColumnName];
                }
                field.Category = table.TableName;
                field.Description = column.ColumnName + " 数据类型 " + column.DataType;
                evalClass.Fields.Add(field);
            }
            evalClass.Inheritance = "System.ICloneable";
            ExpressionCode expcd = new ExpressionCode();
            expcd.Expression = new StringBuilder("public object Clone(){return MemberwiseClone();}");
            expcd.Type = ExpressionType.Method;
            evalClass.Items.Add(expcd);
            return Snail.Evaluator.Create(evalClass);
        }

        private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGrid_SelectionChanged(object sender, EventArgs e)
        {
            DataTable table = Snail.Universal.To<DataTable>(((DataGridView)sender).DataSource);
            // Requires a selected row whose grid index is below the table's row count and whose
            // bound item is a DataRowView. Otherwise the editor is cleared.
            if (dataGrid.SelectedRows.Count > 0 && dataGrid.SelectedRows[0].Index < table.Rows.Count && dataGrid.SelectedRows[0].DataBoundItem is DataRowView)
            {
                // 排序或筛选后表格的行序与表的行序不同，按绑定的行取表中的序号
                int index = table.Rows.IndexOf(((DataRowView)dataGrid.SelectedRows[0].DataBoundItem).Row);
                // Objects made by ConvertToArrays are tried first, because they hold the row's
                // values from conversion time.
                if (ObjectEntitys.ContainsKey(table.TableName) && ObjectEntitys[table.TableName].ContainsKey(table.TableName + "." + index))
                {
                    editGrid.SelectedObject = ObjectEntitys[table.TableName][table.TableName + "." + index];
                }
                else
                {
                    // Tag holds an object built by an earlier selection of the same row.
                    if (dataGrid.SelectedRows[0].Tag != null)
                    {
                        editGrid.SelectedObject = dataGrid.SelectedRows[0].Tag;
                    }
                    else
                    {
                        if (FastQuick)
                        {
                            if (ObjectEntitys.ContainsKey(table.TableName))
                            {
                                object t = Snail.Universal.Clone(ObjectEntitys[table.TableName]);
                                foreach (DataColumn item in table.Columns)
                                {
                                    object val = table.Rows[index][item.ColumnName];
                                    // DBNull cells are not written, so that property keeps the
                                    // value it had in the clone.
                                    if (val != DBNull.Value)
                                    {
                                        Snail.Universal.SetPropertyValue(t, item.ColumnName, val);
                                    }
                                    // Looks up the DefaultValueAttribute on the clone's property
                                    // with the same column name. It is only used when SingleMode
                                    // is set.
                                    DefaultValueAttribute dvalue = (DefaultValueAttribute)TypeDescriptor.GetProperties(t)[item.ColumnName].Attributes[typeof(DefaultValueAttribute)];
                                    if (SingleMode && dvalue != null)
                                    {
                                        Snail.Universal.InvokeMethod(dvalue, "SetValue", val);
                                    }
                                }
                                editGrid.SelectedObject = t;
                            }
                        }
                        else
                        {
                            editGrid.SelectedObject = CreateObjectsEntity(table);
                        }
                        // Caching the object in Tag means the next selection of this row reuses
                        // it, so edits made in the editor are kept.
                        dataGrid.SelectedRows[0].Tag = editGrid.SelectedObject;
                    }
                }
            }
            else
            {
                editGrid.SelectedObject = null;
            }
        }

        /// <summary>
        /// 授权的数据表格
        /// </summary>
        public DataGridView DataGrid
        {
            get { return dataGrid; }
        }
        /// <summary>
        /// 显示的数据
        /// </summary>
        public object DataSource
        {
            get
            {
                return DataGrid.DataSource;
            }
            set
            {
                // Rows are converted before the grid is bound, because binding can raise
                // SelectionChanged, which looks the objects up in ObjectEntitys.
                if (FastQuick)
                {
                    CreateObjectsEntity();
                }
                ConvertToArrays(Snail.Universal.To<DataTable>(value));
                DataGrid.DataSource = value;
            }
        }
        /// <summary>
        /// 编辑器
        /// </summary>
        public PropertyGrid EditGrid
        {
            get { return editGrid; }
        }
        /// <summary>
        /// 当前行对应的对象示例
        /// </summary>
        public object Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }
        /// <summary>
        /// 快速启动识别对象成员
        /// </summary>
        bool FastQuick
        {
            get { return _fastQuick; }
            set { _fastQuick = value; }
        }
        /// <summary>
        /// 单选模式
        /// </summary>
        bool SingleMode
        {
            get { return _singleMode; }
            set { _singleMode = value; }
        }
    }
}
