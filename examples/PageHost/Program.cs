using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;

namespace PageHost
{
    /// <summary>
    /// 网页宿主：做网页脚本对控件做的事，一行一个命令（脚本文件或标准输入）：
    ///   new 类名                    创建控件（如 PMSAPI.IC.MakeCard），并订阅它的全部事件
    ///   set 属性 值                 设置属性
    ///   get 属性                    读属性
    ///   call 方法 参数...           按名称调用方法（属性.方法 亦可），参数是文字 "..." 、数字或 true/false
    ///   wait 毫秒                   等待控件的事件
    /// 打印每个返回值（对象打印其各字段）和控件引发的事件；方法抛出的异常打印为 error。
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The one control that every command works on. Each new replaces it, and set, get or call
        /// before any new fail as an error line.
        /// </summary>
        private static object control;

        /// <summary>
        /// Controls created by new live on this thread, and WinForms and COM controls expect a
        /// single-threaded apartment.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                // Blank lines and lines starting with # are skipped without echo.
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                Console.WriteLine("> " + line);
                try
                {
                    // A failing line prints an error and the script goes on with the next line.
                    // The exit code stays 0 either way.
                    Run(Tokens(line));
                }
                catch (Exception ex)
                {
                    // Reflection calls wrap the method's own exception in
                    // TargetInvocationException. Unwrapping shows the message the control threw.
                    while (ex is TargetInvocationException && ex.InnerException != null)
                        ex = ex.InnerException;
                    Console.WriteLine("error: " + ex.Message);
                }
            }
            return 0;
        }

        /// <summary>
        /// 拆分命令行：引号内的文字是一个参数
        /// </summary>
        private static List<object> Tokens(string line)
        {
            var tokens = new List<object>();
            // A token is either quoted text, taken without its quotes and with no inner quote
            // allowed, or a run of non-blanks. For example, call Find "A 1" 3 2.5 true gives
            // "call", "Find", "A 1", 3L, 2.5 and true. Quoted "12" or "true" stays text.
            foreach (Match m in Regex.Matches(line, "\"([^\"]*)\"|(\\S+)"))
            {
                string word = m.Groups[2].Value;
                long number;
                double real;
                if (m.Groups[1].Success) tokens.Add(m.Groups[1].Value);
                else if (word == "true" || word == "false") tokens.Add(word == "true");
                else if (long.TryParse(word, out number)) tokens.Add(number);
                else if (double.TryParse(word, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out real)) tokens.Add(real);
                else tokens.Add(word);
            }
            return tokens;
        }

        private static void Run(List<object> t)
        {
            // A first token that is a number or true/false is not a string, so the cast throws and
            // the line is reported as an error.
            string command = (string)t[0];
            switch (command)
            {
                case "new":
                    control = Activator.CreateInstance(FindType((string)t[1]));
                    foreach (EventInfo e in control.GetType().GetEvents())
                        e.AddEventHandler(control, Handler(e));
                    Console.WriteLine("created " + control.GetType().FullName);
                    break;
                case "set":
                    {
                        object target = Target((string)t[1], out string name);
                        PropertyInfo p = target.GetType().GetProperty(name);
                        // Enum properties take the number token as the underlying value. Other
                        // values go through Convert.ChangeType, so a long too big for an int
                        // property throws.
                        p.SetValue(target, p.PropertyType.IsEnum ? Enum.ToObject(p.PropertyType, t[2]) : Convert.ChangeType(t[2], p.PropertyType));
                        break;
                    }
                case "get":
                    {
                        object target = Target((string)t[1], out string name);
                        Print(target.GetType().GetProperty(name).GetValue(target));
                        break;
                    }
                case "call":
                    {
                        object target = Target((string)t[1], out string name);
                        Print(Call(target, name, t.Skip(2).ToArray()));
                        break;
                    }
                case "wait":
                    // The thread only sleeps and runs no message loop, so during the wait only
                    // events raised on other threads can print.
                    System.Threading.Thread.Sleep(Convert.ToInt32(t[1]));
                    break;
                default:
                    throw new ArgumentException("unknown command " + command);
            }
        }

        /// <summary>
        /// 按类名找控件类型：先找已加载的程序集，再找程序目录中的程序集
        /// </summary>
        private static Type FindType(string className)
        {
            // Every dll in the program folder is loaded before the search, so a class in an
            // unreferenced assembly is found. Native dlls throw BadImageFormatException and are
            // skipped.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                try
                {
                    Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException)
                {
                }
            }
            // The class name must include its namespace. If several assemblies define it, the
            // first in load order wins.
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(x => x != null);
            if (type == null)
                throw new TypeLoadException("no class " + className);
            return type;
        }

        /// <summary>
        /// "属性.属性.成员"：先依次读属性，返回最后一个成员所在的对象
        /// </summary>
        private static object Target(string path, out string member)
        {
            string[] names = path.Split('.');
            object target = control;
            // Every name except the last is read as a property. For example, Card.Info.Name reads
            // control.Card.Info and returns member "Name".
            for (int i = 0; i < names.Length - 1; i++)
                target = target.GetType().GetProperty(names[i]).GetValue(target);
            member = names[names.Length - 1];
            return target;
        }

        /// <summary>
        /// 像脚本引擎那样调用：名称和参数个数相符、参数都能转换的方法中，类型相同最多的一个
        /// </summary>
        private static object Call(object target, string name, object[] args)
        {
            // Interface methods are added so explicitly implemented members are callable. Sorting
            // by exact type matches makes Foo(long) win over Foo(int) for a token 3. The sort is
            // stable, so ties keep class methods first.
            var candidates = target.GetType().GetMethods()
                .Where(m => m.Name == name && m.GetParameters().Length == args.Length)
                .Concat(target.GetType().GetInterfaces().SelectMany(i => i.GetMethods())
                    .Where(m => m.Name == name && m.GetParameters().Length == args.Length))
                .OrderByDescending(m => m.GetParameters().Where((p, i) => p.ParameterType == args[i].GetType()).Count());
            foreach (MethodInfo method in candidates)
            {
                object[] converted = new object[args.Length];
                try
                {
                    ParameterInfo[] ps = method.GetParameters();
                    for (int i = 0; i < args.Length; i++)
                        converted[i] = ps[i].ParameterType.IsEnum ? Enum.ToObject(ps[i].ParameterType, args[i]) : Convert.ChangeType(args[i], ps[i].ParameterType);
                }
                catch (Exception)
                {
                    // Only a conversion failure moves on to the next overload. An exception from
                    // the invoked method itself propagates.
                    continue;
                }
                // (void) tells a void method apart from one that returned null.
                return method.Invoke(target, converted) ?? (method.ReturnType == typeof(void) ? "(void)" : null);
            }
            throw new MissingMethodException(target.GetType().Name, name + " with " + args.Length + " arguments");
        }

        /// <summary>
        /// 打印返回值：简单值直接打印，集合逐项打印，对象打印各字段
        /// </summary>
        private static void Print(object value, string indent = "")
        {
            // string must be caught here, or the IEnumerable branch below would print it char by
            // char.
            if (value == null || value is string || value.GetType().IsPrimitive || value is Enum || value is DateTime || value is decimal)
            {
                Console.WriteLine(indent + (value ?? "null"));
                return;
            }
            if (value is IEnumerable)
            {
                int n = 0;
                foreach (object item in (IEnumerable)value)
                {
                    Console.WriteLine(indent + "[" + n++ + "]");
                    Print(item, indent + "  ");
                }
                return;
            }
            // Properties are printed one level deep; nested objects show only their ToString. A
            // throwing getter shows its message in parentheses instead of stopping the print.
            foreach (PropertyInfo p in value.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                object v;
                try
                {
                    v = p.GetValue(value);
                }
                catch (Exception ex)
                {
                    v = "(" + (ex.InnerException ?? ex).Message + ")";
                }
                Console.WriteLine(indent + p.Name + " = " + (v ?? "null"));
            }
        }

        /// <summary>
        /// 为事件建一个处理程序：打印事件名和参数
        /// </summary>
        private static Delegate Handler(EventInfo e)
        {
            // The handler is built to match each event's delegate type, whatever its parameters.
            MethodInfo invoke = e.EventHandlerType.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression body = Expression.Call(typeof(Program).GetMethod("OnEvent", BindingFlags.NonPublic | BindingFlags.Static),
                Expression.Constant(e.Name),
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
            if (invoke.ReturnType != typeof(void))
                body = Expression.Block(body, Expression.Default(invoke.ReturnType));
            return Expression.Lambda(e.EventHandlerType, body, ps).Compile();
        }

        private static void OnEvent(string name, object[] args)
        {
            // EventArgs print as their type name only. Other arguments print through ToString.
            Console.WriteLine("event " + name + "(" + string.Join(", ", args.Select(a => a is EventArgs ? a.GetType().Name : a ?? "null")) + ")");
        }
    }
}
