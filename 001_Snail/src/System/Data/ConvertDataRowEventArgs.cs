using System;
using System.Diagnostics;

namespace System.Data
{
    /// <summary>
    /// 数据行转换类
    /// </summary>
    public class ConvertDataRowEventArgs : EventArgs
    {
        /// <summary>
        /// 表达式解析器
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private Snail.EvalGuy.EvaluatorClass _eval = null;
        /// <summary>
        /// 表达式解析器
        /// </summary>
        public Snail.EvalGuy.EvaluatorClass Eval { get { return this._eval; } set { this._eval = value; } }

        /// <summary>
        /// 值的索引
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private int _index = 0;
        /// <summary>
        /// 值的索引
        /// </summary>
        public int Index { get { return this._index; } set { this._index = value; } }

        /// <summary>
        /// 对象值
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private object _obj = null;
        /// <summary>
        /// 对象值
        /// </summary>
        public object Obj { get { return this._obj; } set { this._obj = value; } }

        /// <summary>
        /// 行信息
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private DataRow _row = null;
        /// <summary>
        /// 行信息
        /// </summary>
        public DataRow Row { get { return this._row; } set { this._row = value; } }

        /// <summary>
        /// 行的索引
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private int _rowIndex = 0;
        /// <summary>
        /// 行的索引
        /// </summary>
        public int RowIndex { get { return this._rowIndex; } set { this._rowIndex = value; } }

        /// <summary>
        /// 表信息
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private DataTable _table = null;
        /// <summary>
        /// 表信息
        /// </summary>
        public DataTable Table { get { return this._table; } set { this._table = value; } }
    }
}
