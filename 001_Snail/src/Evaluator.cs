/*
 * Compiles C# source, either built by an EvaluatorClass or passed as text, into an assembly,
 * creates an instance of the named class and calls its methods by name through reflection. An
 * instance must call Compilation() before Execute: Compilation adds ExpreClass.Assemblies to the
 * shared Compiler parameters, compiles, stores the object in _compiled and sets _isCompilation.
 * The static Eval overloads wrap an expression in an ExpressionCode and compile and run it in one
 * call with a new Evaluator. A separate static path compiles a small JScript class once and
 * forwards strings to its eval. ToModel copies matching properties from a compiled object onto a
 * new T.
 */
namespace Snail
{
  using Snail.EvalGuy;
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Reflection;
  using System.Text;

  public class Evaluator
  {
    /// <summary>
    /// Default method name for calls that give none; the overloads below pass the same literal
    /// rather than this constant.
    /// </summary>
    public const string DefaultMethod = "__temp_method_name";
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private object _compiled = null;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private CompilerParameters _compiler;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static object _evaluator = null;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static Type _evaluatorType = null;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Snail.EvalGuy.EvaluatorClass _expreClass;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool _isCompilation;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static readonly string _js = "class _TEMP_CLASS_JS\r\n              {\r\n                  public function Eval(expr : String) : String \r\n                  { \r\n                     return eval(expr); \r\n                  }\r\n              }";

    static Evaluator()
    {
      // Uses the platform's JScript registration when it exists, and otherwise reads the compiler
      // entries in the application config file.
      CodeDomProvider provider = CodeDomProvider.IsDefinedLanguage("JScript") ? CodeDomProvider.CreateProvider("JScript") : ConfiguredProvider("JScript");
      CompilerParameters options = new CompilerParameters {
        GenerateInMemory = true
      };
      // Any failure here makes the static constructor throw, and the type then fails with
      // TypeInitializationException on every later use.
      _evaluatorType = provider.CompileAssemblyFromSource(options, new string[] { _js }).CompiledAssembly.GetType("_TEMP_CLASS_JS");
      _evaluator = Activator.CreateInstance(_evaluatorType);
    }

    /// <summary>
    /// 按程序 .config 的 &lt;system.codedom&gt; 中登记的编译器创建提供者（Mono 的 CodeDomProvider 不读取该登记）。
    /// </summary>
    /// <param name="language">语言名称</param>
    /// <returns>编译器提供者</returns>
    private static CodeDomProvider ConfiguredProvider(string language)
    {
      System.Xml.XmlDocument config = new System.Xml.XmlDocument();
      // XmlDocument.Load throws if the configuration file cannot be read.
      config.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
      foreach (System.Xml.XmlElement compiler in config.SelectNodes("/configuration/system.codedom/compilers/compiler"))
      {
        // The language attribute may list several names separated by ';'; each is trimmed and
        // compared ignoring case, so "js; JScript" matches "jscript". The first matching element
        // wins.
        if (Array.Exists(compiler.GetAttribute("language").Split(';'), name => string.Equals(name.Trim(), language, StringComparison.OrdinalIgnoreCase)))
        {
          // Passing true makes Type.GetType throw instead of returning null when the type cannot
          // be loaded.
          return (CodeDomProvider)Activator.CreateInstance(Type.GetType(compiler.GetAttribute("type"), true));
        }
      }
      // Used only when no compiler element matches the language.
      return CodeDomProvider.CreateProvider(language);
    }

    /// <summary>
    /// Compiles in memory and as a library, not an executable.
    /// </summary>
    public Evaluator() : this(true, false)
    {
    }

    public Evaluator(bool generateInMemory, bool generateExecutable)
    {
      _compiler = new CompilerParameters();
      _expreClass = new Snail.EvalGuy.EvaluatorClass();
      Compiler.GenerateInMemory = generateInMemory;
      Compiler.GenerateExecutable = generateExecutable;
    }

    public void Compilation()
    {
      // References are appended to the same Compiler object on each call.
      foreach (string str in ExpreClass.Assemblies)
      {
        Compiler.ReferencedAssemblies.Add(str);
      }
      _compiled = Compilation(Compiler, ExpreClass.GetClassCode(), ExpreClass.FullNamespace);
      _isCompilation = true;
    }

    public static object Compilation(StringBuilder @class, string fullClass)
    {
      return Compilation(new CompilerParameters(), @class, fullClass);
    }

    public static object Compilation(CompilerParameters compiler, StringBuilder @class, string fullClass)
    {
      // A compile failure gathers the text of every entry in Errors, warnings included, into one
      // exception, one entry per line.
      CompilerResults results = new Microsoft.CSharp.CSharpCodeProvider().CreateCompiler().CompileAssemblyFromSource(compiler, @class.ToString());
      if (results.Errors.HasErrors)
      {
        StringBuilder builder = new StringBuilder();
        builder.Append("编译有错误的表达式: ");
        foreach (CompilerError error in results.Errors)
        {
          builder.AppendFormat("{0}\r\n", error.ErrorText);
        }
        throw new Exception("编译错误: " + builder.ToString());
      }
      // Assembly.CreateInstance returns null when no type has that full name, so fullClass must
      // include the namespace.
      object instance = results.CompiledAssembly.CreateInstance(fullClass);
      if (instance == null)
      {
        throw new Exception("编译失败，无法创建对象 " + fullClass + "。");
      }
      return instance;
    }

    public static T Create<T>(Snail.EvalGuy.EvaluatorClass expreClass)
    {
      return ToModel<T>(Create(expreClass));
    }

    public static object Create(Snail.EvalGuy.EvaluatorClass expreClass)
    {
      // References come only from expreClass.Assemblies.
      return Create(new CompilerParameters(expreClass.Assemblies.ToArray()), expreClass);
    }

    public static object Create(CompilerParameters compiler, Snail.EvalGuy.EvaluatorClass expreClass)
    {
      return Compilation(compiler, expreClass.GetClassCode(), expreClass.FullNamespace);
    }

    public static T Create<T>(CompilerParameters compiler, Snail.EvalGuy.EvaluatorClass expreClass)
    {
      return ToModel<T>(Create(compiler, expreClass));
    }

    public static T Create<T>(string fullClass, params PropertyField[] propertys)
    {
      return ToModel<T>(Create(fullClass, propertys));
    }

    public static object Create(string fullClass, params PropertyField[] propertys)
    {
      // Fixed reference set, so the generated class can only use types from these four assemblies.
      return Create(new CompilerParameters(new string[] { "System.dll", "System.Data.dll", "System.Xml.dll", "Snail.Util.dll" }), fullClass, propertys, new string[0]);
    }

    public static object Create(CompilerParameters compiler, string fullClass, PropertyField[] propertys, string[] namespaces)
    {
      // Builds a class definition with the given full name, extra namespaces and one field per
      // PropertyField, then compiles it.
      Snail.EvalGuy.EvaluatorClass expreClass = new Snail.EvalGuy.EvaluatorClass(fullClass);
      expreClass.Namespaces.AddRange(namespaces);
      foreach (PropertyField p in propertys)
      {
        expreClass.Fields.Add(p);
      }
      return Create(compiler, expreClass);
    }

    public static T Create<T>(CompilerParameters compiler, string fullClass, PropertyField[] propertys, string[] namespaces)
    {
      return ToModel<T>(Create(compiler, fullClass, propertys, namespaces));
    }

    public static object Eval(StringBuilder expre)
    {
      return Eval(expre, "__temp_method_name", ExpressionType.Content);
    }

    public static T Eval<T>(StringBuilder expre)
    {
      return Eval<T>(expre, "__temp_method_name", ExpressionType.Content);
    }

    public static object Eval(Snail.EvalGuy.ExpressionCode item, params object[] parameters)
    {
      // Each call compiles and loads a new assembly. Nothing is cached between calls.
      Evaluator evaluator = new Evaluator();
      evaluator.ExpreClass.Items.Add(item);
      evaluator.Compilation();
      // The method is found by the ExpressionCode's name, so that name must match the method
      // generated from the expression.
      return evaluator.Execute(item.name, parameters);
    }

    public static T Eval<T>(Snail.EvalGuy.ExpressionCode item, params object[] parameters)
    {
      return Universal.To<T>(Eval(item, parameters));
    }

    public static T Eval<T>(StringBuilder expre, ExpressionType type)
    {
      return Eval<T>(expre, "__temp_method_name", type);
    }

    public static object Eval(StringBuilder expre, ExpressionType type)
    {
      return Eval(expre, "__temp_method_name", type);
    }

    public static T Eval<T>(StringBuilder expre, string name)
    {
      return Eval<T>(expre, name, ExpressionType.Content);
    }

    public static object Eval(StringBuilder expre, string name)
    {
      return Eval(expre, name, ExpressionType.Content);
    }

    public static T Eval<T>(StringBuilder expre, string name, ExpressionType type)
    {
      // Declares no parameters and passes none to the call.
      return Eval<T>(new ExpressionCode(expre, name, type, new ParametersInfo[0]), new object[0]);
    }

    public static object Eval(StringBuilder expre, string name, ExpressionType type)
    {
      return Eval(new ExpressionCode(expre, name, type, new ParametersInfo[0]), new object[0]);
    }

    public static object EvalMethod(string classExpre, string fullClass, string name, params object[] parameters)
    {
      object instance = Compilation(new StringBuilder(classExpre), fullClass);
      // GetMethod finds public methods only. A missing name gives null, so Invoke fails, and
      // overloads sharing the name raise an ambiguity error.
      return instance.GetType().GetMethod(name).Invoke(instance, parameters);
    }

    public static T EvalMethod<T>(string classExpre, string fullClass, string name, params object[] parameters)
    {
      return Universal.To<T>(EvalMethod(classExpre, fullClass, name, parameters));
    }

    public static object Execute(string statement)
    {
      // The statement is run as JScript by the shared instance, and the String result is returned
      // boxed as object.
      return _evaluatorType.InvokeMember("Eval", BindingFlags.InvokeMethod, null, _evaluator, new object[] { statement });
    }

    public T Execute<T>(params object[] parameters)
    {
      return Execute<T>("__temp_method_name", parameters);
    }

    public object Execute(params object[] parameters)
    {
      return Execute("__temp_method_name", parameters);
    }

    public object Execute(string name, params object[] parameters)
    {
      if (!_isCompilation)
      {
        throw new Exception("未编译，请先调用方法 Compilation 成员方法编译。");
      }
      // Invoke passes parameters in order and must match the found method's signature in count and
      // type.
      return _compiled.GetType().GetMethod(name).Invoke(_compiled, parameters);
    }

    public T Execute<T>(string name, params object[] parameters)
    {
      return Universal.To<T>(Execute(name, parameters));
    }

    /// <summary>
    /// T needs a public parameterless constructor. Only properties whose names exist on T are
    /// copied: if obj has Name and Age and T has only Name, just Name is set. A type mismatch or a
    /// read-only target property makes SetValue throw.
    /// </summary>
    public static T ToModel<T>(object obj)
    {
      Type type = typeof(T);
      T local = Activator.CreateInstance<T>();
      foreach (PropertyInfo info in obj.GetType().GetProperties())
      {
        PropertyInfo property = type.GetProperty(info.Name);
        if (property != null)
        {
          property.SetValue(local, info.GetValue(obj, null), null);
        }
      }
      return local;
    }

    public object Compiled
    {
      get
      {
        return _compiled;
      }
    }

    /// <summary>
    /// Exposed so callers can add references or options before Compilation(), which reads it.
    /// </summary>
    public CompilerParameters Compiler
    {
      get
      {
        return _compiler;
      }
    }

    /// <summary>
    /// Replacing the definition affects only the next Compilation(); _compiled keeps the previous
    /// instance until then.
    /// </summary>
    public Snail.EvalGuy.EvaluatorClass ExpreClass
    {
      get
      {
        return _expreClass;
      }
      set
      {
        _expreClass = value;
      }
    }
  }
}
