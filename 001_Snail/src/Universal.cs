using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Snail
{
	/// <summary>提供静态属性、方法的公共类。</summary>
	public static class Universal
	{
		static Universal()
		{
			// 数据类型处理程序集。此处表示 System 下的类型。
			_ToHandler.Add(
				typeof(byte),
				delegate(object value)
				{
					return Convert.ToByte(value);
				}
			);
			_ToHandler.Add(
				typeof(char),
				delegate(object value)
				{
					return Convert.ToChar(value);
				}
			);
			_ToHandler.Add(
				typeof(System.Int16),
				delegate(object value)
				{
					return Convert.ToInt16(value);
				}
			);
			_ToHandler.Add(
				typeof(System.Int32),
				delegate(object value)
				{
					return Convert.ToInt32(value);
				}
			);
			_ToHandler.Add(
				typeof(System.Int64),
				delegate(object value)
				{
					return Convert.ToInt64(value);
				}
			);
			_ToHandler.Add(
				typeof(System.SByte),
				delegate(object value)
				{
					return Convert.ToSByte(value);
				}
			);
			_ToHandler.Add(
				typeof(System.Double),
				delegate(object value)
				{
					return Convert.ToDouble(value);
				}
			);
			_ToHandler.Add(
				typeof(System.Single),
				delegate(object value)
				{
					return Convert.ToSingle(value);
				}
			);
			_ToHandler.Add(
				typeof(string),
				delegate(object value)
				{
					return Convert.ToString(value);
				}
			);
			_ToHandler.Add(
				typeof(System.UInt16),
				delegate(object value)
				{
					return Convert.ToUInt16(value);
				}
			);
			_ToHandler.Add(
				typeof(System.UInt32),
				delegate(object value)
				{
					return Convert.ToUInt32(value);
				}
			);
			_ToHandler.Add(
				typeof(System.UInt64),
				delegate(object value)
				{
					return Convert.ToUInt64(value);
				}
			);
			_ToHandler.Add(
				typeof(decimal),
				delegate(object value)
				{
					return Convert.ToDecimal(value);
				}
			);
			_ToHandler.Add(
				typeof(bool),
				delegate(object value)
				{
					return Convert.ToBoolean(value);
				}
			);
			_ToHandler.Add(
				typeof(System.DateTime),
				delegate(object value)
				{
					return Convert.ToDateTime(value);
				}
			);
			_ToHandler.Add(
				typeof(System.TimeSpan),
				delegate(object value)
				{
					return System.TimeSpan.Parse(value + string.Empty);
				}
			);
			// 公共属性搜索条件。
			BindingProperty = (BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
			// 公共方法搜索条件。
			BindingMethod = (BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.InvokeMethod | BindingFlags.CreateInstance | BindingFlags.GetField | BindingFlags.SetField | BindingFlags.GetProperty | BindingFlags.SetProperty | BindingFlags.PutDispProperty | BindingFlags.PutRefDispProperty | BindingFlags.ExactBinding | BindingFlags.SuppressChangeType | BindingFlags.OptionalParamBinding | BindingFlags.IgnoreReturn);
		}

		#region 方法

		/// <summary>将指定的数据追加到文件中。</summary>
		/// <param name="buffer">要追加的数据。</param>
		/// <param name="fullName">要追加的文件。</param>
		public static void Append(byte[] buffer, string fullName)
		{
			Universal.FileExt.Write(fullName, buffer, FileMode.Append);
		}

		/// <summary>将指定的数据的长度放在数据前面。</summary>
		/// <param name="bytes">要处理的数据。</param>
		/// <returns>数据的长度和数据值。</returns>
		public static byte[] AppendLength(byte[] bytes)
		{
			return Universal.Unite(
				BitConverter.GetBytes(bytes.Length),
				bytes
			);
		}

		/// <summary>将指定的数组里的每一项执行指定的方法得到的结果集合。</summary>
		/// <typeparam name="T">指定数组中的类型。</typeparam>
		/// <typeparam name="TResult">执行结果中的类型。</typeparam>
		/// <param name="array">指定的数组。</param>
		/// <param name="func">指定的方法。</param>
		/// <returns>执行结果集合。</returns>
		public static TResult[] Array<T, TResult>(IEnumerable<T> array, Function<T, TResult> func)
		{
			List<TResult> results = new List<TResult>();
			foreach (T t in array)
			{
				results.Add(func(t));
			}
			return results.ToArray();
		}

		/// <summary>返回指定数值的中文简体值。</summary>
		/// <param name="deci">要转换的数值。</param>
		/// <returns>数值的中文简体值。</returns>
		public static string Chinese(decimal deci)
		{
			string chinese = Chinese(deci, true);
			if (chinese.IndexOf("一十") == 0)
			{
				return chinese.Substring(1, chinese.Length - 1);
			}
			return chinese;
		}

		/// <summary>返回指定数值的中文简体值。</summary>
		/// <param name="deci">要转换的数值。</param>
		/// <param name="first">一个值，该值指示是否返回相应的数值。</param>
		/// <returns>数值的中文简体值。</returns>
		public static string Chinese(decimal deci, bool first)
		{
			bool flag = first;
			double rest = (double)((deci < new decimal(0)) ? (new decimal(0) - deci) : (new decimal(0) + deci));
			string text = string.Empty;
			if (rest >= Math.Pow(10.0, 3.0 * 9.0 + 1.0))
			{
				text = text + Universal.Chinese((decimal)Math.Floor(rest / Math.Pow(10.0, 3.0 * 9.0 + 1.0)), flag) + "京";
				rest %= Math.Pow(10.0, 3.0 * 9.0 + 1.0);
				flag = false;
			}
			if (rest < Math.Pow(10.0, 3.0 * 9.0 + 1.0) && rest >= Math.Pow(10.0, 16.0))
			{
				text = text + Universal.Chinese((decimal)Math.Floor(rest / Math.Pow(10.0, 16.0)), flag) + "兆";
				rest %= Math.Pow(10.0, 16.0);
				flag = false;
			}
			if (rest < Math.Pow(10.0, 16.0) && rest >= Math.Pow(10.0, 8.0))
			{
				text = text + Universal.Chinese((decimal)Math.Floor(rest / Math.Pow(10.0, 8.0)), flag) + "亿";
				rest %= Math.Pow(10.0, 8.0);
				flag = false;
			}
			if (rest < Math.Pow(10.0, 8.0) && rest >= Math.Pow(10.0, 4.0))
			{
				text = text + Universal.Chinese((decimal)Math.Floor(rest / Math.Pow(10.0, 4.0)), flag) + "万";
				rest %= Math.Pow(10.0, 4.0);
				flag = false;
			}
			if (rest < Math.Pow(10.0, 4.0))
			{
				if (rest >= Math.Pow(10.0, 3.0) || !flag)
				{
					text = text + (int)(rest / Math.Pow(10.0, 3.0)) + "千";
					rest %= Math.Pow(10.0, 3.0);
				}
				if (rest >= Math.Pow(10.0, 2.0) || text.Length > 0)
				{
					text = text + (int)(rest / Math.Pow(10.0, 2.0)) + "百";
					rest %= Math.Pow(10.0, 2.0);
				}
				if (rest >= Math.Pow(10.0, 1.0) || text.Length > 0)
				{
					text = text + (int)(rest / Math.Pow(10.0, 1.0)) + "十";
					rest %= Math.Pow(10.0, 1.0);
				}
				if (rest >= Math.Pow(10.0, 0.0) || text.Length > 0 || !flag)
				{
					text = text + (int)(rest / Math.Pow(10.0, 0.0));
					rest %= Math.Pow(10.0, 0.0);
				}
				text += "个";
				if (rest > 0.0 && first)
				{
					string fraction = (Math.Abs(deci) % 1).ToString("0.############################");
					text = text + "点" + Universal.ToChinese(fraction.Substring(2, fraction.Length - 2));
				}
				while (text.Contains("00") || text.Contains("0千") || text.Contains("0百") || text.Contains("0十"))
				{
					text = text.Replace("00", "0").Replace("0千", "0").Replace("0百", "0").Replace("0十", "0");
				}
				text = text.Replace("0个", string.Empty).Replace("个", string.Empty);
			}
			return ((deci < new decimal(0)) ? "负" : string.Empty) + Universal.ToChinese(text);
		}

		/// <summary>克隆一个对象。</summary>
		/// <typeparam name="To">要克隆的对象的类型。</typeparam>
		/// <param name="obj">要克隆的对象。</param>
		/// <returns>System . Object: 与此实例具有相同类型的新对象。</returns>
		public static To Clone<To>(object obj)
		{
			return (To)((ICloneable)obj).Clone();
		}

		/// <summary>克隆一个对象。</summary>
		/// <param name="obj">要克隆的对象。</param>
		/// <returns>System . Object: 与此实例具有相同类型的新对象。</returns>
		public static object Clone(object obj)
		{
			return ((ICloneable)obj).Clone();
		}

		/// <summary>获取复制指定的数组的指定数目的元素。</summary>
		/// <typeparam name="T">数组中元素的类型。</typeparam>
		/// <param name="source">复制其中元素的原始数组。</param>
		/// <param name="startIndex">指定源数组中开始复制的位置。</param>
		/// <returns>复制的元素数组。</returns>
		public static T[] Get<T>(T[] source, int startIndex)
		{
			return Universal.Get(source, startIndex, source.Length - startIndex);
		}

		/// <summary>获取复制指定的数组的指定数目的元素。</summary>
		/// <typeparam name="T">数组中元素的类型。</typeparam>
		/// <param name="source">复制其中元素的原始数组。</param>
		/// <param name="startIndex">指定源数组中开始复制的位置。</param>
		/// <param name="length">要复制的个数。</param>
		/// <returns>复制的元素数组。</returns>
		public static T[] Get<T>(T[] source, int startIndex, int length)
		{
			T[] newArray = new T[length];
			for (int index = 0; index < newArray.Length; index++)
			{
				newArray[index] = source[index + startIndex];
			}
			return newArray;
		}

		/// <summary>将一个字节组从一个字节组复制到另一个字节组。</summary>
		/// <param name="sourceBytes">原始字节数组。</param>
		/// <param name="newBytes">要复制到的新的字节数组。</param>
		/// <param name="sourceStartIndex">源字节数组中开始复制的位置。</param>
		/// <param name="sourceEndIndex">源字节数组中结束复制的位置。</param>
		/// <param name="newStartIndex">指定源字节数组中开始复制的位置。</param>
		public static void Copy(byte[] sourceBytes, byte[] newBytes, int sourceStartIndex, int sourceEndIndex, int newStartIndex)
		{
			int index = 0;
			for (int sourceIndex = sourceStartIndex; sourceIndex <= sourceEndIndex && sourceIndex < sourceBytes.Length; sourceIndex++)
			{
				newBytes[newStartIndex + index] = sourceBytes[sourceIndex];
				index++;
			}
		}

		/// <summary>从 <paramref name="source" /> 中获取数据。</summary>
		/// <param name="source">要寻找的对象。</param>
		/// <param name="index">要启动的索引。</param>
		/// <param name="length">要截取的长度。</param>
		/// <returns>截取的数据。</returns>
		public static byte[] Copy(byte[] source, int index, int length)
		{
			byte[] data = new byte[length];
			for (int i = index; i < index + length; i++)
			{
				data[i - index] = source[i];
			}
			return data;
		}

		/// <summary>将指定的源数据内容复制到目标数据中。</summary>
		/// <param name="source">复制的数据。</param>
		/// <param name="dest">目标数据。</param>
		/// <param name="index">复制的起始位置。</param>
		/// <param name="length">要复制的长度。</param>
		/// <param name="begin">目标数据的起始位置。</param>
		/// <returns>复制的元素个数。</returns>
		public static int CopyTo(byte[] source, byte[] dest, int index, int length, int begin)
		{
			int count = 0;
			for (int i = index; i < index + length; i++)
			{
				dest[begin + count++] = source[i];
			}
			return count;
		}

		/// <summary>使用 <see cref="Assembly"/> 类的一个实例创建类型 <typeparamref name="To"/> 的一个实例。</summary>
		/// <typeparam name="To">类型。</typeparam>
		/// <param name="assembly">程序集。</param>
		/// <param name="typeName">类型名。</param>
		/// <returns>类型的一个实例。</returns>
		public static To CreateInstance<To>(Assembly assembly, string typeName)
		{
			To to = (To)assembly.CreateInstance(typeName);
			if (to == null)
			{
				throw new Exception("未能从程序集 " + assembly.FullName + " 中加载指定的类型 " + typeName + "。");
			}
			return to;
		}

		/// <summary>使用指定区分大小写的搜索条件所指定的构造函数，动态创建类型 <typeparamref name="To" /> 的新实例，对应于与给定参数列表最匹配的构造函数。</summary>
		/// <typeparam name="To">类型。</typeparam>
		/// <param name="assembly">程序集。</param>
		/// <param name="typeName">类型名。</param>
		/// <param name="ignoreCase">指示是否区分大小写的值。true 则忽略；</param>
		/// <returns>类型的一个实例。</returns>
		public static To CreateInstance<To>(Assembly assembly, string typeName, bool ignoreCase)
		{
			To to = (To)assembly.CreateInstance(typeName, ignoreCase);
			if (to == null)
			{
				throw new Exception("未能从程序集 " + assembly.FullName + " 中加载指定的类型 " + typeName + "。");
			}
			return to;
		}

		/// <summary>使用指定类型的构造函数，以及指定的自变量和区域性特定信息，动态创建类型 <typeparamref name="To"/> 的新实例，对应于与给定自变量及其引用最匹配的构造函数。 </summary>
		/// <typeparam name="To">类型。</typeparam>
		/// <param name="assembly">程序集。</param>
		/// <param name="typeName">类型名。</param>
		/// <param name="args">自变量数组。</param>
		/// <returns>类型的一个实例。</returns>
		public static To CreateInstance<To>(Assembly assembly, string typeName, object[] args)
		{
			To to = (To)assembly.CreateInstance(typeName, false, BindingFlags.Instance | BindingFlags.Public, null, args, null, null);
			if (to == null)
			{
				throw new Exception("未能从程序集 " + assembly.FullName + " 中加载指定的类型 " + typeName + "。");
			}
			return to;
		}

		/// <summary>使用指定类型的构造函数，以及指定的激活特性、联编程序、自变量和区域性特定信息，动态创建类型 <typeparamref name="To"/> 的新实例，对应于与给定自变量及其引用最匹配的构造函数。</summary>
		/// <typeparam name="To">类型。</typeparam>
		/// <param name="assembly">程序集。</param>
		/// <param name="typeName">类型名。</param>
		/// <param name="ignoreCase">指示是否区分大小写的值。</param>
		/// <param name="args">自变量数组。</param>
		/// <returns>类型的一个实例。</returns>
		public static To CreateInstance<To>(Assembly assembly, string typeName, bool ignoreCase, object[] args)
		{
			To to = (To)assembly.CreateInstance(typeName, ignoreCase, BindingFlags.Instance | BindingFlags.Public, null, args, null, null);
			if (to == null)
			{
				throw new Exception("未能从程序集 " + assembly.FullName + " 中加载指定的类型 " + typeName + "。");
			}
			return to;
		}

		/// <summary>使用指定类型的构造函数，以及指定的激活特性、联编程序、自变量和区域性特定信息，动态创建类型 <typeparamref name="To"/> 的新实例，对应于与给定自变量及其引用最匹配的构造函数。</summary>
		/// <typeparam name="To">类型。</typeparam>
		/// <param name="assembly">程序集。</param>
		/// <param name="typeName">类型名。</param>
		/// <param name="ignoreCase">指示是否区分大小写的值。</param>
		/// <param name="bindingAttr">搜索条件。</param>
		/// <param name="binder">应用 bindingAttr 中指定的限制进行构造函数选择的联编程序。将 null 看作 System.Type.DefaultBinder。</param>
		/// <param name="args">自变量数组。</param>
		/// <param name="culture">控制原始类型转换的 <see cref="T:System.Globalization.CultureInfo"/> 的实例。</param>
		/// <param name="activationAttributes">可在常规特性中激活此构造函数的特性的数组。</param>
		/// <returns>类型的一个实例。</returns>
		public static To CreateInstance<To>(Assembly assembly, string typeName, bool ignoreCase, BindingFlags bindingAttr, Binder binder, object[] args, System.Globalization.CultureInfo culture, object[] activationAttributes)
		{
			To to = (To)assembly.CreateInstance(typeName, ignoreCase, bindingAttr, binder, args, culture, activationAttributes);
			if (to == null)
			{
				throw new Exception("未能从程序集 " + assembly.FullName + " 中加载指定的类型 " + typeName + "。");
			}
			return to;
		}

		/// <summary>转换一个值。</summary>
		/// <typeparam name="To">数据类型。</typeparam>
		/// <param name="obj">要转换的值。</param>
		/// <returns><typeparamref name="To"/> 类型的 <see cref="Object"/> 的一个值。</returns>
		public static object CTo<To>(object obj)
		{
			if (obj == null) return obj;
			Type type = typeof(To);
			return Universal.CTo(obj, type);
		}

		/// <summary>转换一个值。</summary>
		/// <param name="obj">要转换的值。</param>
		/// <param name="type">数据类型。</param>
		/// <returns><paramref name="type"/> 类型的 <see cref="Object"/> 的一个值。</returns>
		public static object CTo(object obj, Type type)
		{
			try
			{
				if (Universal.ToConvert != null
					&& Universal.ToConvert(type, ref obj))
				{
					return obj;
				}
				if (obj == null)
				{
					return obj;
				}
				if (type != null // 目标类型不为空。
					&& type.IsEnum // 目标类型为枚举类型。
				)
				{
					if (obj.GetType().FullName == typeof(int).FullName)
					{
						return obj;
					}
					// 枚举值转换。
					return Enum.Parse(type, obj.ToString());
				}
				if (type != null // 目标类型不为空。
					&& type == typeof(Image) // 目标类型为<see cref="Image"/>类型。
				&& obj is string // 要转换的对象类型为<see cref="String"/>类型。
				)
				{
					return Base64StringToImage((string)obj);
				}
				if (type != null // 目标类型不为空。
					&& type == typeof(string) // 目标类型为<see cref="String"/>类型。
				&& obj is Image // 要转换的对象类型为<see cref="Image"/>类型。
				)
				{
					return ImageToBase64String((Image)obj);
				}
			}
			catch (Exception err)
			{
				throw new Exception(
					err.Message
					+ "\r\n无法将 '" + obj.GetType().FullName + "' 类型"
					+ (type.FullName.Contains("[]") ? string.Empty : "(值:" + obj + ")")
					+ "转换成 '" + type.FullName + "' 类型。"
				);
			}
			if (ToHandler.ContainsKey(type)) // 如果目标类型包含在字典之中。
			{
				return ToHandler[type](obj);
			}
			return obj;
		}

		/// <summary>将字符串首字母小写。</summary>
		/// <param name="s">要转换的字符串。</param>
		/// <returns>首字母小写的字符串。</returns>
		public static string FisrtToLower(string s)
		{
			if (string.IsNullOrEmpty(s)) return s;
			return s.Substring(0, 1).ToLower() + s.Substring(1); 
		}

		/// <summary>将字符串首字母大写。</summary>
		/// <param name="s">要转换的字符串。</param>
		/// <returns>首字母大写的字符串。</returns>
		public static string FisrtToUpper(string s)
		{
			if (string.IsNullOrEmpty(s)) return s;
			return s.Substring(0, 1).ToUpper() + s.Substring(1);
		}

		/// <summary>获取指定对象的属性值所等同的属性。</summary>
		/// <typeparam name="T">返回的属性值的类型。</typeparam>
		/// <param name="synchronize">支持同步的对象。</param>
		/// <param name="property">对属性的描述。</param>
		/// <returns>指定属性的值。</returns>
		public static T GetSynchronizeProperty<T>(ISynchronizeInvoke synchronize, string property)
		{
			return Universal.GetUniversalProperty<T>(synchronize, synchronize, property);
		}

		/// <summary>获取指定对象的属性值所等同的属性。</summary>
		/// <param name="synchronize">支持同步的对象。</param>
		/// <param name="property">对属性的描述。</param>
		/// <returns>指定属性的值。</returns>
		public static object GetSynchronizeProperty(ISynchronizeInvoke synchronize, string property)
		{
			return Universal.GetUniversalProperty(synchronize, synchronize, property);
		}

		/// <summary>使用指定的搜索条件获取指定类型的无参数方法。</summary>
		/// <param name="type">指定类型。</param>
		/// <param name="name">无参数方法的名称。</param>
		/// <returns>指定类型的无参数方法。</returns>
		public static MethodInfo GetMethod(Type type, string name)
		{
			return Universal.GetMethod(type, name, new Type[0]);
		}

		/// <summary>使用指定的搜索条件获取指定类型的方法。</summary>
		/// <param name="type">指定类型。</param>
		/// <param name="name">方法的名称。</param>
		/// <param name="types">方法的参数的类型对象。</param>
		/// <returns>指定类型的方法。</returns>
		public static MethodInfo GetMethod(Type type, string name, Type[] types)
		{
			MethodInfo methodInfo = null;
			if (types == null)
			{
				methodInfo = type.GetMethod(name, Universal.BindingMethod);
			}
			else
			{
				methodInfo = type.GetMethod(name, Universal.BindingMethod, null, types, null);
			}
			if (methodInfo == null
				&& type.BaseType != null
			)
			{
				methodInfo = Universal.GetMethod(type.BaseType, name, types);
			}
			return methodInfo;
		}

		/// <summary>使用指定的搜索条件获取指定类型的属性。</summary>
		/// <param name="type">指定类型。</param>
		/// <param name="name">属性的名称。</param>
		/// <returns>指定类型的属性。</returns>
		public static PropertyInfo GetProperty(Type type, string name)
		{
			PropertyInfo propertyInfo = type.GetProperty(name, Universal.BindingProperty);
			if (propertyInfo == null)
			{
				throw new Exception("未在类型 '" + type.FullName + "' 找到属性 '" + name + "'。");
			}
			return propertyInfo;
		}

		/// <summary>获取对象指定名称的属性值。</summary>
		/// <typeparam name="To">对象指定属性的值。</typeparam>
		/// <param name="obj">对象。</param>
		/// <param name="name">属性名。</param>
		/// <returns>返回对象指定名称的属性值。</returns>
		public static To GetPropertyValue<To>(object obj, string name)
		{
			return (To)Universal.GetPropertyValue(obj, name);
		}

		/// <summary>获取对象指定名称的属性值。</summary>
		/// <param name="obj">对象。</param>
		/// <param name="name">属性名。</param>
		/// <returns>返回对象指定名称的属性值。</returns>
		public static object GetPropertyValue(object obj, string name)
		{
			return Universal.GetProperty(obj.GetType(), name).GetValue(obj, null);
		}

		/// <summary>获取指定的系统服务的执行文件的全称。</summary>
		/// <param name="serviceName">指定的系统服务的服务名称。</param>
		/// <returns>系统服务的执行文件的全称。</returns>
		public static string GetServiceImagePath(string serviceName)
		{
			Microsoft.Win32.RegistryKey registryKey = null;

			registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\" + serviceName);
			if (registryKey != null)
			{
				object imagePath = registryKey.GetValue("ImagePath");
				if (imagePath != null)
				{
					return imagePath + string.Empty;
				}
			}

			registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\ControlSet001\\Services\\" + serviceName);
			if (registryKey != null)
			{
				object imagePath = registryKey.GetValue("ImagePath");
				if (imagePath != null)
				{
					return imagePath + string.Empty;
				}
			}

			registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\ControlSet002\\Services\\" + serviceName);
			if (registryKey != null)
			{
				object imagePath = registryKey.GetValue("ImagePath");
				if (imagePath != null)
				{
					return imagePath + string.Empty;
				}
			}

			return null;
		}

		/// <summary>获取一个控件的标题高度。</summary>
		/// <param name="control">控件。</param>
		/// <returns>标题(title)高度。</returns>
		public static int GetTitleHeight(Control control)
		{
			return control.Height - control.ClientRectangle.Height;
		}

		/// <summary>获取当前类型的基类的基类类型。</summary>
		/// <param name="type">要获取的类型。</param>
		/// <returns>当前类型的基类的基类类型。</returns>
		public static System.Type GetTopBaseType(System.Type type)
		{
			if (type.BaseType == null)
			{
				return type;
			}
			return GetTopBaseType(type.BaseType);
		}

		/// <summary>继承 <see cref="System.Delegate"/> 类型的结果。</summary>
		/// <param name="type">类型。</param>
		/// <returns>类型为 true 则继承了 <see cref="System.Delegate"/> 类型。</returns>
		public static bool GetTypeIsDelegate(System.Type type)
		{
			if (type.FullName == typeof(System.Delegate).FullName)
			{
				return true;
			}
			if (type.BaseType == null)
			{
				return false;
			}
			return GetTypeIsDelegate(type.BaseType);
		}

		/// <summary>获取指定数组中对象的类型。</summary>
		/// <param name="args">指定数组。</param>
		/// <returns>数组中对象的类型类型。</returns>
		public static Type[] GetTypes(params object[] args)
		{
			List<Type> types = new List<Type>();
			foreach (object arg in args)
			{
				if (arg != null)
				{
					types.Add(arg.GetType());
				}
			}
			return types.ToArray();
		}

		/// <summary>获取指定对象的属性值所等同的属性。</summary>
		/// <param name="synchronize">支持同步的对象。</param>
		/// <param name="invoke">调用的对象。</param>
		/// <param name="property">对属性的描述。</param>
		/// <returns>指定属性的值。</returns>
		public static object GetUniversalProperty(ISynchronizeInvoke synchronize, object invoke, string property)
		{
			if (synchronize == null) // 如果对象是空的。
			{
				return Universal.GetPropertyValue(invoke, property); // 调用对象，并等待返回值。
			}
			if (synchronize.InvokeRequired == false) // 如果对象不需要调度。
			{
				return Universal.GetPropertyValue(invoke, property); // 调用对象，并等待返回值。
			}
			return synchronize.Invoke(
				(GetSynchronizePropertyHandler)Universal.GetUniversalProperty, 
				new object[] { synchronize, invoke, property }
			);
		}

		/// <summary>获取指定对象的属性值所等同的属性。</summary>
		/// <typeparam name="T">返回的属性值的类型。</typeparam>
		/// <param name="synchronize">支持同步的对象。</param>
		/// <param name="invoke">调用的对象。</param>
		/// <param name="property">对属性的描述。</param>
		/// <returns>指定属性的值。</returns>
		public static T GetUniversalProperty<T>(ISynchronizeInvoke synchronize, object invoke, string property)
		{
			return (T)Universal.GetUniversalProperty(synchronize, invoke, property);
		}

		/// <summary>确定当前类型是否与指定数据类型相同。</summary>
		/// <typeparam name="To">数据类型。</typeparam>
		/// <param name="obj">要测试的对象。</param>
		/// <returns>如果当前类型和 <typeparamref name="To"/> 相同，则为 true；否则为 false。</returns>
		public static bool If<To>(object obj)
		{
			return If(obj, typeof(To));
		}

		/// <summary>确定当前类型是否与指定数据类型相同。</summary>
		/// <param name="obj">要测试的对象。</param>
		/// <param name="type">数据类型。</param>
		/// <returns>如果当前类型和 <paramref name="type"/> 相同，则为 true；否则为 false。</returns>
		public static bool If(object obj, Type type)
		{
			if(obj == null)
			{
				return false;
			}
			if(obj is System.Type)
			{
				return (obj as System.Type).FullName.Equals(type.FullName);
			}
			return obj.GetType().FullName.Equals(type.FullName);
		}

		/// <summary>确定当前值是否在指定列表中。</summary>
		/// <typeparam name="T">类型。</typeparam>
		/// <param name="value">要测试的值。</param>
		/// <param name="args">当前值所在的列表。</param>
		/// <returns>当前值所是否在指定列表中。</returns>
		public static bool In<T>(IEnumerable<T> args, T value) 
		{
			return Universal.InOf<T>(value, args);
		}

		/// <summary>确定当前值是否在指定列表中。</summary>
		/// <typeparam name="T">类型。</typeparam>
		/// <param name="value">要测试的值。</param>
		/// <param name="args">当前值所在的列表。</param>
		/// <returns>当前值所是否在指定列表中。</returns>
		public static bool InOf<T>(T value, IEnumerable<T> args)
		{
			if(args == null)
			{
				return false;
			}
			List<T> list = new List<T>();
			list.AddRange(args);
			return list.FindIndex(
				delegate(T p)
				{
					return p.Equals(value);
				}
			) > -1;
		}

		/// <summary>执行一个无返回值的方法数组。</summary>
		/// <typeparam name="T">传入参数类型。</typeparam>
		/// <param name="arg">传入参数。不存在传入参数值时为 null 。</param>
		/// <param name="expr">指定的方法数组。</param>
		public static void Invoke<T>(T arg, params Action<T>[] expr)
		{
			foreach (Action<T> a in expr)
			{
				a(arg);
			}
		}

		/// <summary>执行一个有返回值的方法数组。</summary>
		/// <typeparam name="T">传入参数类型。</typeparam>
		/// <typeparam name="TResult">方法有效值类型。</typeparam>
		/// <param name="arg">传入参数。不存在传入参数值时为 null 。</param>
		/// <param name="expr">指定的方法数组。</param>
		/// <returns>由执行返回值类型组成的数组。</returns>
		public static TResult[] Invoke<T, TResult>(T arg, params Function<T, TResult>[] expr)
		{
			List<TResult> results = new List<TResult>();
			foreach (Function<T, TResult> function in expr)
			{
				results.Add(function(arg));
			}
			return results.ToArray();
		}

		/// <summary>执行一个方法数组。</summary>
		/// <typeparam name="T">传入参数类型。</typeparam>
		/// <param name="arg">传入参数。不存在传入参数值时为 null 。</param>
		/// <param name="expr">指定的方法数组。</param>
		/// <returns>由执行返回值组成的数组。</returns>
		public static object[] Invoke<T>(T arg, params Function<T>[] expr)
		{
			List<object> results = new List<object>();
			foreach (Function<T> function in expr)
			{
				results.Add(function(arg));
			}
			return results.ToArray();
		}

		/// <summary>执行一个无返回值的方法。</summary>
		/// <typeparam name="T">传入参数类型。</typeparam>
		/// <param name="arg">传入参数。不存在传入参数值时为 null 。</param>
		/// <param name="expr">指定的方法。</param>
		public static void Invoke<T>(T arg, Action<T> expr)
		{
			Universal.Invoke(arg, new Action<T>[] { expr });
		}

		/// <summary>执行一个方法。</summary>
		/// <typeparam name="T">传入参数类型。</typeparam>
		/// <param name="arg">传入参数。不存在传入参数值时为 null 。</param>
		/// <param name="expr">指定的方法。</param>
		/// <returns>执行结果。</returns>
		public static object Invoke<T>(T arg, Function<T> expr)
		{
			object[] results = Universal.Invoke(arg, new Function<T>[] { expr });
			if (results.Length > 0)
			{
				return results[0];
			}
			return null;
		}

		/// <summary>执行一个有返回值的方法。</summary>
		/// <typeparam name="T">传入参数类型。</typeparam>
		/// <typeparam name="TResult">执行结果得类型。</typeparam>
		/// <param name="arg">传入参数。不存在传入参数值时为 null 。</param>
		/// <param name="expr">指定的方法。</param>
		/// <returns>执行结果。</returns>
		public static TResult Invoke<T, TResult>(T arg, Function<T, TResult> expr)
		{
			TResult[] results = Universal.Invoke(arg, new Function<T, TResult>[] { expr });
			if (results.Length > 0)
			{
				return results[0];
			}
			return default(TResult);
		}

		/// <summary>执行一个无返回值的方法。</summary>
		/// <param name="synchronize">支持同步的对象。</param>
		/// <param name="expr">指定的无返回值的方法。</param>
		public static void InvokeSynchronizeFunc(ISynchronizeInvoke synchronize, Action<ISynchronizeInvoke> expr)
		{
			if (synchronize == null) // 如果对象是空的。
			{
				expr(synchronize); // 调用对象，并等待返回值。
			}
			else
			{
				if (synchronize.InvokeRequired == false) // 如果对象不需要调度。
				{
					expr(synchronize); // 调用对象，并等待返回值。
				}
				else
				{
					synchronize.Invoke((ActionSynchronizeHandler)Universal.InvokeSynchronizeFunc, new object[] { synchronize, expr });
				}
			}
		}

		/// <summary>执行一个有返回值的方法。</summary>
		/// <typeparam name="T">方法有效值类型。</typeparam>
		/// <param name="synchronize">支持同步的对象。</param>
		/// <param name="expr">指定的有返回值的方法。</param>
		/// <returns>执行结果。</returns>
		public static T InvokeSynchronizeFunc<T>(ISynchronizeInvoke synchronize, Function<ISynchronizeInvoke> expr)
		{
			return (T)Universal.InvokeSynchronizeFunc(synchronize, expr);
		}

		/// <summary>执行一个有返回值的方法。</summary>
		/// <param name="synchronize">支持同步的对象。</param>
		/// <param name="expr">指定的有返回值的方法。</param>
		/// <returns>执行结果。</returns>
		public static object InvokeSynchronizeFunc(ISynchronizeInvoke synchronize, Function<ISynchronizeInvoke> expr)
		{
			if (synchronize == null) // 如果对象是空的。
			{
				return expr(synchronize); // 调用对象，并等待返回值。
			}
			if (synchronize.InvokeRequired == false) // 如果对象不需要调度。
			{
				return expr(synchronize); // 调用对象，并等待返回值。
			}
			return synchronize.Invoke(
				(InvokeSynchronizeHandler)Universal.InvokeSynchronizeFunc, 
				new object[] { synchronize, expr }
			);
		}

		/// <summary>获取当前对象中的方法的引用。</summary>
		/// <typeparam name="T">指定返回结果的类型。</typeparam>
		/// <param name="synchronize">支持同步的对象。</param>
		/// <param name="method">方法的名称。</param>
		/// <param name="args">参数列表。</param>
		/// <returns>方法执行的本身返回值。</returns>
		public static T InvokeSynchronizeMethod<T>(ISynchronizeInvoke synchronize, string method, params object[] args)
		{
			return Universal.InvokeUniversalMethod<T>(synchronize, synchronize, method, args);
		}

		/// <summary>获取当前对象中的方法的引用。</summary>
		/// <param name="synchronize">支持同步的对象。</param>
		/// <param name="method">方法的名称。</param>
		/// <param name="args">参数列表。</param>
		/// <returns>方法执行的本身返回值。</returns>
		public static object InvokeSynchronizeMethod(ISynchronizeInvoke synchronize, string method, params object[] args)
		{
			return Universal.InvokeUniversalMethod(synchronize, synchronize, method, args);
		}

		/// <summary>使用指定参数和具体绑定及特定区性文化特征的联编程序来执行指定对象指定名称的方法。</summary>
		/// <param name="obj">对象。</param>
		/// <param name="name">方法名。</param>
		/// <param name="args">方法参数。</param>
		/// <returns>执行结果。</returns>
		public static object InvokeMethod(object obj, string name, params object[] args)
		{
			Type type = obj.GetType();

			Type[] types = new Type[args.Length];
			
			for (int i = 0; i < args.Length; i++)
			{
				types.SetValue(args[i] == null ? typeof(object) : args[i].GetType(), i);
			}

			MethodInfo methodInfo = Universal.GetMethod(type, name, types.Length == 0 ? null : types);

			if (methodInfo == null)
			{
				throw new Exception("未在类型 '" + type.FullName + "' 及所有父类中搜索到方法或搜索带有指定参数的个数、顺序和类型的方法 '" + name + "'。");
			}

			return methodInfo.Invoke(obj, args);
		}

		/// <summary>使用指定参数和具体绑定及特定区性文化特征的联编程序来执行指定对象指定名称的方法。</summary>
		/// <typeparam name="To">返回结果的类型。</typeparam>
		/// <param name="obj">对象。</param>
		/// <param name="name">方法名。</param>
		/// <param name="args">方法参数。</param>
		/// <returns>执行结果。</returns>
		public static To InvokeMethod<To>(object obj, string name, params object[] args)
		{
			return (To)Universal.InvokeMethod(obj, name, args);
		}

		/// <summary>获取当前对象中的方法的引用。</summary>
		/// <typeparam name="T">指定返回结果的类型。</typeparam>
		/// <param name="synchronize">支持同步的对象。</param>
		/// <param name="invoke">调用的对象。</param>
		/// <param name="method">方法的名称。</param>
		/// <param name="args">参数列表。</param>
		/// <returns>方法执行的本身返回值。</returns>
		public static T InvokeUniversalMethod<T>(ISynchronizeInvoke synchronize, object invoke, string method, params object[] args)
		{
			return (T)Universal.InvokeUniversalMethod(synchronize, invoke, method, args);
		}

		/// <summary>获取当前对象中的方法的引用。</summary>
		/// <param name="synchronize">支持同步的对象。</param>
		/// <param name="invoke">调用的对象。</param>
		/// <param name="method">方法的名称。</param>
		/// <param name="args">参数列表。</param>
		/// <returns>方法执行的本身返回值。</returns>
		public static object InvokeUniversalMethod(ISynchronizeInvoke synchronize, object invoke, string method, params object[] args)
		{
			if (synchronize == null) // 如果对象是空的。
			{
				return Universal.InvokeMethod(invoke, method, args); // 调用对象，并等待返回值。
			}
			if (synchronize.InvokeRequired == false) // 如果对象不需要调度。
			{
				return Universal.InvokeMethod(invoke, method, args); // 调用对象，并等待返回值。
			}
			return synchronize.Invoke(
				(InvokeSynchronizeMethodHandler)Universal.InvokeUniversalMethod, 
				new object[] { synchronize, invoke, method, args }
			);
		}

		/// <summary>确定当前类型是否能转换成指定数据类型。</summary>
		/// <typeparam name="To">数据类型。</typeparam>
		/// <param name="obj">要测试的对象。</param>
		/// <returns>如果当前类型和 <typeparamref name="To"/> 能转换，则为 true；否则为 false。</returns>
		public static bool Is<To>(object obj)
		{
			return Universal.Is(obj, typeof(To));
		}

		/// <summary>确定当前类型是否能转换成指定数据类型。</summary>
		/// <param name="obj">要测试的对象。</param>
		/// <param name="type">数据类型。</param>
		/// <returns>如果当前类型和 <paramref name="type"/> 能转换，则为 true；否则为 false。</returns>
		public static bool Is(object obj, Type type)
		{
			try
			{
				if (obj != null)
				{
					Universal.CTo(obj, type);
				}
				else
				{
					return false;
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>用指定值替换 null 值。</summary>
		/// <typeparam name="T">指定类型。</typeparam>
		/// <param name="obj">要检查是否为 null 的值。</param>
		/// <param name="defaultValue">如果第一个参数为 null，则返回该值。</param>
		/// <returns>如果 <paramref name="obj"/> 为 null 则为 <paramref name="defaultValue"/>；
		/// 否则为 <paramref name="obj"/>。</returns>
		public static T IsNull<T>(T obj, T defaultValue) 
		{
			if(obj != null)
			{
				return obj;
			}
			return defaultValue; 
		}

		/// <summary>指示指定的字符串是 null 还是 System.String.Empty 字符串。</summary>
		/// <param name="value">要测试的字符串。</param>
		/// <returns>如果为 true 则为 null 或 System.String.Empty 字符串;否则为false。</returns>
		public static bool IsNullOrEmpty(string value)
		{
			return string.IsNullOrEmpty(value);
		}

		/// <summary>指示指定的字符串是 null、空还是仅由空白字符组成。</summary>
		/// <param name="value">要测试的字符串。</param>
		/// <returns>如果为 true 则为 null、空还是仅由空白字符组成;否则为false。</returns>
		public static bool IsNullOrWhiteSpace(string value)
		{
			if(value != null)
			{
				for (int i = 0; i < value.Length; i++)
				{ 
					if (!char.IsWhiteSpace(value[i]))
					{
						return false;
					}  
				}
			}
			return true;
		}

		/// <summary>将一个字节组反转从一个字节组复制到另一个字节组。</summary>
		/// <param name="bytes">原始字节数组。</param>
		/// <param name="newbytes">要复制到的新的字节数组。</param>
		/// <param name="sourceStartIndex">源字节数组中开始复制的位置。</param>
		/// <param name="sourceEndIndex">源字节数组中结束复制的位置。</param>
		/// <param name="newStartIndex">指定源字节数组中开始复制的位置。</param>
		public static void ReserverCopy(byte[] bytes, byte[] newbytes, int sourceStartIndex, int sourceEndIndex, int newStartIndex)
		{
			int index = 0;
			for (int sourceIndex = sourceStartIndex; sourceIndex >= sourceEndIndex && sourceIndex >= 0; sourceIndex--)
			{
				newbytes[newStartIndex + index] = bytes[sourceIndex];
				index++;
			}
		}

		/// <summary>设置是否启动控制关闭按钮的状态。</summary>
		/// <param name="form">当前窗体。</param>
		/// <param name="enable">是否启动控制关闭按钮的状态值。</param>
		public static void SetCloseButtonEnabled(Form form, bool enable)
		{
			IntPtr sysMenuHandle = Snail.Winapi.Form.GetSystemMenu(form.Handle, enable);
			int itemCount = Snail.Winapi.Form.GetMenuItemCount(sysMenuHandle);
			Snail.Winapi.Form.RemoveMenu(sysMenuHandle, itemCount - 1, 1024);
			Snail.Winapi.Form.RemoveMenu(sysMenuHandle, itemCount - 2, 1024);
		}

		public static void SetSynchronizeProperty<T>(ISynchronizeInvoke synchronize, string property, T value)
		{
			Universal.SetUniversalProperty(synchronize, synchronize, property, value);
		}

		public static void SetSynchronizeProperty(ISynchronizeInvoke synchronize, string property, object value)
		{
			Universal.SetUniversalProperty(synchronize, synchronize, property, value);
		}

		/// <summary>设置对象指定名称的属性值。</summary>
		/// <param name="obj">对象。</param>
		/// <param name="name">属性名。</param>
		/// <param name="value">具有给定名称属性的值。</param>
		public static void SetPropertyValue(object obj, string name, object value)
		{
			Universal.GetProperty(obj.GetType(), name).SetValue(obj, value, null);
		}

		/// <summary>获取指定对象的属性值所等同的属性。</summary>
		/// <typeparam name="T">实际的属性值的类型。</typeparam>
		/// <param name="synchronize">支持同步的对象。</param>
		/// <param name="invoke">调用的对象。</param>
		/// <param name="property">对属性的描述。</param>
		/// <param name="value">具有给定名称的属性的新值。</param>
		public static void SetUniversalProperty<T>(ISynchronizeInvoke synchronize, object invoke, string property, T value)
		{
			Universal.SetUniversalProperty(synchronize, invoke, property, (object)value);
		}

		/// <summary>获取指定对象的属性值所等同的属性。</summary>
		/// <param name="synchronize">支持同步的对象。</param>
		/// <param name="invoke">调用的对象。</param>
		/// <param name="property">对属性的描述。</param>
		/// <param name="value">具有给定名称的属性的新值。</param>
		public static void SetUniversalProperty(ISynchronizeInvoke synchronize, object invoke, string property, object value)
		{
			if (!synchronize.InvokeRequired) // 如果对象不需要调度。
			{
				Universal.SetPropertyValue(invoke, property, value); // 调用对象，并等待返回值。
			}
			else
			{
				synchronize.Invoke(
					(SetSynchronizePropertyHandler)Universal.SetUniversalProperty,
					new object[] { synchronize, invoke, property, value }
				);
			}
		}

		/// <summary>强制转换一个值。</summary>
		public static T[] To<F, T>(IEnumerable<F> array)
		{
			List<T> to = new List<T>();
			foreach (F t in array)
			{
				to.Add(Universal.To<T>(t));
			}
			return to.ToArray();
		}

		/// <summary>强制转换类型。</summary>
		/// <typeparam name="T">类型。</typeparam>
		/// <param name="array">对象数组。</param>
		/// <returns>指定类型的对象数组。</returns>
		public static T[] To<T>(IEnumerable<T> array)
		{
			List<T> to = new List<T>();
			foreach (T t in array)
			{
				to.Add(Universal.To<T>(t));
			}
			return to.ToArray();
		}

		/// <summary>转换一个值。</summary>
		/// <typeparam name="T">数据类型。</typeparam>
		/// <param name="obj">要转换的值。</param>
		/// <returns><typeparamref name="T"/> 类型的一个值。</returns>
		public static T To<T>(object obj)
		{
			return (T)Universal.CTo<T>(obj);
		}

		/// <summary>转换一个整数。</summary>
		/// <typeparam name="T">数据类型。</typeparam>
		/// <param name="value">要转换的整数。</param>
		/// <param name="format">要转换的整数的数字进制格式。</param>
		/// <returns>转换后的数字类型。</returns>
		public static T To<T>(int value, BinaryFormat format)
		{
			if (format == BinaryFormat.Binary)
			{
				return To<T>((object)Convert.ToString(value, 2));
			}
			if (format == BinaryFormat.Decimal)
			{
				return To<T>((object)Convert.ToString(value, 10));
			}
			if (format == BinaryFormat.HexNumber)
			{
				return To<T>((object)Convert.ToString(value, 16));
			}
			if (format == BinaryFormat.Octal)
			{
				return To<T>((object)Convert.ToString(value, 8));
			}
			return To<T>((object)value);
		}

		/// <summary>转换一个值。</summary>
		/// <typeparam name="T">数据类型。</typeparam>
		/// <param name="obj">要转换的值。</param>
		/// <param name="defaultValue">如果无法转换，默认值将为返回的值。</param>
		/// <returns><typeparamref name="T"/> 类型的一个值。</returns>
		public static T To<T>(object obj, T defaultValue) 
		{
			try
			{
				return (T)Universal.CTo<T>(obj);
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>转换一个值。</summary>
		/// <param name="obj">要转换的值。</param>
		/// <param name="To">数据类型。</param>
		/// <returns><paramref name="To"/> 类型的 <see cref="Object"/> 的一个值。</returns>
		public static object To(object obj, Type To)
		{
			return Universal.CTo(obj, To);
		}

		/// <summary>转换一个值。</summary>
		/// <param name="obj">要转换的值。</param>
		/// <param name="type">数据类型。</param>
		/// <param name="defaultValue">如果无法转换，默认值将为返回的值。</param>
		/// <returns><paramref name="type"/> 类型的 <see cref="Object"/> 的一个值。</returns>
		public static object To(object obj, Type type, object defaultValue)
		{
			try
			{
				return Universal.CTo(obj, type);
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>将指定的对象转换为数字的中文简体值。</summary>
		/// <param name="obj">要转换的对象。</param>
		/// <returns>数字的中文简体值。</returns>
		public static string ToChinese(object obj)
		{
			return (obj + string.Empty).Replace("0", "零").Replace("1", "一").Replace("2", "二").Replace("3", "三").Replace("4", "四").Replace("5", "五").Replace("6", "六").Replace("7", "七").Replace("8", "八").Replace("9", "九");
		}
		
		/// <summary>获取与当前类型对应的 <see cref="DbType"/> 类型。</summary>
		/// <param name="type">当前类型。</param>
		/// <returns>如果存在与当前类型对应的 <see cref="DbType"/> 类型的一个值。如果不存在则返回 <see cref="DbType.Object"/>。</returns>
		public static DbType ToDbType(System.Type type)
		{
			try
			{
				return (DbType)Enum.Parse(typeof(DbType), type.Name);
			}
			catch
			{
				return DbType.Object;
			}
		}
		
		/// <summary>转换一个枚举值。</summary>
		/// <typeparam name="T">枚举类型。</typeparam>
		/// <param name="s">枚举值的字符串形式。</param>
		/// <returns>枚举成员。</returns>
		public static T ToEnum<T>(string s)
		{
			if (!typeof(T).IsEnum)
			{
				throw new Exception(typeof(T).FullName + " 非枚举类型。");
			}
			return (T)Enum.Parse(typeof(T), s);
		}

		/// <summary>转换成整数。</summary>
		/// <param name="bytes">要转换的字节码。</param>
		/// <param name="offset">起始转换的位置。</param>
		/// <param name="size">总共转换多少个字节。</param>
		/// <returns>byte[] 转换后的整数。</returns>
		public static int ToInt32(byte[] bytes, int offset, int size)
		{
			int result = 0;
			int shift = 8 * (size - 1);
			for (int index = 0; index < size; index++)
			{
				result |= (bytes[offset + index] & 255) << shift;
				shift -= 8;
			}
			return result;
		}

		/// <summary>将字符数组中的元素连成一个字符串。</summary>
		/// <param name="chars">字符数组。</param>
		/// <returns>将字符数组中的元素连成的一个字符串。</returns>
		public static string Join(char[] chars)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			foreach (char a in chars)
			{
				stringBuilder.Append(a);
			}
			return stringBuilder.ToString();
		}

		/// <summary>将对象中的元素，使用指定的分隔符连成一个字符串。</summary>
		/// <typeparam name="To">要转换的数据类型。</typeparam>
		/// <param name="array">元素。</param>
		/// <returns>将对象中的元素连成的一个字符串。</returns>
		public static string Join<To>(IEnumerable<To> array)
		{
			return Universal.Join(array, " ");
		}

		/// <summary>将对象中的元素，使用指定的分隔符连成一个字符串。</summary>
		/// <typeparam name="To">要转换的数据类型。</typeparam>
		/// <param name="array">元素。</param>
		/// <param name="s">分隔符。</param>
		/// <returns>将对象中的元素连成的一个字符串。</returns>
		public static string Join<To>(IEnumerable<To> array, string s)
		{
			string join = string.Empty;
			foreach (To t in array)
			{
				join = join + t + string.Empty + s;
			}
			if (!string.IsNullOrEmpty(join))
			{
				return join.Substring(0, join.Length - s.Length);
			}
			return join;
		}

		/// <summary>将枚举集合中的元素顺序排序后组成一个新的数组。</summary>
		/// <typeparam name="To">枚举集合中的元素的类型。</typeparam>
		/// <param name="array">枚举集合。</param>
		/// <returns>枚举集合中的元素排序后组成的一个新的数组。</returns>
		public static To[] TurnOf<To>(IEnumerable<To> array)
		{
			return Universal.TurnOf(array, true);
		}

		/// <summary>将枚举集合中的元素顺序或逆序排序后组成一个新的数组。</summary>
		/// <typeparam name="To">枚举集合中的元素的类型。</typeparam>
		/// <param name="array">枚举集合。</param>
		/// <param name="sort">指示是否为顺序。值为 true 则为顺序；否则为 false 。</param>
		/// <returns>枚举集合中的元素排序后组成的一个新的数组。</returns>
		public static To[] TurnOf<To>(IEnumerable<To> array, bool sort)
		{
			List<To> sorts = new List<To>();
			sorts.AddRange(array);
			if (sort)
			{
				sorts.Sort();
			}
			else
			{
				sorts.Reverse();
			}
			return sorts.ToArray();
		}

		/// <summary>将指定的数据合并成一个数组。</summary>
		/// <typeparam name="To">枚举集合中的元素的类型。</typeparam>
		/// <param name="arrays">一个或多个要合并的数据。</param>
		/// <returns>将指定的数据合并成一个数组。</returns>
		public static To[] Unite<To>(params IEnumerable<To>[] arrays)
		{
			List<To> arrayList = new List<To>();
			foreach (IEnumerable<To> newArray in arrays)
			{
				arrayList.AddRange(newArray);
			}
			return arrayList.ToArray();
		}

		/// <summary>重新写入文件内容。</summary>
		/// <param name="buffer">文件内容。</param>
		/// <param name="fullName">文件路径。</param>
		/// <returns>True：成功写入，文件已重写，False：写入失败。</returns>
		public static bool WriteNewFile(byte[] buffer, string fullName)
		{
			try
			{
				if (File.Exists(fullName))
				{
					File.Delete(fullName);
				}
				using (FileStream fs = File.Create(fullName))
				{
					fs.Write(buffer, 0, buffer.Length);
					fs.Close();
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>将指定的图片文件转换为 Base64 字符串。</summary>
		/// <param name="imageFileName">图片文件。</param>
		/// <returns>图片的 Base64 字符串。</returns>
		public static string ImageToBase64String(string imageFileName)
		{
			return Universal.ImageToBase64String(new Bitmap(imageFileName));
		}

		/// <summary>将指定的图片以 JPEG 格式转换为 Base64 字符串。</summary>
		/// <param name="image">图片。</param>
		/// <returns>图片的 Base64 字符串。</returns>
		public static string ImageToBase64String(Image image)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
				byte[] buffer = ms.ToArray();
				ms.Close();
				return Convert.ToBase64String(buffer);
			}
		}

		/// <summary>将 Base64 字符串转换为图片。</summary>
		/// <param name="inputStr">图片的 Base64 字符串。</param>
		/// <returns>图片。</returns>
		public static Image Base64StringToImage(string inputStr)
		{
			byte[] buffer = Convert.FromBase64String(inputStr);
			using (MemoryStream ms = new MemoryStream(buffer))
			using (Image source = new Bitmap(ms))
			{
				// 复制一份，使图片不再依赖已关闭的流。
				Image image = new Bitmap(source);
				ms.Close();
				return image;
			}
		}

		#endregion

		/// <summary aoa="fi">公共方法搜索条件。</summary>
		public static BindingFlags BindingMethod
		{
			get { return _bindingMethod; }
			set { _bindingMethod = value; }
		}

		/// <summary aoa="fi">公共属性搜索条件。</summary>
		public static BindingFlags BindingProperty
		{
			get { return _bindingProperty; }
			set { _bindingProperty = value; }
		}

		/// <summary aoa="fi">系统类型列表。</summary>
		public static IList<Type> SystemTypeList
		{
			get { return _systemTypeList; }
			set { _systemTypeList = value; }
		}

		/// <summary aoa="fi">数据类型处理程序集</summary>
		public static Dictionary<Type, Function<object>> ToHandler
		{
			get { return _ToHandler; }
		}

		/// <summary>类型转换事件。</summary>
		public static event UniversalToHandler ToConvert;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static BindingFlags _bindingMethod;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static BindingFlags _bindingProperty;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static Dictionary<Type, Function<object>> _ToHandler = new Dictionary<Type, Function<object>>();
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static IList<Type> _systemTypeList = new List<Type>
		{
			typeof(Object),
			typeof(byte),
			typeof(char),
			typeof(Int16),
			typeof(Int32),
			typeof(Int64),
			typeof(SByte),
			typeof(double),
			typeof(float),
			typeof(string),
			typeof(UInt16),
			typeof(UInt32),
			typeof(UInt64),
			typeof(decimal),
			typeof(bool),
			typeof(DateTime),
			typeof(TimeSpan)
		};

		/// <summary>基底。</summary>
		public const decimal Base = 10m;

		/// <summary>the class of the dataextensions.</summary>
		public static class DataExt
		{
			/// <summary>将命令添加到命令文本中。</summary>
			/// <param name="command">命令。</param>
			/// <param name="parameters">要添加命令文本中的命令。</param>
			public static IDbCommand AddRange(IDbCommand command, params IDbDataParameter[] parameters)
			{
				if (parameters != null)
				{
					foreach (IDbDataParameter parameter in parameters)
					{
						if (parameter != null)
						{
							command.Parameters.Add(parameter);
						}
					}
				}
				return command;
			}

			/// <summary>复制数据。</summary>
			/// <param name="table">数据表。</param>
			/// <param name="columns">列。</param>
			/// <returns>已复制列的数据表。</returns>
			public static DataTable Copy(DataTable table, params DataColumn[] columns)
			{
				DataTable newTable = NewTable(table, columns);
				return DataExt.Copy(table, newTable);
			}

			/// <summary>复制数据。</summary>
			/// <param name="table">数据表。</param>
			/// <param name="newTable">新复制到的数据表。</param>
			/// <returns>已复制的数据。</returns>
			public static DataTable Copy(DataTable table, DataTable newTable)
			{
				foreach (DataRow row in table.Rows)
				{
					newTable.Rows.Add(DataExt.NewRow(newTable, row));
				}
				return newTable;
			}

			/// <summary>复制数据。</summary>
			/// <param name="table">数据表。</param>
			/// <param name="captions">已复制的数据的列头文本。</param>
			/// <param name="columnNames">已复制的数据的列名。</param>
			/// <param name="dataTypes">已复制的数据中包含的字段的类型。</param>
			/// <returns>已复制列的数据表。</returns>
			public static DataTable Copy(DataTable table, string[] captions, string[] columnNames, Type[] dataTypes)
			{
				DataTable newTable = DataExt.NewTable(table, captions, columnNames, dataTypes);
				return DataExt.Copy(table, newTable);
			}

			/// <summary>复制数据。</summary>
			/// <param name="table">数据表。</param>
			/// <param name="captions">已复制的数据的列头文本。</param>
			/// <param name="columnNames">已复制的数据的列名。</param>
			/// <param name="dataTypes">已复制的数据中包含的字段的类型。</param>
			/// <param name="startIndex">已复制的数据的列头文本、已复制的数据的列名和已复制的数据中包含的字段的类型的参数分别右移位置的索引。</param>
			/// <returns>已复制列的数据表。</returns>
			public static DataTable Copy(DataTable table, string[] captions, string[] columnNames, Type[] dataTypes, int startIndex)
			{
				DataTable newTable = DataExt.NewTable(table, captions, columnNames, dataTypes, startIndex);
				return DataExt.Copy(table, newTable);
			}

			/// <summary>Fill data from database to a dataset.</summary>
			/// <param name="adapter">The adapter of data.</param>
			/// <returns>A data set用SQL语句adapter所代表的字符串来填充DataSet,如果指定了一个DataTable则只填充指定的DataTable,否则缺省填充DataSet的"Table"表..</returns>
			public static DataSet FillSet(IDbDataAdapter adapter)
			{
				DataSet set = new DataSet();
				((DbDataAdapter)adapter).Fill(set);
				return set;
			}

			/// <summary>Fill data from database to a dataset with the given table name.</summary>
			/// <param name="adapter">The adapter of data.</param>
			/// <param name="srcTable">The table name.</param>
			/// <returns>A data set用SQL语句adapter所代表的字符串来填充DataSet,如果指定了一个DataTable则只填充指定的DataTable,否则缺省填充DataSet的"Table"表..</returns>
			public static DataSet FillSet(IDbDataAdapter adapter, string srcTable)
			{
				DataSet set = new DataSet();
				((DbDataAdapter)adapter).Fill(set, srcTable);
				return set;
			}

			/// <summary>Fill data from database to a dataset with the given table name.</summary>
			/// <param name="adapter">The adapter of data.</param>
			/// <param name="startRecord">The index of you want to get.</param>
			/// <param name="maxRecords">The max record count will get.</param>
			/// <param name="srcTable">The table name.</param>
			/// <returns>A data set用SQL语句adapter所代表的字符串来填充DataSet,如果指定了一个DataTable则只填充指定的DataTable,否则缺省填充DataSet的"Table"表..</returns>
			public static DataSet FillSet(IDbDataAdapter adapter, int startRecord, int maxRecords, string srcTable)
			{
				DataSet set = new DataSet();
				((DbDataAdapter)adapter).Fill(set, startRecord, maxRecords, srcTable);
				return set;
			}

			/// <summary>Fill data from database to a data table.</summary>
			/// <param name="adapter">The adapter of data.</param>
			/// <returns>A data table填充 DataTable.</returns>
			public static DataTable FillTable(IDbDataAdapter adapter)
			{
				DataTable table = new DataTable();
				((DbDataAdapter)adapter).Fill(table);
				return table;
			}

			/// <summary>Fill data from database to a data table with the given table name.</summary>
			/// <param name="adapter">The adapter of data.</param>
			/// <param name="srcTable">The table name.</param>
			/// <returns>A data table and fill by the srcTable.</returns>
			public static DataTable FillTable(IDbDataAdapter adapter, string srcTable)
			{
				DataTable table = new DataTable(srcTable);
				((DbDataAdapter)adapter).Fill(table);
				return table;
			}

			/// <summary>Fill data from database to a data table with the given table name.</summary>
			/// <param name="adapter">The adapter of data.</param>
			/// <param name="startRecord">The index of you want to get.</param>
			/// <param name="maxRecords">The max record count will get.</param>
			/// <param name="srcTable">The table name.</param>
			/// <returns>A data table.</returns>
			public static DataTable FillTable(IDbDataAdapter adapter, int startRecord, int maxRecords, string srcTable)
			{
				DataSet set = new DataSet();
				((DbDataAdapter)adapter).Fill(set, startRecord, maxRecords, srcTable);
				return set.Tables[0];
			}

			/// <summary>将特定行中指定列的值转换为指定的类型。</summary>
			/// <param name="row">特定行。</param>
			/// <param name="field">指定列。</param>
			/// <param name="type">值的类型。</param>
			/// <returns>row 中 field 指定的列并转换为 type 类型的值。</returns>
			public static object GetCell(DataRow row, string field, string type)
			{
				string value = "System.Object";
				if (type != null)
				{
					value = type;
				}
				return Universal.To(row[field], Type.GetType(value));
			}

			/// <summary>使用提供的值加载 DataRow。</summary>
			/// <param name="row">要添加值的数据行。</param>
			/// <param name="itemArray">要向新的数据行添加的值列表。</param>
			/// <returns>已添加值的数据行。</returns>
			public static DataRow Load(DataRow row, params object[] itemArray)
			{
				row.ItemArray = itemArray;
				return row;
			}

			/// <summary>字段。</summary>
			/// <param name="column">数据列。</param>
			/// <returns>字段。</returns>
			public static DataColumn NewColumn(DataColumn column)
			{
				return DataExt.NewColumn(
					column,
					column.Caption,
					column.ColumnName,
					column.DataType
				);
			}

			/// <summary>字段。</summary>
			/// <param name="column">数据列。</param>
			/// <param name="caption">列头文本。</param>
			/// <param name="columnName">列名。</param>
			/// <param name="dataType">列中存储的数据的类型。</param>
			/// <returns>字段。</returns>
			public static DataColumn NewColumn(DataColumn column, string caption, string columnName, Type dataType)
			{
				return new DataColumn
				{
					AllowDBNull = column.AllowDBNull,
					AutoIncrement = column.AutoIncrement,
					AutoIncrementSeed = column.AutoIncrementSeed,
					AutoIncrementStep = column.AutoIncrementStep,
					Caption = caption,
					ColumnMapping = column.ColumnMapping,
					ColumnName = columnName,
					DataType = dataType,
					DateTimeMode = column.DateTimeMode,
					DefaultValue = column.DefaultValue,
					Expression = column.Expression,
					MaxLength = column.MaxLength,
					Namespace = column.Namespace,
					Prefix = column.Prefix,
					ReadOnly = column.ReadOnly,
					Site = column.Site,
					Unique = column.Unique,
				};
			}

			/// <summary>行。</summary>
			/// <param name="row">数据行。</param>
			/// <returns>行。</returns>
			public static DataRow NewRow(DataRow row)
			{
				return DataExt.Load(
					row.Table.NewRow(),
					row.ItemArray
				);
			}

			/// <summary>行。</summary>
			/// <param name="newRow">新的空数据行。</param>
			/// <param name="row">数据行。</param>
			/// <returns>行。</returns>
			public static DataRow NewRow(DataRow newRow, DataRow row)
			{
				return DataExt.Load(
					newRow,
					row.ItemArray
				);
			}

			/// <summary>行。</summary>
			/// <param name="table">数据表。</param>
			/// <param name="row">数据行。</param>
			/// <returns>行。</returns>
			public static DataRow NewRow(DataTable table, DataRow row)
			{
				return DataExt.Load(
					table.NewRow(),
					row.ItemArray
				);
			}

			/// <summary>行。</summary>
			/// <param name="table">数据表。</param>
			/// <param name="itemArray">要向新的数据行添加的值列表。</param>
			/// <returns>行。</returns>
			public static DataRow NewRow(DataTable table, params object[] itemArray)
			{
				return DataExt.Load(
					table.NewRow(),
					itemArray
				);
			}

			/// <summary>数据表。</summary>
			/// <param name="table">数据表。</param>
			/// <param name="columns">字段。</param>
			/// <returns>数据表。</returns>
			public static DataTable NewTable(DataTable table, params DataColumn[] columns)
			{
				DataTable newTable = new DataTable(table.TableName);
				for (int index = 0; index < table.Columns.Count; index++)
				{
					DataColumn column = table.Columns[index];
					foreach (DataColumn newColumn in columns)
					{
						if (column.ColumnName.Equals(newColumn.ColumnName))
						{
							column = newColumn;
							break;
						}
					}
					newTable.Columns.Add(
						DataExt.NewColumn(column)
					);
				}
				return newTable;
			}

			/// <summary>数据表。</summary>
			/// <param name="table">数据表。</param>
			/// <param name="captions">已复制的数据的列头文本。</param>
			/// <param name="columnNames">已复制的数据的列名。</param>
			/// <param name="dataTypes">已复制的数据中包含的字段的类型。</param>
			/// <returns>数据表。</returns>
			public static DataTable NewTable(DataTable table, string[] captions, string[] columnNames, Type[] dataTypes)
			{
				return DataExt.NewTable(table, captions, columnNames, dataTypes, 0);
			}

			/// <summary>数据表。</summary>
			/// <param name="table">数据表。</param>
			/// <param name="captions">已复制的数据的列头文本。</param>
			/// <param name="columnNames">已复制的数据的列名。</param>
			/// <param name="dataTypes">已复制的数据中包含的字段的类型。</param>
			/// <param name="startIndex">已复制的数据的列头文本、已复制的数据的列名和已复制的数据中包含的字段的类型的参数分别右移位置的索引。</param>
			/// <returns>数据表。</returns>
			public static DataTable NewTable(DataTable table, string[] captions, string[] columnNames, Type[] dataTypes, int startIndex)
			{
				DataTable newTable = new DataTable(table.TableName);
				for (int i = 0; i < table.Columns.Count; i++)
				{
					DataColumn column = table.Columns[i];
					Type type = column.DataType;
					string caption = column.Caption;
					string columnName = column.ColumnName;
					if (i >= startIndex && i < dataTypes.Length + startIndex)
					{
						type = dataTypes[i - startIndex];
					}
					if (i >= startIndex && i < captions.Length + startIndex)
					{
						caption = captions[i - startIndex];
					}
					if (i >= startIndex && i < columnNames.Length + startIndex)
					{
						columnName = columnNames[i - startIndex];
					}
					newTable.Columns.Add(
						DataExt.NewColumn(column, caption, columnName, type)
					);
				}
				return newTable;
			}

			/// <summary>离线读取CSV(逗号分隔文件)文件 </summary>
			/// <param name="table">数据表。</param>
			/// <param name="csv">路径。</param>
			/// <returns>数据。</returns>
			public static DataTable ReadCSV(DataTable table, string csv)
			{
				FileInfo fileInfo = new FileInfo(csv);
				if (!fileInfo.Exists)
				{
					throw new Exception("文件 '" + fileInfo.FullName + "' 不存在。");
				}
				if (Universal.FileExt.Areusing(fileInfo))
				{
					throw new Exception("文件 '" + fileInfo.FullName + "' 正在使用中。");
				}
				// 分析记录：逗号分隔，双引号内的逗号、换行照原样，两个双引号为一个双引号；第一条记录为列名。
				string text = File.ReadAllText(fileInfo.FullName, Encoding.Default);
				List<string> fields = new List<string>();
				StringBuilder field = new StringBuilder();
				string[] names = null;
				bool quoted = false;
				for (int i = 0; i <= text.Length; i++)
				{
					char c = i < text.Length ? text[i] : '\n';
					if (quoted)
					{
						if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
						{
							field.Append(c);
							i++;
						}
						else if (c == '"')
						{
							quoted = false;
						}
						else
						{
							field.Append(c);
						}
					}
					else if (c == '"')
					{
						quoted = true;
					}
					else if (c == ',' || c == '\n')
					{
						fields.Add(field.ToString());
						field.Length = 0;
						if (c == '\n' && (fields.Count > 1 || fields[0].Length > 0))
						{
							if (names == null)
							{
								names = fields.ToArray();
								foreach (string name in names)
								{
									if (!table.Columns.Contains(name))
									{
										table.Columns.Add(name);
									}
								}
							}
							else
							{
								DataRow row = table.NewRow();
								for (int j = 0; j < names.Length && j < fields.Count; j++)
								{
									row[names[j]] = fields[j].Length == 0 ? (object)DBNull.Value : fields[j];
								}
								table.Rows.Add(row);
							}
						}
						if (c == '\n')
						{
							fields.Clear();
						}
					}
					else if (c != '\r')
					{
						field.Append(c);
					}
				}
				return table;
			}

			/// <summary>Convert DataRow to T Entity.</summary>
			/// <typeparam name="T">Entity class.</typeparam>
			/// <param name="row">DataRow.</param>
			/// <param name="convertMode">Convert mode.</param>
			/// <returns>T Entity class.</returns>
			public static T ToObject<T>(DataRow row, ConvertMode convertMode)
			{
				T to = SysActivator.CreateInstance<T>();
				switch (convertMode)
				{
					// table中列数比对象属性个数少。
					case ConvertMode.Column:
						for (int i = 0; i < row.Table.Columns.Count; i++)
						{
							// 通过表中的列数读取类中相应的属性值。
							try
							{
								PropertyInfo propertyInfo = to.GetType().GetProperty(row.Table.Columns[i].ColumnName);
								propertyInfo.SetValue(to, Universal.To(row[row.Table.Columns[i].ColumnName], propertyInfo.PropertyType), null);
							}
							catch (Exception)
							{
								throw new Exception("类型 '" + typeof(T).FullName + "' 不存在属性 '" + row.Table.Columns[i].ColumnName + "'。");
							}
						}
						break;
					// table中列数比对象属性个数多。
					case ConvertMode.Property:
						PropertyInfo[] objProp = to.GetType().GetProperties();
						foreach (PropertyInfo propertyInfo in objProp)
						{
							try
							{
								propertyInfo.SetValue(to, Universal.To(row[propertyInfo.Name], propertyInfo.PropertyType), null);
							}
							catch (Exception)
							{
								throw new Exception("System.Data.DataTable 不存在列 '" + propertyInfo.Name + "'。");
							}
						}
						break;
					case ConvertMode.Public:
						PropertyInfo[] objProp2 = to.GetType().GetProperties();
						foreach (PropertyInfo propertyInfo in objProp2)
						{
							if (row.Table.Columns.Contains(propertyInfo.Name))
							{
								propertyInfo.SetValue(to, Universal.To(row[propertyInfo.Name], propertyInfo.PropertyType), null);
							}
						}
						break;
				}
				return to;
			}

			/// <summary>DataTable转换为型。</summary>
			/// <typeparam name="T">实际类型。</typeparam>
			/// <param name="table">DataTable。</param>
			/// <param name="index">索引。</param>
			/// <returns>实际类型的对象。</returns>
			public static T ToObject<T>(DataTable table, int index)
			{
				T obj = SysActivator.CreateInstance<T>();
				Type t = obj.GetType();
				for (int i = 0; i < table.Columns.Count; i++)
				{
					if (t.GetProperty(table.Columns[i].ColumnName) == null)
					{
						throw new Exception("未在对象 '" + t.FullName + "' 找到 '" + table.Columns[i].ColumnName + "' 属性，无法完成转换。");
					}
					// 避免空值传入。
					if (table.Rows[index][i] != DBNull.Value)
					{
						t.GetProperty(table.Columns[i].ColumnName).SetValue(obj, Universal.To(table.Rows[index][i], t.GetProperty(table.Columns[i].ColumnName).PropertyType), null);
					}
				}
				return obj;
			}

			/// <summary>DataTable转换为型。</summary>
			/// <typeparam name="T">实际类型。</typeparam>
			/// <param name="table">DataTable。</param>
			/// <returns>实际类型的对象。</returns>
			public static T[] ToObjects<T>(DataTable table)
			{
				List<T> list = new List<T>();
				for (int i = 0; i < table.Rows.Count; i++)
				{
					list.Add(ToObject<T>(table, i));
				}
				return list.ToArray();
			}

			/// <summary>Convert IDataReader to DataTable.</summary>
			/// <param name="reader">IDataReader.</param>
			/// <returns>DataTable.</returns>
			public static DataTable ToTable(IDataReader reader)
			{
				DataTable tbl = new DataTable();
				int col;
				for (col = 0; col < reader.FieldCount; col++)
				{
					DataColumn t = new DataColumn();
					t.DataType = reader.GetFieldType(col);
					t.ColumnName = reader.GetName(col);
					tbl.Columns.Add(t);
				}
				while (reader.Read())
				{
					DataRow r = tbl.NewRow();
					for (col = 0; col < reader.FieldCount; col++)
					{
						r[col] = reader[col];
					}
					tbl.Rows.Add(r);
					r = null;
				}
				reader.Close();
				return tbl;
			}

			/// <summary>离线写入CSV(逗号分隔文件)文件。</summary>
			/// <param name="table">数据表。</param>
			/// <param name="csv">路径。</param>
			public static void WriteCSV(DataTable table, string csv)
			{
				// 读取列名。
				string strline = "";
				StringBuilder sb = new StringBuilder();
				int colCount = table.Columns.Count;
				string[] a = new string[colCount];
				for (int i = 0; i < colCount; i++)
				{
					a[i] = table.Columns[i].ColumnName;
				}
				strline = string.Join(",", a);
				sb.Append(strline);
				// 加入文件。
				using (StreamWriter sw = new StreamWriter(csv, true, Encoding.Default))
				{
					sw.WriteLine(sb.ToString());
					sw.Close();
				}
				// 读取数据。
				foreach (DataRow dr in table.Rows)
				{
					a = new string[colCount];
					sb = new StringBuilder();
					// 修改读取到的值来避免在excel中出现格式不匹配。
					for (int i = 0; i < colCount; i++)
					{
						if (dr[i] == DBNull.Value || dr[i] == null)
						{
							a[i] = string.Empty;
						}
						else
						{
							string csvs = dr[i].ToString().Replace("\"", "\"\"");
							if (csvs.IndexOf(',') >= 0)
							{
								a[i] = string.Format("\"{0}\"", csvs);
							}
							else if (csvs.IndexOf('\r') >= 0)
							{
								a[i] = string.Format("\"{0}\"", csvs);
							}
							else if (csvs.IndexOf('\n') >= 0)
							{
								a[i] = string.Format("\"{0}\"", csvs);
							}
							else if (csvs.IndexOf('"') >= 0)
							{
								a[i] = string.Format("\"{0}\"", csvs);
							}
							else if (csvs != csvs.Trim())
							{
								a[i] = string.Format("\"{0}\"", csvs);
							}
							else
							{
								a[i] = dr[i].ToString();
							} 
						}
					}
					strline = string.Join(",", a);
					sb.Append(strline);
					// 加入文件
					using (StreamWriter sw = new StreamWriter(csv, true, Encoding.Default))
					{
						sw.WriteLine(sb.ToString());
						sw.Close();
					}
				}
			}
		}

		/// <summary>The class of files extensions.</summary>
		public static class FileExt
		{
			// 获取文件MD5值
			public static string GetTheMD5Value(string fileName)
			{
				try
				{
					using (FileStream file = new FileStream(fileName, System.IO.FileMode.Open))
					{
						MD5 md5 = new MD5CryptoServiceProvider();
						byte[] retVal = md5.ComputeHash(file);
						file.Close();
						StringBuilder sb = new StringBuilder();
						for (int i = 0; i < retVal.Length; i++)
						{
							sb.Append(retVal[i].ToString("x2"));
						}
						return sb.ToString();
					}
				}
				catch (Exception ex)
				{
					throw new Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
				}
			}

			/// <summary>附加文本内容。</summary>
			/// <param name="file">文件。</param>
			/// <param name="contents">文本内容。</param>
			public static void Append(FileInfo file, string contents)
			{
				using (StreamWriter sw = new StreamWriter(file.FullName, true))
				{
					sw.Write(contents);
					sw.Flush();
					sw.Close();
				}
			}

			/// <summary>将指定的字符串附加到文件中。</summary>
			/// <param name="file">文件。</param>
			/// <param name="contents">要附加到文件的文本。</param>
			/// <param name="encoding">字符的编码。</param>
			public static void Append(FileInfo file, string contents, Encoding encoding)
			{
				using (StreamWriter sw = new StreamWriter(file.FullName, true, encoding))
				{
					sw.Write(contents);
					sw.Flush();
					sw.Close();
				}
			}

			/// <summary>将指定的字符串追加到文件，如果文件尚不存在则创建该文件。</summary>
			/// <param name="file">文件。</param>
			/// <param name="contents">要追加到文件的字符串。</param>
			public static void AppendAllText(FileInfo file, string contents)
			{
				File.AppendAllText(file.FullName, contents);
			}

			/// <summary>将指定的字符串追加到文件，如果文件尚不存在则创建该文件。</summary>
			/// <param name="file">文件。</param>
			/// <param name="contents">要追加到文件的字符串。</param>
			/// <param name="encoding">要使用的字符编码。</param>
			public static void AppendAllText(FileInfo file, string contents, Encoding encoding)
			{
				File.AppendAllText(file.FullName, contents, encoding);
			}

			/// <summary>附加一行文本内容。</summary>
			/// <param name="file">文件。</param>
			/// <param name="contents">文本内容。</param>
			public static void AppendLine(FileInfo file, string contents)
			{
				Universal.FileExt.Append(file, contents + "\r\n");
			}

			/// <summary>将指定的字符串附加到文件中。 创建或打开文件。</summary>
			/// <param name="file">文件。</param>
			/// <param name="contents">写入文件的文本内容。</param>
			/// <param name="encoding">字符的编码。</param>
			public static void AppendLine(FileInfo file, string contents, Encoding encoding)
			{
				Universal.FileExt.Append(file, contents + "\r\n", encoding);
			}

			/// <summary>附加新行的文本内容。</summary>
			/// <param name="file">文件。</param>
			/// <param name="contents">文本内容。</param>
			public static void AppendNewLine(FileInfo file, string contents)
			{
				Universal.FileExt.Append(file, "\r\n" + contents);
			}

			/// <summary>将指定的字符串附加到文件中。 创建或打开文件。</summary>
			/// <param name="file">文件。</param>
			/// <param name="contents">写入文件的文本内容。</param>
			/// <param name="encoding">字符的编码。</param>
			public static void AppendNewLine(FileInfo file, string contents, Encoding encoding)
			{
				Universal.FileExt.Append(file, "\r\n" + contents, encoding);
			}

			/// <summary>文件正在使用。</summary>
			/// <param name="file">文件。</param>
			/// <returns>如果文件正在使用为true。</returns>
			public static bool Areusing(FileInfo file)
			{
				return Universal.FileExt.Areusing(file.FullName);
			}

			/// <summary>文件正在使用。</summary>
			/// <param name="fullName">文件。</param>
			/// <returns>如果文件正在使用为true。</returns>
			public static bool Areusing(string fullName)
			{
				if (File.Exists(fullName))
				{
					try
					{
						using (FileStream fs = new FileStream(fullName, FileMode.Open, FileAccess.Read, FileShare.None))
						{
							fs.Close();
						}
						return false;
					}
					catch (Exception)
					{
						return true;
					}
				}
				else
				{
					return false;
				}
			}

			/// <summary>复制目录。</summary>
			/// <param name="directory">目录。</param>
			/// <param name="directoryName">要写入的完整路径。</param>
			public static void Copy(DirectoryInfo directory, string directoryName)
			{
				Universal.FileExt.Copy(directory, directoryName, false);
			}

			/// <summary>复制文件。</summary>
			/// <param name="file">文件。</param>
			/// <param name="directoryName">要写入的完整路径。</param>
			public static void Copy(FileInfo file, string directoryName)
			{
				file.CopyTo(directoryName + "\\" + file.Name);
			}

			/// <summary>复制目录。</summary>
			/// <param name="directory">目录。</param>
			/// <param name="directoryName">要写入的完整路径。</param>
			/// <param name="overwrite">如果您希望覆盖现有文件，则为true；否则，为false。</param>
			public static void Copy(DirectoryInfo directory, string directoryName, bool overwrite)
			{
				FileInfo[] files = directory.GetFiles();
				string newFileName = directoryName + "\\" + directory.Name;
				if (!Directory.Exists(newFileName))
				{
					Directory.CreateDirectory(newFileName);
				}
				foreach (FileInfo file in files)
				{
					Universal.FileExt.Copy(file, newFileName, overwrite);
				}
				DirectoryInfo[] directories = directory.GetDirectories();
				foreach (DirectoryInfo subdirectory in directories)
				{
					Universal.FileExt.Copy(subdirectory, newFileName, overwrite);
				}
			}

			/// <summary>复制文件。</summary>
			/// <param name="file">文件。</param>
			/// <param name="directoryName">要写入的完整路径。</param>
			/// <param name="overwrite">如果您希望覆盖现有文件，则为true；否则，为false。</param>
			public static void Copy(FileInfo file, string directoryName, bool overwrite)
			{
				file.CopyTo(directoryName + "\\" + file.Name, overwrite);
			}

			/// <summary>格式化文件大小。</summary>
			/// <param name="length">文件大小。</param>
			/// <returns>格式后的文件大小。</returns>
			public static string FormatSize(long length)
			{
				if (length < 0L)
				{
					throw new ArgumentOutOfRangeException("filesize");
				}
				if (length >= 1073741824L)
				{
					return string.Format(
						"{0:0.##} GB",
						(double)length / 1.073741824E+09
					);
				}
				if (length >= 1048576L)
				{
					return string.Format(
						"{0:0.##} MB",
						(double)length / 1.048576E+06
					);
				}
				if (length >= 1024L)
				{
					return string.Format(
						"{0:0.##} KB",
						(double)length / 1024
					);
				}
				return string.Format(
					"{0:0.##} Bytes",
					(double)length
				);
			}

			/// <summary>格式化目录大小。</summary>
			/// <param name="directory">目录。</param>
			/// <returns>格式后的目录大小。</returns>
			public static string FormatSize(DirectoryInfo directory)
			{
				return Universal.FileExt.FormatSize(Universal.FileExt.GetLength(directory));
			}

			/// <summary>格式化文件大小。</summary>
			/// <param name="file">文件。</param>
			/// <returns>格式后的文件大小。</returns>
			public static string FormatSize(FileInfo file)
			{
				return Universal.FileExt.FormatSize(file.Length);
			}

			/// <summary>获取目录的图标。</summary>
			/// <returns>Icon 用于指定的目录的 System . Drawing . Icon 或 null (如果获取失败) 。</returns>
			public static Icon GetDirectoryIcon()
			{
				SHFILEINFO sfi = new SHFILEINFO();
				IntPtr retVal = Snail.Winapi.Systeminter.SHGetFileInfo("", 0, ref sfi, (uint)Marshal.SizeOf(sfi), (uint)SHGFI.SHGFI_ICON);
				if (retVal.Equals(IntPtr.Zero))
				{
					return null;
				}
				return Icon.FromHandle(sfi.hIcon); 
			}

			/// <summary>获取文件的图标。</summary>
			/// <param name="fullName">文件。</param>
			/// <returns>Icon 用于指定的文件 fullname 的 System . Drawing . Icon 或 null (如果指定文件 fullname 无效) 。</returns>
			public static Icon GetFileIcon(string fullName)  
			{  
				// 定义文件信息为空。   
				SHFILEINFO sfi = new SHFILEINFO();  
				IntPtr retVal = Snail.Winapi.Systeminter.SHGetFileInfo(fullName, 0, ref sfi, (uint)Marshal.SizeOf(sfi), (uint)(SHGFI.SHGFI_ICON | SHGFI.SHGFI_USEFILEATTRIBUTES));
				if (retVal.Equals(IntPtr.Zero))
				{
					return null; 
				}
				return Icon.FromHandle(sfi.hIcon);  
			}

			/// <summary>获取目录大小。</summary>
			/// <param name="directory">目录。</param>
			/// <returns>目录大小。</returns>
			public static long GetLength(DirectoryInfo directory)
			{
				long dirlength = 0L;
				foreach (FileInfo file in directory.GetFiles())
				{
					dirlength += file.Length;
				}
				foreach (DirectoryInfo subdirectory in directory.GetDirectories())
				{
					dirlength += Universal.FileExt.GetLength(subdirectory);
				}
				return dirlength;
			}

			/// <summary>获取目录大小。</summary>
			/// <param name="directory">目录。</param>
			/// <returns>目录大小。</returns>
			public static string GetSize(DirectoryInfo directory)
			{
				if (!directory.Exists)
				{
					return "0KB";
				}
				long dirlength = Universal.FileExt.GetLength(directory);
				if (dirlength > 1073741824L)
				{
					return Convert.ToString(Math.Round((0.0 + dirlength) / 1.073741824E+09, 2)) + "GB";
				}
				if (dirlength > 1048576L)
				{
					return Convert.ToString(Math.Round((0.0 + dirlength) / 1.048576E+06, 2)) + "MB";
				}
				return Convert.ToString(Math.Round((0.0 + dirlength) / 1024, 2)) + "KB";
			}

			/// <summary>移动目录。</summary>
			/// <param name="directory">目录。</param>
			/// <param name="directoryName">要移动到的目录名称。</param>
			public static void Move(DirectoryInfo directory, string directoryName)
			{
				if (directoryName.ToLower().IndexOf(directory.Root.Name.ToLower()) != 0)
				{
					Universal.FileExt.Copy(directory, directoryName, true);
					directory.Delete(true);
				}
				else
				{
					directory.MoveTo(directoryName + "\\" + directory.Name);
				}
			}

			/// <summary>移动文件。</summary>
			/// <param name="file">文件。</param>
			/// <param name="directoryName">要移动到的目录名称。</param>
			public static void Move(FileInfo file, string directoryName)
			{
				file.MoveTo(directoryName + "\\" + file.Name);
			}

			/// <summary>打开目录。</summary>
			/// <param name="directory">目录。</param>
			public static void OpenDirectory(DirectoryInfo directory)
			{
				if (directory.Exists)
				{
					System.Diagnostics.Process.Start(directory.FullName);
				}
			}

			/// <summary>打开文件。</summary>
			/// <param name="file">文件。</param>
			public static void OpenFile(FileInfo file)
			{
				if (file.Exists)
				{
					System.Diagnostics.Process.Start(file.FullName);
				}
			}

			/// <summary>读取文件返回字节数组。</summary>
			/// <param name="fullName">文件。</param>
			/// <returns>文件内容。</returns>
			public static byte[] Read(string fullName)
			{
				FileInfo fileInfo = new FileInfo(fullName);
				byte[] buffer = new byte[fileInfo.Length];
				using (FileStream fs = new FileStream(fullName, FileMode.Open, FileAccess.Read))
				{
					fs.Read(buffer, 0, buffer.Length);
					fs.Flush();
					fs.Close();
				}
				return buffer;
			}

			/// <summary>打开一个二进制文件，将文件的内容读入一个字节数组，然后关闭该文件。</summary>
			/// <param name="file">文件。</param>
			/// <returns>包含文件内容的字节数组。</returns>
			public static byte[] ReadAllBytes(FileInfo file)
			{
				return File.ReadAllBytes(file.FullName);
			}

			/// <summary>打开一个文本文件，读取文件的所有行，然后关闭该文件。</summary>
			/// <param name="file">文件。</param>
			/// <returns>一个字符串数组，包括文件的所有行。</returns>
			public static string[] ReadAllLines(FileInfo file)
			{
				return File.ReadAllLines(file.FullName);
			}

			/// <summary>打开一个文本文件，读取文件的所有行，然后关闭该文件。</summary>
			/// <param name="file">文件。</param>
			/// <param name="encoding">应用到文件内容的编码。</param>
			/// <returns>一个字符串数组，包括文件的所有行。</returns>
			public static string[] ReadAllLines(FileInfo file, Encoding encoding)
			{
				return File.ReadAllLines(file.FullName, encoding);
			}

			/// <summary>打开一个文本文件，读取文件的所有行，然后关闭该文件。</summary>
			/// <param name="file">文件。</param>
			/// <returns>一个字符串，包含文件的所有内容。</returns>
			public static string ReadAllText(FileInfo file)
			{
				return File.ReadAllText(file.FullName);
			}

			/// <summary>打开一个文本文件，读取文件的所有行，然后关闭该文件。</summary>
			/// <param name="file">文件。</param>
			/// <param name="encoding">应用到文件内容的编码。</param>
			/// <returns>一个字符串，包含文件的所有内容。</returns>
			public static string ReadAllText(FileInfo file, Encoding encoding)
			{
				return File.ReadAllText(file.FullName, encoding);
			}

			/// <summary>读取文本文档内容。</summary>
			/// <param name="fullName">文件。</param>
			/// <returns>文本文档内容。</returns>
			public static string ReadText(string fullName)
			{
				return Universal.FileExt.ReadText(fullName, Encoding.Default);
			}

			/// <summary>读取文本文档的内容。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="encoding">编码。</param>
			/// <returns>文档的内容。</returns>
			public static string ReadText(string fullName, Encoding encoding)
			{
				string contents = string.Empty;
				try
				{
					if (File.Exists(fullName)) // 如果文件存在。
					{
						using (StreamReader sr = new StreamReader(fullName, encoding))
						{
							contents = sr.ReadToEnd();
							sr.Close();
						}
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
				return contents;
			}

			/// <summary>读取文件到指定行。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="number">指定行。</param>
			/// <returns>指定行。</returns>
			public static string ReadToMark(string fullName, int number)
			{
				return Universal.FileExt.ReadToMark(fullName, number, Encoding.Default);
			}

			/// <summary>读取文件，开始于以指定字符串开始的一行文本，到文件末尾，并使该字符串返回。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="mark">指定字符串。</param>
			/// <returns>开始于以指定字符串开始的一行文本，到文件末尾，并使该字符串返回。</returns>
			public static string ReadToMark(string fullName, string mark)
			{
				return Universal.FileExt.ReadToMark(fullName, mark, Encoding.Default);
			}

			/// <summary>读取指定行，到指定的文件尾行。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="Number">指定的文件开始行。</param>
			/// <param name="EndNumber">指定的文件结束行。</param>
			/// <returns>指定开始行，到指定的文件结束行。</returns>
			public static string ReadToMark(string fullName, int Number, int EndNumber)
			{
				return Universal.FileExt.ReadToMark(fullName, Number, EndNumber, Encoding.Default);
			}

			/// <summary>读取指定行。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="number">指定行。</param>
			/// <param name="encoding">编码。</param>
			/// <returns>指定的行。</returns>
			public static string ReadToMark(string fullName, int number, Encoding encoding)
			{
				string contents = string.Empty;
				try
				{
					if (File.Exists(fullName))
					{
						using (StreamReader sr = new StreamReader(fullName, encoding))
						{
							for (int i = 1; i < number; i++)
							{
								sr.ReadLine();
							}
							contents = sr.ReadLine();
							sr.Close();
						}
						return contents;
					}
					else
					{
						contents = "文件不存在，请重新选择！";
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
				return contents;
			}

			/// <summary>读取文件，开始于以指定字符串开始的一行文本，并使该字符串返回。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="mark">指定字符串。</param>
			/// <param name="Endmark">结束符。</param>
			/// <returns>开始于以指定字符串开始的一行文本，并使该字符串返回。</returns>
			public static string ReadToMark(string fullName, string mark, string Endmark)
			{
				return Universal.FileExt.ReadToMark(fullName, mark, Endmark, Encoding.Default);
			}

			/// <summary>读取文件，开始于以指定字符串开始的一行文本，并使该字符串返回。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="mark">指定字符串。</param>
			/// <param name="encoding">编码。</param>
			/// <returns>开始于以指定字符串开始的一行文本，并使该字符串返回。</returns>
			public static string ReadToMark(string fullName, string mark, Encoding encoding)
			{
				string contents = "文件中不存在字符'" + mark + "'！";
				try
				{
					if (File.Exists(fullName))
					{
						using (StreamReader sr = new StreamReader(fullName, encoding))
						{
							int number = 1;
							contents = sr.ReadLine();
							while (contents != null && contents.IndexOf(mark) != 0)
							{
								contents = sr.ReadLine();
								number++;
							}
							sr.Close();
						}
						return contents ?? "文件中不存在字符'" + mark + "'！";
					}
					else
					{
						contents = "文件不存在，请重新选择！";
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
				return contents;
			}

			/// <summary>读取指定行，到指定的文件尾行。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="Number">指定的文件开始行。</param>
			/// <param name="EndNumber">指定的文件结束行。</param>
			/// <param name="encoding">编码。</param>
			/// <returns>指定开始行，到指定的文件结束行。</returns>
			public static string ReadToMark(string fullName, int Number, int EndNumber, Encoding encoding)
			{
				string contents = string.Empty;
				try
				{
					if (File.Exists(fullName))
					{
						using (StreamReader sr = new StreamReader(fullName, encoding))
						{
							int i = 1;
							for (; i < Number; i++)
							{
								sr.ReadLine();
							}
							contents = string.Empty;
							for (; i < EndNumber + 1; i++)
							{
								string line = sr.ReadLine();
								if (line != null)
								{
									contents += line + "\r\n";
								}
							}
							sr.Close();
						}
						return contents;
					}
					else
					{
						contents = "文件不存在，请重新选择！";
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
				return contents;
			}

			/// <summary>读取文件返回指定的完整行。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="mark">指定字符串。</param>
			/// <param name="Endmark">结束符。</param>
			/// <param name="encoding">编码。</param>
			/// <returns>返回指定的完整行。</returns>
			public static string ReadToMark(string fullName, string mark, string Endmark, Encoding encoding)
			{
				string returnValue = string.Empty;
				string textValue = string.Empty;
				try
				{
					textValue = Universal.FileExt.ReadText(fullName, encoding);
					int markIndex = -1, endMarkIndex = -1;
					if (textValue.Contains(mark))
					{
						markIndex = textValue.IndexOf(mark);
					}
					if (markIndex != -1 && textValue.Contains(Endmark))
					{
						endMarkIndex = textValue.IndexOf(Endmark, markIndex);
					}
					if (markIndex != -1 && endMarkIndex != -1)
					{
						return textValue.Substring(markIndex, endMarkIndex - markIndex + Endmark.Length);
					}
					else if (markIndex != -1)
					{
						return textValue.Substring(markIndex);
					}
					else
					{
						returnValue = "文件中不曾出现字符'" + mark + "'！";
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
				return returnValue;
			}

			/// <summary>读取文件，开始于以指定字符串开始的一行文本，并使该字符串返回。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="mark">指定字符串。</param>
			/// <returns>开始于以指定字符串开始的一行文本，并使该字符串返回。</returns>
			public static string ReadToMarks(string fullName, string mark)
			{
				return Universal.FileExt.ReadToMarks(fullName, mark, Encoding.Default);
			}

			/// <summary>读取文件返回所有指定行的集合，到文件尾行。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="mark">指定字符串。</param>
			/// <param name="Endmark">结束符。</param>
			/// <returns>返回所有指定行的集合。</returns>
			public static string ReadToMarks(string fullName, string mark, string Endmark)
			{
				return Universal.FileExt.ReadToMarks(fullName, mark, Endmark, Encoding.Default);
			}

			/// <summary>读取文件，开始于以指定字符串开始的一行文本。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="mark">指定字符串。</param>
			/// <param name="encoding">编码。</param>
			/// <returns>开始于以指定字符串开始的一行文本，并使该字符串返回。</returns>
			public static string ReadToMarks(string fullName, string mark, Encoding encoding)
			{
				string contents = string.Empty;
				string r = string.Empty;
				try
				{
					if (File.Exists(fullName))
					{
						using (StreamReader sr = new StreamReader(fullName, encoding))
						{
							r = sr.ReadLine();
							while (r != null)
							{
								if (r.IndexOf(mark) == 0)
								{
									contents = contents + r + "\r\n";
								}
								r = sr.ReadLine();
							}
							sr.Close();
						}
						return contents;
					}
					else
					{
						contents = "文件不存在，请重新选择！";
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
				return contents;
			}

			/// <summary>读取文件，开始于以指定字符串开始的一行文本。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="mark">指定字符串。</param>
			/// <param name="Endmark">结束符。</param>
			/// <param name="encoding">编码。</param>
			/// <returns></returns>
			public static string ReadToMarks(string fullName, string mark, string Endmark, Encoding encoding)
			{
				string contents = "文件不存在或文件中不曾出现'" + mark + "'！";
				string textValue = string.Empty;
				try
				{
					textValue = Universal.FileExt.ReadText(fullName, encoding);
					int markIndex = -1, endMarkIndex = -1;
					if (textValue.Contains(mark))
					{
						markIndex = textValue.IndexOf(mark);
					}
					if (markIndex != -1 && textValue.Contains(Endmark))
					{
						endMarkIndex = textValue.IndexOf(Endmark, markIndex);
					}
					if (markIndex != -1 && endMarkIndex != -1)
					{
						return textValue.Substring(markIndex, endMarkIndex - markIndex + Endmark.Length);
					}
					else if (markIndex != -1)
					{
						contents = textValue.Substring(markIndex);
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
				return contents;
			}

			/// <summary>更改目录名字。</summary>
			/// <param name="directory">目录。</param>
			/// <param name="directoryName">目录名字。</param>
			public static void Rename(DirectoryInfo directory, string directoryName)
			{
				directory.MoveTo(directory.Parent + "\\" + directoryName);
			}

			/// <summary>更改文件名字。</summary>
			/// <param name="file">文件。</param>
			/// <param name="newFileName">文件名字。</param>
			public static void Rename(FileInfo file, string newFileName)
			{
				file.MoveTo(file.DirectoryName + "\\" + newFileName);
			}

			/// <summary>文件大小字符串值。</summary>
			/// <param name="file">文件。</param>
			/// <returns>文件大小字符串值。</returns>
			public static string Size(FileInfo file)
			{
				return Universal.FileExt.Size(file.Length);
			}

			/// <summary>文件大小字符串值。</summary>
			/// <param name="fileLength">文件大小。</param>
			/// <returns>文件大小字符串值。</returns>
			public static string Size(long fileLength)
			{
				if (fileLength > 1073741824L)
				{
					return Convert.ToString(Math.Round((0.0 + fileLength) / 1.073741824E+09, 2)) + "GB";
				}
				if (fileLength > 1048576L)
				{
					return Convert.ToString(Math.Round((0.0 + fileLength) / 1.048576E+06, 2)) + "MB";
				}
				return Convert.ToString(Math.Round((0.0 + fileLength) / 1024, 2)) + "KB";
			}

			/// <summary>向文件追加数据。</summary>
			/// <param name="fullName">要写入的文件。</param>
			/// <param name="buffer">要写入数据。</param>
			/// <param name="mode">打开文件的方式。</param>
			public static void Write(string fullName, byte[] buffer, FileMode mode)
			{
				FileInfo file = new FileInfo(fullName);
				if (!Directory.Exists(file.DirectoryName))
				{
					Directory.CreateDirectory(file.DirectoryName);
				}
				using (FileStream fs = new FileStream(fullName, mode))
				{
					fs.Seek(0, SeekOrigin.End);
					fs.Write(buffer, 0, buffer.Length);
					fs.Flush();
					fs.Close();
				}
			}

			/// <summary>创建一个新文件，在其中写入指定的字节数组，然后关闭该文件。</summary>
			/// <param name="file">文件。</param>
			/// <param name="bytes">要写入该文件的字节。</param>
			public static void WriteAllBytes(FileInfo file, byte[] bytes)
			{
				File.WriteAllBytes(file.FullName, bytes);
			}

			/// <summary>创建一个新文件，在其中写入一个或多个字符串，然后关闭该文件。</summary>
			/// <param name="file">文件。</param>
			/// <param name="contents">要写入该文件的字符串数组。</param>
			public static void WriteAllLines(FileInfo file, string[] contents)
			{
				File.WriteAllLines(file.FullName, contents);
			}

			/// <summary>创建一个新文件，在其中写入一个或多个字符串，然后关闭该文件。</summary>
			/// <param name="file">文件。</param>
			/// <param name="contents">要写入该文件的字符串数组。</param>
			/// <param name="encoding">应用到内容的字符编码。</param>
			public static void WriteAllLines(FileInfo file, string[] contents, Encoding encoding)
			{
				File.WriteAllLines(file.FullName, contents, encoding);
			}

			/// <summary>创建一个新文件，在其中文本字符串，然后关闭该文件。</summary>
			/// <param name="file">文件。</param>
			/// <param name="contents">要写入该文件的字符串。</param>
			public static void WriteAllText(FileInfo file, string contents)
			{
				File.WriteAllText(file.FullName, contents);
			}

			/// <summary>创建一个新文件，在其中文本字符串，然后关闭该文件。</summary>
			/// <param name="file">文件。</param>
			/// <param name="contents">要写入该文件的字符串。</param>
			/// <param name="encoding">应用到内容的字符编码。</param>
			public static void WriteAllText(FileInfo file, string contents, Encoding encoding)
			{
				File.WriteAllText(file.FullName, contents, encoding);
			}

			/// <summary>写入文本文档指定的行。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="context">内容。</param>
			/// <param name="number">指定行。</param>
			public static bool WriteForMark(string fullName, string context, int number)
			{
				return Universal.FileExt.WriteForMark(fullName, context, number, Encoding.Default);
			}

			/// <summary>修改从指定的字符串行，到文件末尾。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="context">内容。</param>
			/// <param name="mark">指定字符串。</param>
			/// <returns>修改值为true。</returns>
			public static bool WriteForMark(string fullName, string context, string mark)
			{
				return Universal.FileExt.WriteForMark(fullName, context, mark, Encoding.Default);
			}

			/// <summary>修改指定的行。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="context">内容。</param>
			/// <param name="number">指定行。</param>
			/// <param name="encoding">编码。</param>
			public static bool WriteForMark(string fullName, string context, int number, Encoding encoding)
			{
				bool found = false;
				string contents = string.Empty;
				try
				{
					if (!File.Exists(fullName))
					{
						Universal.FileExt.WriteText(string.Empty, fullName, false, encoding);
					}
					using (StreamReader sr = new StreamReader(fullName, encoding))
					{
						int i = 1;
						string r = sr.ReadLine();
						while (r != null)
						{
							if (i == number)
							{
								found = true;
								contents = contents + context + "\r\n";
							}
							else
							{
								contents = contents + r + "\r\n";
							}
							r = sr.ReadLine();
							i++;
						}
						sr.Close();
						if (!found)
						{
							contents = contents + context + "\r\n";
						}
						if (contents.Length > 4)
						{
							contents = contents.Substring(0, contents.Length - 2);
						}
					}
					Universal.FileExt.WriteText(contents, fullName, false, encoding);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
					return false;
				}
				return true;
			}

			/// <summary>修改从指定的字符串行，到文件末尾。</summary>
			/// <param name="fullName">文件。</param>
			/// <param name="context">内容。</param>
			/// <param name="mark">指定字符串。</param>
			/// <param name="encoding">编码。</param>
			/// <returns>修改值为true。</returns>
			public static bool WriteForMark(string fullName, string context, string mark, Encoding encoding)
			{
				bool found = false;
				string contents = string.Empty;
				try
				{
					if (!File.Exists(fullName))
					{
						Universal.FileExt.WriteText(string.Empty, fullName, false, encoding);
					}
					using (StreamReader sr = new StreamReader(fullName, encoding))
					{
						string r = sr.ReadLine();
						while (r != null)
						{
							if (r.IndexOf(mark) == 0)
							{
								found = true;
								contents = contents + mark + context + "\r\n";
							}
							else
							{
								contents = contents + r + "\r\n";
							}
							r = sr.ReadLine();
						}
						if (!found)
						{
							contents = contents + mark + context + "\r\n";
						}
						if (contents.Length > 4)
						{
							contents = contents.Substring(0, contents.Length - 2);
						}
						sr.Close();
					}
					Universal.FileExt.WriteText(contents, fullName, false, encoding);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
					return false;
				}
				return true;
			}

			/// <summary>将文本写入到文件。</summary>
			/// <param name="context">内容。</param>
			/// <param name="fullName">文件。</param>
			/// <returns>成功写入为true。</returns>
			public static bool WriteText(string context, string fullName)
			{
				return Universal.FileExt.WriteText(context, fullName, true);
			}

			/// <summary>将文本写入到文件。</summary>
			/// <param name="context">内容。</param>
			/// <param name="fullName">文件。</param>
			/// <param name="append">如果您希望追加信息在文本文档的尾部，则为true；否则，为false。</param>
			/// <returns>成功写入为true。</returns>
			public static bool WriteText(string context, string fullName, bool append)
			{
				return Universal.FileExt.WriteText(context, fullName, append, Encoding.Default);
			}

			/// <summary>将字符串值写入到文件。</summary>
			/// <param name="context">内容。</param>
			/// <param name="fullName">文件。</param>
			/// <param name="append">如果您希望追加信息在文本文档的尾部，则为true；否则，为false。</param>
			/// <param name="encoding">编码。</param>
			/// <returns>成功写入为true。</returns>
			public static bool WriteText(string context, string fullName, bool append, Encoding encoding)
			{
				try
				{
					FileInfo file = new FileInfo(fullName);
					if (!Directory.Exists(file.DirectoryName))
					{
						Directory.CreateDirectory(file.DirectoryName);
					}
					using (StreamWriter sw = new StreamWriter(fullName, append, encoding))
					{
						sw.Write(context);
						sw.Flush();
						sw.Close();
					}
				}
				catch (Exception)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>the class of the stringextensions.</summary>
		public static class StringExt
		{
			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, bool value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, byte value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, char value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, decimal value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, double value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, short value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, int value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, long value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, object value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, sbyte value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, float value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, string value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, ushort value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, uint value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, char[] value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, ulong value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <param name="repeatCount">重复次数。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, char value, int repeatCount)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value, repeatCount);
			}
			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <param name="startIndex">开始索引。</param>
			/// <param name="count">要追加的字符数。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, string value, int startIndex, int count)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value, startIndex, count);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加 <paramref name="value"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的内容。</param>
			/// <param name="startIndex"><paramref name="value"/>中开始复制的索引位置。</param>
			/// <param name="charCount">要追加的 Unicode 字符数。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder Append(StringBuilder sBuilder, int index, char[] value, int startIndex, int charCount)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value, startIndex, charCount);
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加格式化的 <paramref name="format"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder AppendFormat(StringBuilder sBuilder, int index, string format, object arg0)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(format, arg0);
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加格式化的 <paramref name="format"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="args">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder AppendFormat(StringBuilder sBuilder, int index, string format, params object[] args)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(format, args);
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加格式化的 <paramref name="format"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="provider">提供区域性特定的格式设置信息的对象。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="args">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder AppendFormat(StringBuilder sBuilder, int index, IFormatProvider provider, string format, params object[] args)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(provider, format, args);
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加格式化的 <paramref name="format"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg1">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder AppendFormat(StringBuilder sBuilder, int index, string format, object arg0, object arg1)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(format, arg0, arg1);
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后向 <paramref name="sBuilder"/> 追加格式化的 <paramref name="format"/>。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg1">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg2">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns><see cref="StringBuilder"/>。</returns>
			public static StringBuilder AppendFormat(StringBuilder sBuilder, int index, string format, object arg0, object arg1, object arg2)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(format, arg0, arg1, arg2);
			}

			/// <summary>为 <paramref name="format"/> 后追加格式化的 <paramref name="format"/> 和默认行结束符。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatLine(StringBuilder sBuilder, string format, object arg0)
			{
				return sBuilder.AppendFormat(format, arg0).AppendLine();
			}

			/// <summary>为 <paramref name="format"/> 后追加格式化的 <paramref name="format"/> 和默认行结束符。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="args">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatLine(StringBuilder sBuilder, string format, params object[] args)
			{
				return sBuilder.AppendFormat(format, args).AppendLine();
			}

			/// <summary>为 <paramref name="format"/> 后追加格式化的 <paramref name="format"/> 和默认行结束符。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="provider">提供区域性特定的格式设置信息的对象。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="args">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatLine(StringBuilder sBuilder, IFormatProvider provider, string format, params object[] args)
			{
				return sBuilder.AppendFormat(provider, format, args).AppendLine();
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后为 <paramref name="format"/> 后追加格式化的 <paramref name="format"/> 和默认行结束符。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="args">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatLine(StringBuilder sBuilder, int index, string format, params object[] args)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(format, args).AppendLine();
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后为 <paramref name="format"/> 后追加格式化的 <paramref name="format"/> 和默认行结束符。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatLine(StringBuilder sBuilder, int index, string format, object arg0)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(format, arg0).AppendLine();
			}

			/// <summary>为 <paramref name="format"/> 后追加格式化的 <paramref name="format"/> 和默认行结束符。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg1">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatLine(StringBuilder sBuilder, string format, object arg0, object arg1)
			{
				return sBuilder.AppendFormat(format, arg0, arg1).AppendLine();
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后为 <paramref name="format"/> 后追加格式化的 <paramref name="format"/> 和默认行结束符。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="provider">提供区域性特定的格式设置信息的对象。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="args">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatLine(StringBuilder sBuilder, int index, IFormatProvider provider, string format, params object[] args)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(provider, format, args).AppendLine();
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后为 <paramref name="format"/> 后追加格式化的 <paramref name="format"/> 和默认行结束符。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg1">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatLine(StringBuilder sBuilder, int index, string format, object arg0, object arg1)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(format, arg0, arg1).AppendLine();
			}

			/// <summary>为 <paramref name="format"/> 后追加格式化的 <paramref name="format"/> 和默认行结束符。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg1">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg2">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatLine(StringBuilder sBuilder, string format, object arg0, object arg1, object arg2)
			{
				return sBuilder.AppendFormat(format, arg0, arg1, arg2).AppendLine();
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后为 <paramref name="format"/> 后追加格式化的 <paramref name="format"/> 和默认行结束符。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg1">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg2">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatLine(StringBuilder sBuilder, int index, string format, object arg0, object arg1, object arg2)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(format, arg0, arg1, arg2).AppendLine();
			}

			/// <summary>将默认行结束符追加到另起行格式化的 <paramref name="format"/> 为的字符串末尾。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatNewLine(StringBuilder sBuilder, string format, object arg0)
			{
				return sBuilder.AppendLine().AppendFormat(format, arg0);
			}

			/// <summary>将默认行结束符追加到另起行格式化的 <paramref name="format"/> 为的字符串末尾。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="args">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatNewLine(StringBuilder sBuilder, string format, params object[] args)
			{
				return sBuilder.AppendLine().AppendFormat(format, args);
			}

			/// <summary>将默认行结束符追加到另起行格式化的 <paramref name="format"/> 为的字符串末尾。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="provider">提供区域性特定的格式设置信息的对象。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="args">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatNewLine(StringBuilder sBuilder, IFormatProvider provider, string format, params object[] args)
			{
				return sBuilder.AppendLine().AppendFormat(provider, format, args);
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后将默认行结束符追加到另起行格式化的 <paramref name="format"/> 为的字符串末尾。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="args">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatNewLine(StringBuilder sBuilder, int index, string format, params object[] args)
			{
				sBuilder.AppendLine();
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(format, args);
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后将默认行结束符追加到另起行格式化的 <paramref name="format"/> 为的字符串末尾。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatNewLine(StringBuilder sBuilder, int index, string format, object arg0)
			{
				sBuilder.AppendLine();
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(format, arg0);
			}

			/// <summary>将默认行结束符追加到另起行格式化的 <paramref name="format"/> 为的字符串末尾。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg1">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatNewLine(StringBuilder sBuilder, string format, object arg0, object arg1)
			{
				return sBuilder.AppendLine().AppendFormat(format, arg0, arg1);
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后将默认行结束符追加到另起行格式化的 <paramref name="format"/> 为的字符串末尾。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="provider">提供区域性特定的格式设置信息的对象。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="args">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatNewLine(StringBuilder sBuilder, int index, IFormatProvider provider, string format, params object[] args)
			{
				sBuilder.AppendLine();
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(provider, format, args);
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后将默认行结束符追加到另起行格式化的 <paramref name="format"/> 为的字符串末尾。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg1">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatNewLine(StringBuilder sBuilder, int index, string format, object arg0, object arg1)
			{
				sBuilder.AppendLine();
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(format, arg0, arg1);
			}

			/// <summary>将默认行结束符追加到另起行格式化的 <paramref name="format"/> 为的字符串末尾。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg1">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg2">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatNewLine(StringBuilder sBuilder, string format, object arg0, object arg1, object arg2)
			{
				return sBuilder.AppendLine().AppendFormat(format, arg0, arg1, arg2);
			}

			/// <summary>为 <paramref name="format"/> 前面追加 <paramref name="index"/> 个 \t 然后将默认行结束符追加到另起行格式化的 <paramref name="format"/> 为的字符串末尾。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="format">复合格式字符串。</param>
			/// <param name="arg0">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg1">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <param name="arg2">要设置其格式并插入到 <paramref name="format"/> 中的对象。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			public static StringBuilder AppendFormatNewLine(StringBuilder sBuilder, int index, string format, object arg0, object arg1, object arg2)
			{
				sBuilder.AppendLine();
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendFormat(format, arg0, arg1, arg2);
			}

			/// <summary>向此实例中追加默认行结束符。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <returns>现在于其追加行结束符的此实例。</returns>
			[ComVisible(false)]
			public static StringBuilder AppendLine(StringBuilder sBuilder, int index)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendLine();
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后将指定字符串的副本追加到此实例，此副本的末尾是该默认的行结束符。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的字符串。</param>
			/// <returns>现在已经追加到它的此实例。</returns>
			[ComVisible(false)]
			public static StringBuilder AppendLine(StringBuilder sBuilder, int index, string value)
			{
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.AppendLine(value);
			}

			/// <summary>将默认行结束符追加到该另起行的字符串的末尾。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			[ComVisible(false)]
			public static StringBuilder AppendNewLine(StringBuilder sBuilder, int index)
			{
				return AppendNewLine(sBuilder, index, string.Empty);
			}

			/// <summary>将默认行结束符追加到该另起行的字符串的末尾。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="value">要追加的字符串。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			[ComVisible(false)]
			public static StringBuilder AppendNewLine(StringBuilder sBuilder, string value)
			{
				return AppendNewLine(sBuilder, 0, value);
			}

			/// <summary>为 <paramref name="value"/> 前面追加 <paramref name="index"/> 个 \t 然后将默认行结束符追加到该另起行的字符串的末尾。</summary>
			/// <param name="sBuilder"><see cref="StringBuilder"/>。</param>
			/// <param name="index">\t 的个数。</param>
			/// <param name="value">要追加的字符串。</param>
			/// <returns>现在已经修改的对于其触发的 <see cref="StringBuilder"/> 对象。</returns>
			[ComVisible(false)]
			public static StringBuilder AppendNewLine(StringBuilder sBuilder, int index, string value)
			{
				sBuilder.AppendLine();
				for (int required = 0; required < index; required++)
				{
					sBuilder.Append("\t");
				}
				return sBuilder.Append(value);
			}

			/// <summary>解密。</summary>
			/// <param name="s">待解密的串。</param>
			/// <param name="key">8位密钥。</param>
			/// <returns>解密后的数据。</returns>
			public static string Decode(string s, string key)
			{
				return Decode(s, key, null);
			}

			/// <summary>解密。</summary>
			/// <param name="s">待解密的串。</param>
			/// <param name="key">8位密钥。</param>
			/// <param name="defaultValue">如果无法解密，默认值将为返回的值。</param>
			/// <returns>解密后的数据。</returns>
			public static string Decode(string s, string key, string defaultValue)
			{
				try
				{
					DESCryptoServiceProvider des = new DESCryptoServiceProvider();

					des.Key = ASCIIEncoding.ASCII.GetBytes(key.Substring(0, 8));
					des.IV = ASCIIEncoding.ASCII.GetBytes(key.Substring(0, 8));

					byte[] arrB = new byte[s.Length / 2];
					for (int loop = 0; loop < s.Length / 2; loop++)
					{
						int i = System.Convert.ToInt32(s.Substring(loop * 2, 2), 16);
						arrB[loop] = (byte)i;
					}
					MemoryStream ms = new MemoryStream();
					CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
					cs.Write(arrB, 0, arrB.Length);
					cs.FlushFinalBlock();
					ms.Close();
					return Encoding.GetEncoding("GB2312").GetString(ms.ToArray());
				}
				catch (Exception e)
				{
					if (defaultValue == null)
					{
						throw e;
					}
					return defaultValue;
				}
			}

			/// <summary>解密。</summary>
			/// <param name="s">待解密的串。</param>
			/// <param name="key">密钥。</param>
			/// <returns>解密后的数据。</returns>
			public static string Decrypt(string s, string key)
			{
				return Universal.StringExt.Decrypt(s, key, null);
			}

			/// <summary>解密。</summary>
			/// <param name="s">待解密的串。</param>
			/// <param name="key">密钥。</param>
			/// <param name="defaultValue">如果无法解密，默认值将为返回的值。</param>
			/// <returns>解密后的数据。</returns>
			public static string Decrypt(string s, string key, string defaultValue)
			{
				try
				{
					// 密钥。
					byte[] rgbKey = Encoding.ASCII.GetBytes(key);
					// 初始化向量。
					byte[] rgbIV = Encoding.ASCII.GetBytes(key);
					// 获取数据的字节数组。
					byte[] inputByteArray = System.Convert.FromBase64String(s);
					DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
					MemoryStream mStream = new MemoryStream(inputByteArray);
					CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Read);
					StreamReader sReader = new StreamReader(cStream);
					return sReader.ReadToEnd();
				}
				catch
				{
					return defaultValue;
				}
			}

			/// <summary>从字符串中去除 HTML 标记。</summary>
			/// <param name="s">要从中进行测试匹配的字符串。</param>
			/// <returns>去除 HTML 标记后的字符串。</returns>
			public static string DropHtml(string s)
			{
				return ReplaceRegex(s, @"<[^\>]*>", string.Empty);
			}

			/// <summary>从字符串中去除 HTML 标记。</summary>
			/// <param name="tagName">Html 标记。</param>
			/// <param name="s">要从中进行测试匹配的字符串。</param>
			/// <returns>去除指定 HTML 标记后的字符串。</returns>
			public static string DropHtml(string s, string tagName)
			{
				return DropIgnoreCase(s, @"<[/]{0,1}" + tagName + @"[^\>]*\>");
			}

			/// <summary>删除字符串满足正则表达式规则匹配的字符。</summary>
			/// <param name="s">要从中进行测试匹配的字符串。</param>
			/// <param name="pattern">要匹配的正则表达式。</param>
			/// <returns>删除匹配项后的字符串。</returns>
			public static string DropIgnoreCase(string s, string pattern)
			{
				return SiftIgnoreCase(s, pattern, string.Empty);
			}

			/// <summary>加密。</summary>
			/// <param name="s">待加密的字符串。</param>
			/// <param name="key">密钥。</param>
			/// <returns>加密后的编码字符串。</returns>
			public static string Encode(string s, string key)
			{
				DESCryptoServiceProvider des = new DESCryptoServiceProvider();

				des.Key = ASCIIEncoding.ASCII.GetBytes(key.Substring(0, 8));
				des.IV = ASCIIEncoding.ASCII.GetBytes(key.Substring(0, 8));
				byte[] inputbyteArray = Encoding.GetEncoding("GB2312").GetBytes(s);

				MemoryStream ms = new MemoryStream();
				CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
				cs.Write(inputbyteArray, 0, inputbyteArray.Length);
				cs.FlushFinalBlock();

				StringBuilder ret = new StringBuilder();
				foreach (byte b in ms.ToArray())
				{
					ret.AppendFormat("{0:X2}", b);
				}
				ms.Close();
				return ret.ToString();
			}

			/// <summary>加密。</summary>
			/// <param name="s">待加密的串。</param>
			/// <param name="key">密钥。</param>
			/// <returns>加密后的串。</returns>
			public static string Encrypt(string s, string key)
			{
				// 密钥。
				byte[] rgbKey = Encoding.ASCII.GetBytes(key);
				// 初始化向量。
				byte[] rgbIV = Encoding.ASCII.GetBytes(key);
				DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
				MemoryStream mStream = new MemoryStream();
				CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
				StreamWriter sWriter = new StreamWriter(cStream);
				sWriter.Write(s);
				sWriter.Flush();
				cStream.FlushFinalBlock();
				sWriter.Flush();
				return System.Convert.ToBase64String(mStream.GetBuffer(), 0, (int)mStream.Length);
			}

			/// <summary>确定字符串是否与指定的字符串相同。</summary>
			/// <param name="s">字符串。</param>
			/// <param name="value">要比较的对象。</param>
			/// <returns>如果 value 参数与此字符串相同，则为 true；否则为 false。</returns>
			public static bool EqualTo(string s, string value)
			{
				return (s + string.Empty).Equals(value);
			}

			/// <summary>确定字符串是否匹配指定的搜索条件。</summary>
			/// <param name="s">字符串。</param>
			/// <param name="value">要比较的对象。</param>
			/// <param name="sc">枚举值之一，用于指定将 value 用于比较的规则。</param>
			/// <returns>如果 value 参数与此字符串相同，则为 true；否则为 false。</returns>
			public static bool EqualTo(string s, string value, StringComparison sc)
			{
				return (s + string.Empty).Equals(value, sc);
			}

			/// <summary>指定字符串的成员删除敏感词。</summary>
			/// <param name="s">被过滤的数据。</param>
			/// <param name="badWord">敏感词列表。</param>
			/// <returns>已过滤的字符串。</returns>
			public static string Filtr(string s, params string[] badWord)
			{
				foreach (string badword in badWord)
				{
					s = s.Replace(badword, string.Empty);
				}
				return s;
			}

			/// <summary>用 <paramref name="args"/> 替换指定字符串 <paramref name="s"/> 中的格式项。</summary>
			/// <param name="s">混合格式字符串。</param>
			/// <param name="args">要格式化的对象数组。</param>
			/// <returns><paramref name="args"/> 中对应对象的字符串表示形式。</returns>
			public static string Format(string s, params object[] args)
			{
				return string.Format(s, args);
			}

			/// <summary>用 <paramref name="arg0"/> 替换指定字符串 <paramref name="s"/> 中的格式项。</summary>
			/// <param name="s">混合格式字符串。</param>
			/// <param name="arg0">要设置格式的对象。</param>
			/// <returns><paramref name="arg0"/> 的字符串表示形式。</returns>
			public static string Format(string s, object arg0)
			{
				return string.Format(s, arg0);
			}

			/// <summary>使用指定的 <paramref name="args"/> 设置 <paramref name="s"/> 中的格式并将 <paramref name="provider"/> 的值插入。</summary>
			/// <param name="s">混合格式字符串。</param>
			/// <param name="provider">提供区域性特定的格式设置信息的对象。</param>
			/// <param name="args">一个或多个要设置格式并插入的对象组成的 <paramref name="s"/>。</param>
			/// <returns>一个<paramref name="s"/> 向每一个对应中<paramref name="args"/>数组元素的字符串。</returns>
			public static string Format(string s, IFormatProvider provider, params object[] args)
			{
				return string.Format(provider, s, args);
			}

			/// <summary>用 <paramref name="arg0"/> 和 <paramref name="arg1"/> 替换指定字符串 <paramref name="s"/> 中的格式项。</summary>
			/// <param name="s">混合格式字符串。</param>
			/// <param name="arg0">要设置格式的对象。</param>
			/// <param name="arg1">要设置格式的对象。</param>
			/// <returns>格式化后的字符串。</returns>
			public static string Format(string s, object arg0, object arg1)
			{
				return string.Format(s, arg0, arg1);
			}

			/// <summary>用 <paramref name="arg0"/> 替换指定字符串 <paramref name="s"/> 中的格式项。</summary>
			/// <param name="s">混合格式字符串。</param>
			/// <param name="arg0">要设置格式的对象。</param>
			/// <param name="arg1">要设置格式的对象。</param>
			/// <param name="arg2">要设置格式的对象。</param>
			/// <returns>格式化后的字符串。</returns>
			public static string Format(string s, object arg0, object arg1, object arg2)
			{
				return string.Format(s, arg0, arg1, arg2);
			}

			/// <summary>URL POST 数据对象编码转换。</summary>
			/// <param name="s">数据。</param>
			/// <returns>转换后的数据。</returns>
			public static string GetUrl(string s)
			{
				s = s.Replace("%", "%25");
				s = s.Replace("+", "%2B");
				s = s.Replace(" ", "%20");
				s = s.Replace("/", "%2F");
				s = s.Replace("?", "%3F");
				s = s.Replace("#", "%23");
				s = s.Replace("&", "%26");
				s = s.Replace("=", "%3D");
				return s;
			}

			private static int IndexOf(string s, string[] args)
			{
				return IndexOf(s, args, 0);
			}

			private static int IndexOf(string s, string[] args, int start)
			{
				int first = -1;
				for (int i = 0; i < args.Length; i++)
				{
					int index = s.IndexOf(args[i], start);
					if (index > -1)
					{
						first = index < first || first == -1 ? index : first;
					}
				}
				return first;
			}

			/// <summary>在此字符串中定位一个或多个指定 String 数组开始位置字符的第一个匹配项。</summary>
			/// <param name="fronts">String 数组，其中包含要定位的头字符。</param>
			/// <param name="afters">String 数组，其中包含要定位的尾字符。</param>
			/// <param name="prefix">要查找的一个或多个字符。</param>
			/// <param name="apped">附加标志。</param>
			/// <returns>头或尾对中第一对的从零开始的索引号，其中任一字符数组；如果未找到这些字符，则为 -1。</returns>
			public static int[] IndexOf(string s, string[] fronts, string[] afters, string prefix, bool apped)
			{
				return IndexOf(s, fronts, afters, prefix, apped, 0);
			}

			public static int[] IndexOf(string s, string[] fronts, string[] afters, string prefix, bool apped, int start)
			{
				int startIndex = 0;

				int[] indexes = new int[] { -1, -1 };

				startIndex = prefix == null ? 0 : s.IndexOf(prefix, start < 0 ? 0 : start);

				try
				{

					if (startIndex > -1) // 如果找到前缀。
					{
						if (prefix == null)
						{
							indexes[0] = IndexOf(s, fronts) + 1;
						}
						else
						{
							indexes[0] = IndexOf(s, fronts, startIndex - 1) + 1;
						}

						indexes[1] = IndexOf(s, afters, indexes[0] + (prefix == null ? 1 : prefix.Length)) - indexes[0];
					}
					
				}
				catch (Exception)
				{
					indexes = new int[0];
				}

				return indexes;
			}

			/// <summary>截取指定长度的字符串，半个汉字按一个汉字计算。</summary>
			/// <param name="s">要截取的字符串。</param>
			/// <param name="length">要截取的长度。</param>
			/// <returns>截取后的字符串。</returns>
			public static string Intercept(string s, int length)
			{
				return Intercept(s, length, "...");
			}

			/// <summary>截取指定长度的字符串，半个汉字按一个汉字计算。</summary>
			/// <param name="s">要截取的字符串。</param>
			/// <param name="length">要截取的长度。</param>
			/// <param name="word">没有截全的后缀。</param>
			/// <returns>截取后的字符串。</returns>
			public static string Intercept(string s, int length, string word)
			{
				ASCIIEncoding ascii = new ASCIIEncoding();
				int tempLen = 0;
				string tempString = "";
				byte[] s_ascii = ascii.GetBytes(s);
				for (int i = 0; i < s_ascii.Length; i++)
				{
					if (s_ascii[i] == 63)
					{
						tempLen += 2;
					}
					else
					{
						tempLen += 1;
					}
					try
					{
						tempString += s.Substring(i, 1);
					}
					catch
					{ break; }
					if (tempLen >= length)
						break;
				}
				if (Encoding.Default.GetBytes(s).Length > length)
				{
					tempString += word;
				}
				return tempString;
			}

			/// <summary>确定字符串是否等于 <see cref="String.Empty"/>。</summary>
			/// <param name="s">要比较的对象。</param>
			/// <returns>如果 s 参与此字符串相同，则为 true ；否则为 false。 </returns>
			public static bool IsEmpty(string s)
			{
				if (s == null)
				{
					return false;
				}
				return string.Empty.Equals(s);
			}

			/// <summary><paramref name="s"/> 是否为 System.String.Empty 字符串。为 System.String.Empty 返回 <paramref name="defaultValue"/>，否则返回 <paramref name="s"/> 。</summary>
			/// <param name="s">要比较的对象。</param>
			/// <param name="defaultValue">要返回默认值。</param>
			/// <returns><paramref name="s"/> 不为 System.String.Empty 返回 <paramref name="s"/>，否者 <paramref name="defaultValue"/>。 </returns>
			public static string IsEmpty(string s, string defaultValue)
			{
				if (!Universal.StringExt.IsEmpty(s))
				{
					return s;
				}
				return defaultValue;
			}

			/// <summary> <paramref name="s"/> 是 null 还是 System.String.Empty字符串。为 null 或者为 System.String.Empty 返回 <paramref name="defaultValue"/>，否则返回 <paramref name="s"/> 。</summary>
			/// <param name="s">要比较的对象。</param>
			/// <param name="defaultValue">要返回默认值。</param>
			/// <returns><paramref name="s"/> 不为 null 或者 System.String.Empty 返回 <paramref name="s"/>，否者 <paramref name="defaultValue"/>。 </returns>
			public static string IsNullOrEmpty(string s, string defaultValue)
			{
				if (!string.IsNullOrEmpty(s))
				{
					return s;
				}
				return defaultValue;
			}

			/// <summary>在指定的输入字符串中，所有与正则表达式模式匹配的子字符串均替换为指定的替换字符串。</summary>
			/// <param name="s">要从中进行测试匹配的字符串。</param>
			/// <param name="pattern">要匹配的正则表达式。</param>
			/// <param name="replacement">替换字符串。</param>
			/// <returns>一个新字符串，与正则表达式模式匹配的任何匹配项都将替换为 replacement。</returns>
			public static string ReplaceRegex(string s, string pattern, string replacement)
			{
				return ReplaceRegex(s, pattern, replacement, RegexOptions.None);
			}

			/// <summary>在指定的输入字符串中，所有与正则表达式模式匹配的子字符串均替换为指定的替换字符串。提供匹配选项。</summary>
			/// <param name="s">要从中进行测试匹配的字符串。</param>
			/// <param name="pattern">要匹配的正则表达式。</param>
			/// <param name="replacement">替换字符串。</param>
			/// <param name="options">一个位掩码，对正则表达式进行逐位或运算以提供匹配选项。</param>
			/// <returns>一个新字符串，与正则表达式模式匹配的任何匹配项都将替换为 replacement。</returns>
			public static string ReplaceRegex(string s, string pattern, string replacement, RegexOptions options)
			{
				Regex regex = new Regex(pattern, options | RegexOptions.Compiled);
				return regex.Replace(s, replacement);
			}

			/// <summary>将字符串中每一对分隔符前加空格。</summary>
			/// <param name="s">要处理的字符串。</param>
			/// <param name="separated">分割符。</param>
			/// <returns>处理后的字符串。</returns>
			public static string Separated(string s, string separated)
			{
				return Separated(s, separated, " ");
			}

			/// <summary>将字符串中每一对分隔符前加另一分割符。</summary>
			/// <param name="s">要处理的字符串。</param>
			/// <param name="separated">分割符。</param>
			/// <param name="additional">加入的分隔符。</param>
			/// <returns>处理后的字符串。</returns>
			public static string Separated(string s, string separated, string additional)
			{
				string str = s + separated;
				for (; str.Contains(separated + " ") || str.Contains(" " + separated) || str.Contains(separated + separated); str = str.Replace(separated + " ", separated).Replace(" " + separated, separated).Replace(separated + separated, separated))
				{

				}
				str = str.Replace(separated, separated + additional);
				if (str.Substring(0, separated.Length) == separated)
				{
					str = str.Substring(separated.Length);
				}
				return str.Length >= additional.Length + 1 ? str.Substring(0, str.Length - (additional.Length + 1)) : string.Empty;
			}

			/// <summary>在指定的输入字符串中，所有与正则表达式模式匹配的子字符串均替换为指定的替换字符串。忽略大小写。</summary>
			/// <param name="s">要从中进行测试匹配的字符串。</param>
			/// <param name="pattern">要匹配的正则表达式。</param>
			/// <param name="replacement">替换字符串。</param>
			/// <returns>一个新字符串，与正则表达式模式匹配的任何匹配项都将替换为 replacement。</returns>
			public static string SiftIgnoreCase(string s, string pattern, string replacement)
			{
				return ReplaceRegex(s, pattern, replacement, RegexOptions.IgnoreCase);
			}

			/// <summary>返回中文的拼音首字母。</summary>
			/// <param name="s">要转换的字符串。</param>
			/// <returns>拼音首字母。</returns>
			public static string Spell(string s)
			{
				StringBuilder pyStr = new StringBuilder(s.Length);
				foreach (char chineseChar in s)
				{
					char ch = chineseChar;
					byte[] uniCode = Encoding.Default.GetBytes(new char[] { chineseChar });
					if (uniCode.Length == 2)
					{
						int posCode = uniCode[0] * 256 + uniCode[1];
						if (posCode < 45217)
						{
							ch = chineseChar;
						}
						else if (posCode < 45253)
						{
							ch = 'a';
						}
						else if (posCode < 45761)
						{
							ch = 'b';
						}
						else if (posCode < 46318)
						{
							ch = 'c';
						}
						else if (posCode < 46826)
						{
							ch = 'd';
						}
						else if (posCode < 47010)
						{
							ch = 'e';
						}
						else if (posCode < 47297)
						{
							ch = 'f';
						}
						else if (posCode < 47614)
						{
							ch = 'g';
						}
						else if (posCode < 48119)
						{
							ch = 'h';
						}
						else if (posCode < 49062)
						{
							ch = 'j';
						}
						else if (posCode < 49324)
						{
							ch = 'k';
						}
						else if (posCode < 49896)
						{
							ch = 'l';
						}
						else if (posCode < 50371)
						{
							ch = 'm';
						}
						else if (posCode < 50614)
						{
							ch = 'n';
						}
						else if (posCode < 50622)
						{
							ch = 'o';
						}
						else if (posCode < 50906)
						{
							ch = 'p';
						}
						else if (posCode < 51387)
						{
							ch = 'q';
						}
						else if (posCode < 51446)
						{
							ch = 'r';
						}
						else if (posCode < 52218)
						{
							ch = 's';
						}
						else if (posCode < 52698)
						{
							ch = 't';
						}
						else if (posCode < 52980)
						{
							ch = 'w';
						}
						else if (posCode < 53689)
						{
							ch = 'x';
						}
						else if (posCode < 54481)
						{
							ch = 'y';
						}
						else if (posCode < 55290)
						{
							ch = 'z';
						}
					}
					pyStr.Append(ch);
				}
				return pyStr.ToString();
			}

			/// <summary>将 <paramref name="s"/> 转换为非 null 的 <see cref="String"/>。</summary>
			/// <param name="s">要转换的对象。</param>
			/// <returns>一个 <paramref name="s"/> 的 <see cref="String"/> 类型的字符串。</returns>
			public static string Str(string s)
			{
				if (s == null)
				{
					return string.Empty;
				}
				return s + string.Empty;
			}

			/// <summary>截取指定长度的字符串，并返回一个字符串结束的 <paramref name="word"/>。</summary>
			/// <param name="s">要截断的字符串。</param>
			/// <param name="length">要截断的长度。</param>
			/// <param name="word">返回值结束的字符串，如“……”、“等”。</param>
			/// <returns>截断后的字符串。</returns>
			public static string Substring(string s, int length, string word)
			{
				if (s.Length > length)
				{
					s = s.Substring(0, length) + word;
				}
				return s;
			}

			/// <summary>转换成 HTML。</summary>
			/// <param name="s">要转换的字符串。</param>
			/// <returns>转换后的字符串。</returns>
			public static string ToHtml(string s)
			{
				if (s == null || s.Equals(string.Empty))
				{
					return s;
				}
				StringBuilder str = new StringBuilder(s);
				str.Replace("&", "&amp;");
				str.Replace("<", "&lt;");
				str.Replace(">", "&gt;");
				str.Replace("\r\n", "<br>");
				str.Replace("\n", "<br>");
				str.Replace("\t", " ");
				str.Replace(" ", "&nbsp;");
				return str.ToString();
			}

			/// <summary>计算字符串的 Md5 值。</summary>
			/// <param name="s">要加密的字符串。</param>
			/// <returns>一个加密后的 MD5 字符串值。</returns>
			public static string ToMD5(string s)
			{
				return ToMD5(s, 32);
			}

			/// <summary>计算字符串的 Md5 值，并返回加密后的字符串。</summary>
			/// <param name="s">要加密的字符串。</param>
			/// <param name="length">要截取的长度。</param>
			/// <returns>一个加密后的 MD5 字符串值，并从第 <paramref name="length"/> 个字符组成的字符串。</returns>
			public static string ToMD5(string s, int length)
			{
				StringBuilder ret = new StringBuilder();
				byte[] arrBefore = Encoding.ASCII.GetBytes(s);
				byte[] arrAfter = ((HashAlgorithm)CryptoConfig.CreateFromName("MD5")).ComputeHash(arrBefore);
				switch (length)
				{
					case 16: // 16位MD5加密（取32位加密的9~24字符）。
						for (int index = 4; index < 12; index++)
						{
							ret.Append(arrAfter[index].ToString("x2"));
						}
						break;
					case 32: // 32位加密。
						for (int index = 0; index < 16; index++)
						{
							ret.Append(arrAfter[index].ToString("x2"));
						}
						break;
					default: // 其它加密。
						for (int index = 0; index < arrAfter.Length; index++)
						{
							ret.Append(arrAfter[index].ToString("x2"));
						}
						break;
				}
				return ret.ToString();
			}

			/// <summary>转换成纯文本。</summary>
			/// <param name="s">要转换的字符串。</param>
			/// <returns>转换后的字符串。</returns>
			public static string ToText(string s)
			{
				if (s == null || s.Equals(string.Empty))
				{
					return s;
				}
				StringBuilder str = new StringBuilder(s);
				str.Replace("&amp;", "&");
				str.Replace("&lt;", "<");
				str.Replace("&gt;", ">");
				str.Replace("<br>", "\r\n");
				str.Replace(" ", "\t");
				str.Replace("&nbsp;", " ");
				return str.ToString();
			}

			/// <summary>URL POST 数据对象编码还原。</summary>
			/// <param name="s">数据。</param>
			/// <returns>还原后的数据。</returns>
			public static string ToUrl(string s)
			{
				s = s.Replace("%2B", "+");
				s = s.Replace("%20", " ");
				s = s.Replace("%2F", "/");
				s = s.Replace("%3F", "?");
				s = s.Replace("%23", "#");
				s = s.Replace("%26", "&");
				s = s.Replace("%3D", "=");
				s = s.Replace("%25", "%");
				return s;
			}

			/// <summary>截取指定长度的字符串。</summary>
			/// <param name="s">要截取的字符串。</param>
			/// <param name="length">要截取的长度。</param>
			/// <returns>截取后的字符串。</returns>
			public static string Trim(string s, int length)
			{
				if (s.Length < length * 2)
				{
					throw new Exception("字符串长度不足。");
				}
				s = s.Substring(length);
				s = s.Substring(0, s.Length - length);
				return s;
			}

			/// <summary>截取指定开始符和结尾符的字符。</summary>
			/// <param name="s">要截取的字符串。</param>
			/// <param name="separ1">开始符。</param>
			/// <param name="separ2">结尾符。</param>
			/// <returns>截取后的字符串。</returns>
			public static string Trim(string s, string separ1, string separ2)
			{
				while (s.IndexOf(separ1) == 0)
				{
					s = s.Substring(separ1.Length); // 去除左边分隔符。
				}
				while (s.LastIndexOf(separ2) > -1 && s.LastIndexOf(separ2) == s.Length - separ2.Length)
				{
					s = s.Substring(0, s.Length - separ2.Length < 0 ? 0 : s.Length - separ2.Length); // 去除右边分隔符。
				}
				return s;
			}

			/// <summary>反转字符串对象 <paramref name="s"/>。</summary>
			/// <param name="s">要反转的对象。</param>
			/// <returns>新字符串对象。</returns>
			public static string TurnOf(string s)
			{
				List<char> turns = new List<char>();
				turns.AddRange(s.ToCharArray());
				turns.Reverse();
				return Universal.Join(turns.ToArray());
			}
		}

		/// <summary>the class of the threadextensions.</summary>
		public static class ThreadExt
		{
			/// <summary>强行停止。 使中止方法调用它的线程引发 ThreadAbortException 以便开始终止线程。</summary>
			/// <param name="thread">要终止的线程。</param>
			public static void Abort(Thread thread)
			{
				try
				{
					if (thread != null)
					{
						thread.Abort();
					}
				}
				catch (SecurityException e)
				{
					Console.WriteLine(e.GetType().FullName + "：" + e.Message);
				}
				catch (ThreadStateException e)
				{
					Console.WriteLine(e.GetType().FullName + "：" + e.Message);
				}
				catch (ThreadAbortException e)
				{
					Console.WriteLine(e.GetType().FullName + "：" + e.Message);
				}
				thread = null;
			}

			/// <summary>终止。 如果线程被阻挡为安静状态下等候，它中断阻挡。</summary>
			/// <param name="thread">要终止的线程。</param>
			public static void Interrupt(Thread thread)
			{
				try
				{
					if (thread != null 
						&& (thread.ThreadState & System.Threading.ThreadState.WaitSleepJoin) != 0)
					{
						thread.Interrupt();
					}
				}
				catch (SecurityException e)
				{
					Console.WriteLine(e.GetType().FullName + "：" + e.Message);
				}
				thread = null;
			}

			/// <summary>先中断等待中的线程，再终止线程。</summary>
			/// <param name="thread">要终止停止的线程。</param>
			public static void InterruptAbort(Thread thread)
			{
				try
				{
					if (thread != null
						&& (thread.ThreadState & System.Threading.ThreadState.WaitSleepJoin) != 0)
					{
						thread.Interrupt();
					}
				}
				catch (SecurityException e)
				{
					Console.WriteLine(e.GetType().FullName + "：" + e.Message);
				}
				try
				{
					if (thread != null)
					{
						thread.Abort();
					}
				}
				catch (SecurityException e)
				{
					Console.WriteLine(e.GetType().FullName + "：" + e.Message);
				}
				catch (ThreadStateException e)
				{
					Console.WriteLine(e.GetType().FullName + "：" + e.Message);
				}
				catch (ThreadAbortException e)
				{
					Console.WriteLine(e.GetType().FullName + "：" + e.Message);
				}
				thread = null;
			}

			/// <summary>重启。</summary>
			/// <param name="thread">要重启的线程。</param>
			public static void Reboot(Thread thread)
			{
				try
				{
					thread.Abort();
				}
				catch
				{
					// 尝试停止线程。
				}
				thread.Start();
			}

			/// <summary>停止线程。</summary>
			/// <param name="thread">要控制的线程。</param>
			/// <returns>如果执行成功为true。</returns>
			public static bool Stop(Thread thread)
			{
				try
				{
					Universal.ThreadExt.InterruptAbort(thread);
				}
				catch
				{
					return false;
				}
				return true;
			}

			/// <summary>终止线程。</summary>
			/// <param name="thread">要控制的线程。</param>
			/// <returns>如果执行成功为true。</returns>
			public static bool Term(Thread thread)
			{
				try
				{
					thread.Interrupt();
				}
				catch
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>The class of the xmlextensions.</summary>
		public static class XmlExt
		{
			/// <summary>xml中的指定路径。</summary>
			/// <param name="node">包含xml的节点。</param>
			/// <param name="path">xml的路径。</param>
			/// <returns>xml中的指定路径。</returns>
			public static XmlNode Find(XmlNode node, string path)
			{
				return Find<XmlNode>(node, path, false, null);
			}

			/// <summary>xml中的指定路径。</summary>
			/// <typeparam name="To">xml中的指定路径中的数据的类型。</typeparam>
			/// <param name="node">包含xml的节点。</param>
			/// <param name="path">xml的路径。</param>
			/// <returns>xml中的指定路径。</returns>
			public static To Find<To>(XmlNode node, string path)
			{
				return Find<To>(node, path, false, null);
			}

			/// <summary>xml中的指定路径，并在没有找到时返回默认值。</summary>
			/// <typeparam name="To">xml中的指定路径中的数据的类型。</typeparam>
			/// <param name="node">包含xml的节点。</param>
			/// <param name="path">xml的路径。</param>
			/// <param name="defaultValue">没有找到的默认值。</param>
			/// <returns>xml中的指定路径。</returns>
			public static To Find<To>(XmlNode node, string path, To defaultValue) 
			{
				return Find<To>(node, path, true, defaultValue);
			}

			/// <summary>xml中的指定路径。一般用于读取重复的项中的节点。</summary>
			/// <param name="node">包含xml的节点。</param>
			/// <param name="path">xml的路径（path的最后一个使用作为根据的属性匹配。）</param>
			/// <param name="value">path的最后一个使用作为根据的属性匹配的值。</param>
			/// <returns>xml中的指定路径。</returns>
			public static XmlNode Find(XmlNode node, string path, object value)
			{
				string attributeName = path.Substring(path.LastIndexOf(".") + 1);
				string attribute = Universal.To<string>(Universal.IsNull<object>(value, string.Empty));
				foreach (XmlNode item in Find<XmlNodeList>(node, path.Substring(0, path.LastIndexOf("."))))
				{
					if (attribute.Equals(item.Attributes[attributeName].Value))
					{
						return item;
					}
				}
				return null;
			}

			private static To Find<To>(XmlNode node, string path, bool returnDefaultValue, object defaultValue)
			{
				XmlNode _node = node;
				object _value = default(To);
				string[] args = path.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < args.Length; i++)
				{
					if (i < args.Length - 1)
					{
						_node = _node.SelectSingleNode(args[i]);
					}
					else if (Universal.If<XmlNode>(typeof(To)))
					{
						_value = _node.SelectSingleNode(args[i]);
					}
					else if (Universal.If<XmlNodeList>(typeof(To)))
					{
						_value = _node.SelectNodes(args[i]);
					}
					else if (Universal.If<XmlAttribute>(typeof(To)))
					{
						_value = _node.Attributes[args[i]];
					}
					else
					{
						if (returnDefaultValue
							&& _node.Attributes[args[i]] == null
						)
						{
							_value = defaultValue;
							break;
						}
						if (_node.Attributes[args[i]] == null)
						{
							throw new Exception("未在节点 '" + _node.Name + "' 中找到属性 '" + args[i] + "'。");
						}
						_value = _node.Attributes[args[i]].Value;
					}
					if (_node == null)
					{
						return Universal.To<To>(defaultValue);
					}
				}
				return Universal.To<To>(_value);
			}

			/// <summary>xml中的指定路径值。一般用于读取重复的项中的节点。</summary>
			/// <param name="node">包含xml的节点。</param>
			/// <param name="path">xml的路径（path的最后一个使用作为根据的属性匹配。）</param>
			/// <param name="value">path的最后一个使用作为根据的属性匹配的值。</param>
			/// <param name="name">要读取的属性名。</param>
			/// <returns>xml中的指定路径。</returns>
			public static string Find(XmlNode node, string path, object value, string name)
			{
				return Find(node, path, value).Attributes[name].Value;
			}
		}
	}
}
