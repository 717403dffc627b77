/*
 * Holds one property's description for a generated or evaluated type. It pairs the type and name
 * passed to the base ParametersInfo with metadata matching the System.ComponentModel attributes,
 * such as category, description, browsability and serialization visibility, plus a current and a
 * default value. Both constructors seed the same baseline flags. Every property is a plain get/set
 * over its own backing field, with no validation or change notification. GetValue and
 * GetDefaultValue turn the stored objects into C# source-text literals by switching on the runtime
 * type's lowercased full name, and return null whenever no text is produced.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Snail.EvalGuy
{
    public class PropertyField : ParametersInfo
    {
        /// <summary>
        /// Starts the property as browsable, COM-visible, visibly serialized and null. Every other
        /// field keeps its language default: EditorBrowsable is EditorBrowsableState.Always,
        /// RefreshProperties is None, DispId is 0, and the strings, Value and DefaultValue are
        /// null.
        /// </summary>
        public PropertyField(Type type, string name) : base(type, name)
        {
            _browsable = true;
            _comVisible = true;
            _designerSerializationVisibility = DesignerSerializationVisibility.Visible;
            _isNull = true;
        }
        /// <summary>
        /// Applies the same baseline as the two-argument constructor, then fills the descriptive
        /// text and both values through their setters. IsNull stays true even when a non-null
        /// propertyValue is given, because nothing here derives it from Value.
        /// </summary>
        public PropertyField( Type type, 
                              string name, 
                              string category,
                              string description,
                              object propertyValue,
                              object defaultValue ) : base (type, name)
        {
            _browsable = true;
            _comVisible = true;
            _designerSerializationVisibility = DesignerSerializationVisibility.Visible;
            _isNull = true;

            Category = category;
            Description = description;
            Value = propertyValue;
            DefaultValue = defaultValue;
        }
        /// <summary>
        /// DebuggerBrowsable Never keeps these backing fields out of debugger variable windows, so
        /// inspection shows only the public properties that wrap them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ambientValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _browsable;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _category;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _comVisible;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object _defaultValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _defaultValueString;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _description;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DesignerSerializationVisibility _designerSerializationVisibility;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _dispId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EditorBrowsableState _editorBrowsable;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _isNull;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _localizable;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _obsolete;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _readOnly;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RefreshProperties _refreshProperties;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _settingsBindable;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Type _typeConverter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _typeConverterString;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object _value;

        /// <summary>
        /// Kept as text, unlike DefaultValue and Value, which hold objects whose runtime type
        /// drives the literal formatting in the Get methods.
        /// </summary>
        public string AmbientValue
        {
            get { return _ambientValue; }
            set { _ambientValue = value; }
        }
        public bool Browsable
        {
            get { return _browsable; }
            set { _browsable = value; }
        }
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }
        public bool ComVisible
        {
            get { return _comVisible; }
            set { _comVisible = value; }
        }
        public object DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }
        /// <summary>
        /// Stores text independently of DefaultValue, and GetDefaultValue never reads it, so
        /// setting one does not update the other.
        /// </summary>
        public string DefaultValueSring
        {
            get { return _defaultValueString; }
            set { _defaultValueString = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public DesignerSerializationVisibility DesignerSerializationVisibility
        {
            get { return _designerSerializationVisibility; }
            set { _designerSerializationVisibility = value; }
        }
        public int DispId
        {
            get { return _dispId; }
            set { _dispId = value; }
        }
        public EditorBrowsableState EditorBrowsable
        {
            get { return _editorBrowsable; }
            set { _editorBrowsable = value; }
        }
        /// <summary>
        /// Only the constructors set this, to true, and no member here keeps it in step with Value,
        /// so callers must maintain it themselves.
        /// </summary>
        public bool IsNull
        {
            get { return _isNull; }
            set { _isNull = value; }
        }
        public bool Localizable
        {
            get { return _localizable; }
            set { _localizable = value; }
        }
        public string Obsolete
        {
            get { return _obsolete; }
            set { _obsolete = value; }
        }
        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }
        public RefreshProperties RefreshProperties
        {
            get { return _refreshProperties; }
            set { _refreshProperties = value; }
        }
        public bool SettingsBindable
        {
            get { return _settingsBindable; }
            set { _settingsBindable = value; }
        }
        /// <summary>
        /// TypeConverter and TypeConverterString are separate slots, so assigning one leaves the
        /// other unchanged.
        /// </summary>
        public Type TypeConverter
        {
            get { return _typeConverter; }
            set { _typeConverter = value; }
        }
        public string TypeConverterString
        {
            get { return _typeConverterString; }
            set { _typeConverterString = value; }
        }
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }
        /// <summary>
        /// Renders DefaultValue as C# source text by matching the lowercased Type.FullName, for
        /// example "system.int32" for an int, so the system-prefixed labels are the ones a runtime
        /// value reaches. Integers, floating-point numbers and decimals come out as their ToString
        /// text, so 42 gives "42". Null, byte, sbyte and any unlisted type all produce null, so a
        /// caller cannot tell these cases apart from the result alone.
        /// </summary>
        public string GetDefaultValue()
        {
            // A null DefaultValue skips the switch and reaches the final null return instead of
            // throwing on GetType.
            if( DefaultValue != null )
            {
                switch( DefaultValue.GetType().FullName.Trim().ToLower() )
                {
                    case "byte": return null;
                    case "system.byte": return null;
                    case "char": return "'" + DefaultValue + "'";
                    case "system.char": return "'" + DefaultValue + "'";
                    case "short": return DefaultValue + string.Empty;
                    case "int16": return DefaultValue + string.Empty;
                    case "system.int16": return DefaultValue + string.Empty;
                    case "int": return DefaultValue + string.Empty;
                    case "int32": return DefaultValue + string.Empty;
                    case "system.int32": return DefaultValue + string.Empty;
                    case "long": return DefaultValue + string.Empty;
                    case "int64": return DefaultValue + string.Empty;
                    case "system.int64": return DefaultValue + string.Empty;
                    case "sbyte": return null;
                    case "system.sbyte": return null;
                    case "double": return DefaultValue + string.Empty;
                    case "system.double": return DefaultValue + string.Empty;
                    case "float": return DefaultValue + string.Empty;
                    case "single": return DefaultValue + string.Empty;
                    case "system.single": return DefaultValue + string.Empty;
                    // Emits a verbatim string literal, where doubling each quote is the only
                    // escape needed, so the text say "hi" becomes @"say ""hi""".
                    case "string": return "@\"" + ( DefaultValue + string.Empty ).Replace( "\"", "\"\"" ) + "\"";
                    case "system.string": return "@\"" + ( DefaultValue + string.Empty ).Replace( "\"", "\"\"" ) + "\"";
                    case "ushort": return DefaultValue + string.Empty;
                    case "uint16": return DefaultValue + string.Empty;
                    case "system.uint16": return DefaultValue + string.Empty;
                    case "uint": return DefaultValue + string.Empty;
                    case "uint32": return DefaultValue + string.Empty;
                    case "system.uint32": return DefaultValue + string.Empty;
                    case "ulong": return DefaultValue + string.Empty;
                    case "uint64": return DefaultValue + string.Empty;
                    case "system.uint64": return DefaultValue + string.Empty;
                    case "decimal": return DefaultValue + string.Empty;
                    case "system.decimal": return DefaultValue + string.Empty;
                    // Boolean.ToString yields True or False, so ToLower turns it into the C#
                    // keywords true and false.
                    case "bool": return ( DefaultValue + string.Empty ).ToLower();
                    case "boolean": return ( DefaultValue + string.Empty ).ToLower();
                    case "system.boolean": return ( DefaultValue + string.Empty ).ToLower();
                    // DateTime is written as a quoted string of its ToString text, which follows
                    // the current culture's format, not as a DateTime expression.
                    case "datetime": return "\"" + DefaultValue + "\"";
                    case "system.datetime": return "\"" + DefaultValue + "\"";
                    default: break;
                }
            }
            return null;
        }
        /// <summary>
        /// Uses the same type dispatch as GetDefaultValue, but over Value. It differs only for
        /// double, float, decimal and DateTime, which are wrapped in System.Convert calls that
        /// parse the quoted ToString text back into the typed value. Every other case, including
        /// the null returns, matches the default-value rendering.
        /// </summary>
        public string GetValue()
        {
            if( Value != null )
            {
                switch( Value.GetType().FullName.Trim().ToLower() )
                {
                    case "byte": return null;
                    case "system.byte": return null;
                    case "char": return "'" + Value + "'";
                    case "system.char": return "'" + Value + "'";
                    case "short": return Value + string.Empty;
                    case "int16": return Value + string.Empty;
                    case "system.int16": return Value + string.Empty;
                    case "int": return Value + string.Empty;
                    case "int32": return Value + string.Empty;
                    case "system.int32": return Value + string.Empty;
                    case "long": return Value + string.Empty;
                    case "int64": return Value + string.Empty;
                    case "system.int64": return Value + string.Empty;
                    case "sbyte": return null;
                    case "system.sbyte": return null;
                    case "double": return "System.Convert.ToDouble(\"" + Value + "\")";
                    case "system.double": return "System.Convert.ToDouble(\"" + Value + "\")";
                    case "float": return "System.Convert.ToSingle(\"" + Value + "\")";
                    case "single": return "System.Convert.ToSingle(\"" + Value + "\")";
                    case "system.single": return "System.Convert.ToSingle(\"" + Value + "\")";
                    case "string": return "@\"" + ( Value + string.Empty ).Replace( "\"", "\"\"" ) + "\"";
                    case "system.string": return "@\"" + ( Value + string.Empty ).Replace( "\"", "\"\"" ) + "\"";
                    case "ushort": return Value + string.Empty;
                    case "uint16": return Value + string.Empty;
                    case "system.uint16": return Value + string.Empty;
                    case "uint": return Value + string.Empty;
                    case "uint32": return Value + string.Empty;
                    case "system.uint32": return Value + string.Empty;
                    case "ulong": return Value + string.Empty;
                    case "uint64": return Value + string.Empty;
                    case "system.uint64": return Value + string.Empty;
                    // Decimal goes through System.Convert.ToDecimal on its text, so 1.50m yields
                    // System.Convert.ToDecimal("1.50"), keeping the trailing zero that
                    // decimal.ToString preserves.
                    case "decimal": return "System.Convert.ToDecimal(\"" + Value + "\")";
                    case "system.decimal": return "System.Convert.ToDecimal(\"" + Value + "\")";
                    case "bool": return ( Value + string.Empty ).ToLower();
                    case "boolean": return ( Value + string.Empty ).ToLower();
                    case "system.boolean": return ( Value + string.Empty ).ToLower();
                    // Unlike GetDefaultValue, which emits only a quoted string, this produces an
                    // expression that evaluates to a DateTime by parsing the ToString text.
                    case "datetime": return "System.Convert.ToDateTime(\"" + Value + "\")";
                    case "system.datetime": return "System.Convert.ToDateTime(\"" + Value + "\")";
                    default: break;
                }
            }
            // Reached for a null Value and for any type the switch does not list, such as an enum
            // or a custom class.
            return null;
        }
    }
}
