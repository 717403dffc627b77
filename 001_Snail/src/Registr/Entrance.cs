using System;
using System.IO;
using System.Reflection;

namespace Snail.Registr
{
    /// <summary>
    /// 按程序集文件创建对象的入口，创建的对象由 <see cref="CObject"/> 包装后调用其方法与属性。
    /// </summary>
    public class Entrance
    {
        /// <summary>
        /// 程序集文件（如：System.dll，或程序集文件的路径）
        /// </summary>
        public string AssemblyName { get; set; }

        /// <summary>
        /// 从程序集文件中创建指定类型的对象
        /// </summary>
        /// <param name="typeName">类型全称</param>
        /// <param name="args">构造函数的参数</param>
        /// <returns>包装对象</returns>
        public CObject Create(string typeName, params object[] args)
        {
            // An existing file path is loaded from that file. Otherwise the text is treated as an
            // assembly name with its extension dropped, so "System.dll" loads the assembly named
            // "System".
            Assembly assembly = File.Exists(AssemblyName) ? Assembly.LoadFrom(AssemblyName) : Assembly.Load(Path.GetFileNameWithoutExtension(AssemblyName));
            // Passing true makes an unknown type name throw here instead of handing null on to
            // object creation.
            return new CObject(this, SysActivator.CreateInstance(assembly.GetType(typeName, true), args));
        }
    }
}
