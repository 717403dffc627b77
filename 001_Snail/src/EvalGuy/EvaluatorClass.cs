using System;
using System.Collections.Generic;
using System.Text;

namespace Snail.EvalGuy
{
    /// <summary>
    /// 由命名空间、字段、表达式段与基类生成一个类的 C# 源代码，供 <see cref="Snail.Evaluator"/> 编译。
    /// </summary>
    public class EvaluatorClass
    {
        /// <summary>
        /// 默认的类全称
        /// </summary>
        public const string DefaultClass = "Snail.EvalGuy.__temp_class_name";

        /// <summary>
        /// 表达式类（类全称为 <see cref="DefaultClass"/>）
        /// </summary>
        public EvaluatorClass() : this(DefaultClass)
        {
        }

        /// <summary>
        /// 表达式类
        /// </summary>
        /// <param name="fullClass">类全称（命名空间.类名）</param>
        public EvaluatorClass(string fullClass)
        {
            FullNamespace = fullClass;
            Assemblies = new List<string>(new string[] { "System.dll", "System.Data.dll", "System.Xml.dll" });
            Namespaces = new List<string>(new string[] { "System", "System.Collections.Generic", "System.Data", "System.Text" });
            Fields = new List<PropertyField>();
            Items = new List<ExpressionCode>();
        }

        /// <summary>
        /// 编译时引用的程序集
        /// </summary>
        public List<string> Assemblies { get; private set; }

        /// <summary>
        /// 引用的命名空间
        /// </summary>
        public List<string> Namespaces { get; private set; }

        /// <summary>
        /// 字段（生成为属性）
        /// </summary>
        public List<PropertyField> Fields { get; private set; }

        /// <summary>
        /// 表达式段（生成为方法）
        /// </summary>
        public List<ExpressionCode> Items { get; private set; }

        /// <summary>
        /// 类全称
        /// </summary>
        public string FullNamespace { get; private set; }

        /// <summary>
        /// 基类或接口
        /// </summary>
        public string Inheritance { get; set; }

        /// <summary>
        /// 生成类的源代码
        /// </summary>
        /// <returns>C# 源代码</returns>
        public StringBuilder GetClassCode()
        {
            StringBuilder code = new StringBuilder();
            foreach (string space in Namespaces)
            {
                code.AppendLine("using " + space + ";");
            }
            int dot = FullNamespace.LastIndexOf('.');
            if (dot > 0)
            {
                code.AppendLine("namespace " + FullNamespace.Substring(0, dot) + " {");
            }
            code.Append("public class " + FullNamespace.Substring(dot + 1));
            code.AppendLine(string.IsNullOrEmpty(Inheritance) ? " {" : " : " + Inheritance + " {");
            foreach (PropertyField field in Fields)
            {
                AppendField(code, field);
            }
            foreach (ExpressionCode item in Items)
            {
                if (item.Type == ExpressionType.Method)
                {
                    code.AppendLine(item.String);
                    continue;
                }
                List<string> parameters = new List<string>();
                foreach (ParametersInfo info in item.Parameters ?? new ParametersInfo[0])
                {
                    parameters.Add(TypeName(info.Type) + " " + info.Name);
                }
                code.AppendLine("public object " + item.name + "(" + string.Join(", ", parameters.ToArray()) + ") {");
                code.AppendLine("return " + item.String + ";");
                code.AppendLine("}");
            }
            code.AppendLine(dot > 0 ? "}}" : "}");
            return code;
        }

        /// <summary>
        /// 生成字段与带设计器特性的属性
        /// </summary>
        private static void AppendField(StringBuilder code, PropertyField field)
        {
            string type = TypeName(field.Type);
            string value = field.GetValue();
            code.AppendLine("private " + type + " _" + field.Name + (value == null ? ";" : " = " + value + ";"));
            string defaultValue = field.GetDefaultValue();
            if (defaultValue != null)
            {
                code.AppendLine("[System.ComponentModel.DefaultValue(" + defaultValue + ")]");
            }
            code.AppendFormat("[System.ComponentModel.Browsable({0}), System.ComponentModel.ReadOnly({1}), System.ComponentModel.Localizable({2})]", Bool(field.Browsable), Bool(field.ReadOnly), Bool(field.Localizable)).AppendLine();
            code.AppendFormat("[System.ComponentModel.Category({0}), System.ComponentModel.Description({1})]", Text(field.Category), Text(field.Description)).AppendLine();
            code.AppendFormat("[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.{0})]", field.DesignerSerializationVisibility).AppendLine();
            code.AppendFormat("[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.{0})]", field.EditorBrowsable).AppendLine();
            code.AppendFormat("[System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.{0})]", field.RefreshProperties).AppendLine();
            code.AppendFormat("[System.ComponentModel.SettingsBindable({0}), System.Runtime.InteropServices.ComVisible({1})]", Bool(field.SettingsBindable), Bool(field.ComVisible)).AppendLine();
            if (field.DispId != 0)
            {
                code.AppendLine("[System.Runtime.InteropServices.DispId(" + field.DispId + ")]");
            }
            if (field.Obsolete != null)
            {
                code.AppendLine("[System.Obsolete(" + Text(field.Obsolete) + ")]");
            }
            if (field.AmbientValue != null)
            {
                code.AppendLine("[System.ComponentModel.AmbientValue(" + Text(field.AmbientValue) + ")]");
            }
            if (field.TypeConverter != null || field.TypeConverterString != null)
            {
                code.AppendLine("[System.ComponentModel.TypeConverter(" + (field.TypeConverter != null ? "typeof(" + TypeName(field.TypeConverter) + ")" : Text(field.TypeConverterString)) + ")]");
            }
            code.AppendLine("public " + type + " " + field.Name + " { get { return _" + field.Name + "; } set { _" + field.Name + " = value; } }");
        }

        /// <summary>
        /// 类型在 C# 源代码中的名称
        /// </summary>
        private static string TypeName(Type type)
        {
            return "global::" + type.FullName.Replace('+', '.');
        }

        /// <summary>
        /// C# 的布尔字面量
        /// </summary>
        private static string Bool(bool value)
        {
            return value ? "true" : "false";
        }

        /// <summary>
        /// C# 的字符串字面量（null 为 null）
        /// </summary>
        private static string Text(string value)
        {
            return value == null ? "null" : "@\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
