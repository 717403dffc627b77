// 替身（stand-in）：Windows .NET Framework 的 JScript CodeDom 编译器 Microsoft.JScript.JScriptCodeProvider，
// Mono 没有它。由程序与测试的 .config（<system.codedom>）登记为 "JScript" 语言；Windows 上能加载真正的
// Microsoft.JScript 时把编译交给它。否则把源代码中的 JScript 类（class X { function F(a : T) : R { ... } }）
// 编译为同名的 .NET 类，每个方法调用时由 Jint 执行该 JavaScript 函数。只有 Snail.Evaluator 调用的成员。
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.CSharp;

namespace Stubs.JScript
{
    /// <summary>
    /// JScript 编译器提供者
    /// </summary>
    public class JScriptCodeProvider : CodeDomProvider
    {
        /// <summary>
        /// Windows 上真正的 JScript 编译器提供者
        /// </summary>
        private const string RealProvider = "Microsoft.JScript.JScriptCodeProvider, Microsoft.JScript, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";

        public override string FileExtension
        {
            get { return "js"; }
        }

        [Obsolete]
        public override ICodeCompiler CreateCompiler()
        {
            Type real = Type.GetType(RealProvider, false);
            return real != null ? ((CodeDomProvider)Activator.CreateInstance(real)).CreateCompiler() : new JScriptCompiler();
        }

        [Obsolete]
        public override ICodeGenerator CreateGenerator()
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// 把 JScript 类编译为 .NET 类，方法体由 Jint 执行
    /// </summary>
    internal class JScriptCompiler : ICodeCompiler
    {
        private static readonly Regex ClassPattern = new Regex(@"\bclass\s+(\w+)\s*\{");
        private static readonly Regex FunctionPattern = new Regex(@"\bfunction\s+(\w+)\s*\(([^)]*)\)\s*(?::\s*(\w+))?\s*\{");

        public CompilerResults CompileAssemblyFromSourceBatch(CompilerParameters options, string[] sources)
        {
            StringBuilder code = new StringBuilder();
            foreach (string source in sources)
            {
                foreach (Match type in ClassPattern.Matches(source))
                {
                    int end = Block(source, type.Index + type.Length - 1);
                    code.AppendLine("public class " + type.Groups[1].Value + " {");
                    foreach (Match function in FunctionPattern.Matches(source.Substring(0, end)))
                    {
                        if (function.Index < type.Index)
                        {
                            continue;
                        }
                        AppendMethod(code, source, function);
                    }
                    code.AppendLine("}");
                }
            }
            CompilerParameters parameters = new CompilerParameters(new string[] { "System.dll", typeof(JScriptRuntime).Assembly.Location });
            parameters.GenerateInMemory = options.GenerateInMemory;
            parameters.OutputAssembly = options.OutputAssembly;
            return new CSharpCodeProvider().CompileAssemblyFromSource(parameters, code.ToString());
        }

        /// <summary>
        /// 生成一个方法：把去掉类型标注的 JavaScript 函数与实参交给 Jint
        /// </summary>
        private static void AppendMethod(StringBuilder code, string source, Match function)
        {
            List<string> names = new List<string>();
            List<string> declarations = new List<string>();
            foreach (string parameter in function.Groups[2].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = parameter.Split(':');
                string name = parts[0].Trim();
                names.Add(name);
                declarations.Add(TypeName(parts.Length > 1 ? parts[1].Trim() : null) + " " + name);
            }
            int open = function.Index + function.Length - 1;
            string script = "function " + function.Groups[1].Value + "(" + string.Join(", ", names.ToArray()) + ") "
                + source.Substring(open, Block(source, open) - open + 1);
            string returnType = TypeName(function.Groups[3].Success ? function.Groups[3].Value : null);
            code.AppendLine("public " + returnType + " " + function.Groups[1].Value + "(" + string.Join(", ", declarations.ToArray()) + ") {");
            code.AppendLine("return (" + returnType + ")global::Stubs.JScript.JScriptRuntime.Invoke(@\"" + script.Replace("\"", "\"\"") + "\", \""
                + function.Groups[1].Value + "\", typeof(" + returnType + "), new object[] { " + string.Join(", ", names.ToArray()) + " });");
            code.AppendLine("}");
        }

        /// <summary>
        /// JScript 类型对应的 C# 类型
        /// </summary>
        private static string TypeName(string type)
        {
            switch (type)
            {
                case "String": return "string";
                case "Number": case "double": return "double";
                case "Boolean": case "boolean": return "bool";
                case "int": return "int";
                default: return "object";
            }
        }

        /// <summary>
        /// 找到与指定位置的 { 配对的 }
        /// </summary>
        private static int Block(string source, int open)
        {
            int depth = 0;
            for (int i = open; i < source.Length; i++)
            {
                if (source[i] == '{')
                {
                    depth++;
                }
                else if (source[i] == '}' && --depth == 0)
                {
                    return i;
                }
            }
            throw new ArgumentException("JScript 源代码缺少 }");
        }

        public CompilerResults CompileAssemblyFromDom(CompilerParameters options, CodeCompileUnit compilationUnit) { throw new NotSupportedException(); }
        public CompilerResults CompileAssemblyFromDomBatch(CompilerParameters options, CodeCompileUnit[] compilationUnits) { throw new NotSupportedException(); }
        public CompilerResults CompileAssemblyFromFile(CompilerParameters options, string fileName) { throw new NotSupportedException(); }
        public CompilerResults CompileAssemblyFromFileBatch(CompilerParameters options, string[] fileNames) { throw new NotSupportedException(); }
        public CompilerResults CompileAssemblyFromSource(CompilerParameters options, string source) { return CompileAssemblyFromSourceBatch(options, new[] { source }); }
    }

    /// <summary>
    /// 由 Jint 执行编译出的方法
    /// </summary>
    public static class JScriptRuntime
    {
        /// <summary>
        /// 执行 JavaScript 函数并把结果转换为方法声明的返回类型
        /// </summary>
        /// <param name="script">函数的 JavaScript 源代码</param>
        /// <param name="name">函数名</param>
        /// <param name="returnType">返回类型</param>
        /// <param name="args">实参</param>
        /// <returns>函数的结果</returns>
        public static object Invoke(string script, string name, Type returnType, object[] args)
        {
            Jint.Engine engine = new Jint.Engine();
            engine.Execute(script);
            Jint.Native.JsValue result = engine.Invoke(name, args);
            if (returnType == typeof(string))
            {
                return Jint.Runtime.TypeConverter.ToString(result);
            }
            object value = result.ToObject();
            return returnType == typeof(object) || value == null ? value : Convert.ChangeType(value, returnType);
        }
    }
}
