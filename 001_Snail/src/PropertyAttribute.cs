/*
 * Attribute that attaches a name, a description and a default value to a code element. All three
 * are fixed by the constructor and can only be read through getters.
 */
using System;

namespace Snail
{
    /// <summary>
    /// 属性集
    /// </summary>
    public class PropertyAttribute : System.Attribute
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private object _defaultvalue;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _description;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _name;

        /// <summary>
        /// 初始化属性
        /// </summary>
        /// <param name="name"></param>
        public PropertyAttribute(string name)
        {
            _name = name;
            // An unset description or default value becomes an empty string rather than null, so
            // readers get text without a null check. As a result, DefaultValue is a string even
            // where the marked member has another type.
            _description = string.Empty;
            _defaultvalue = string.Empty;
        }

        /// <summary>
        /// 初始化属性
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        public PropertyAttribute(string name, string description)
        {
            _name = name;
            _description = description;
            _defaultvalue = string.Empty;
        }

        /// <summary>
        /// 初始化属性
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="defalutValue"></param>
        public PropertyAttribute(string name, string description, Object defalutValue)
        {
            _name = name;
            _description = description;
            // Any object is accepted and stored as is, including null.
            _defaultvalue = defalutValue;
        }
        /// <summary>
        /// 默认值
        /// </summary>
        public object DefaultValue
        {
            get { return _defaultvalue; }
        }
        /// <summary>
        /// 说明
        /// </summary>
        public string Description
        {
            get { return _description; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _name; }
        }
    }
}
