/*
 * Holds one piece of source text as a StringBuilder, together with a member name, a kind and
 * parameter info; String returns the current text. The other constructors start from the
 * parameterless one, which supplies an empty builder, and then replace it.
 */
using System;
using System.Text;

namespace Snail.EvalGuy
{
    /// <summary>
    /// 表达式段
    /// </summary>
    public class ExpressionCode
    {
        /// <summary>
        /// 表达式段
        /// </summary>
        public ExpressionCode()
        {
            // Gives String an empty text to return when no expression is supplied.
            _expression = new StringBuilder();
        }
        /// <summary>
        /// 表达式段
        /// </summary>
        /// <param name="expression">表达式</param>
        /// <param name="name">成员名称</param>
        /// <param name="parameters">参数</param>
        public ExpressionCode(StringBuilder expression, string name, params ParametersInfo[] parameters)
            : this(expression, name, ExpressionType.Content, parameters)
        {
        }
        /// <summary>
        /// 表达式段
        /// </summary>
        /// <param name="expression">表达式</param>
        /// <param name="name">成员名称</param>
        /// <param name="type">类型</param>
        /// <param name="parameters">参数</param>
        public ExpressionCode(StringBuilder expression, string name, ExpressionType type, params ParametersInfo[] parameters)
            : this()
        {
            // Type is ExpressionType.Content when the constructor without a type argument is used.
            _type = type;
            _name = name;
            // The caller's builder is kept by reference, so later appends to it change String. A
            // null here makes String throw.
            _expression = expression;
            // The params array is empty, not null, when no parameters are passed.
            _parameters = parameters;
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private StringBuilder _expression;
        /// <summary>
        /// 表达式
        /// </summary>
        public StringBuilder Expression
        {
            get { return _expression; }
            set { _expression = value; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _name;
        /// <summary>
        /// 名称
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ParametersInfo[] _parameters;
        /// <summary>
        /// 参数
        /// </summary>
        public ParametersInfo[] Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
        /// <summary>
        /// 表达式
        /// </summary>
        public string String
        {
            // Builds the string anew on each call, so it always reflects the builder's current
            // content.
            get { return _expression.ToString(); }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ExpressionType _type;
        /// <summary>
        /// 类型
        /// </summary>
        public ExpressionType Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
