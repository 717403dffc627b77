using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Snail.Winapi
{
    /// <summary>
    /// INI 配置文件的读写（节、键不区分大小写，与 Windows 的 GetPrivateProfileString / WritePrivateProfileString 相同）。
    /// 以托管代码直接读写文件，在没有这两个函数的 Mono 下同样可用。
    /// </summary>
    public class IniFile
    {
        /// <summary>
        /// 创建一个 INI 配置文件的读写对象。
        /// </summary>
        /// <param name="fileName">INI 文件的路径。</param>
        public IniFile(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// 获取 INI 文件的路径。
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// 读取一个值并转换为指定类型；键不存在或无法转换时返回默认值。
        /// </summary>
        /// <typeparam name="T">值的类型。</typeparam>
        /// <param name="section">节名。</param>
        /// <param name="key">键名。</param>
        /// <param name="defaultValue">默认值。</param>
        /// <returns>读取的值。</returns>
        public T Get<T>(string section, string key, T defaultValue)
        {
            // A null default tells a missing key apart from one that is present but empty. An
            // empty value still goes to conversion instead of returning the default.
            string value = GetString(section, key, null);
            return value == null ? defaultValue : Universal.To<T>(value, defaultValue);
        }

        /// <summary>
        /// 读取一个整数；键不存在或不是整数时返回默认值。
        /// </summary>
        /// <param name="section">节名。</param>
        /// <param name="key">键名。</param>
        /// <param name="defaultValue">默认值。</param>
        /// <returns>读取的整数。</returns>
        public int GetInt32(string section, string key, int defaultValue)
        {
            int value;
            // int.TryParse returns false for null, so a missing key also falls back to the
            // default.
            return int.TryParse(GetString(section, key, null), out value) ? value : defaultValue;
        }

        /// <summary>
        /// 读取一个字符串；键不存在时返回默认值。
        /// </summary>
        /// <param name="section">节名。</param>
        /// <param name="key">键名。</param>
        /// <param name="defaultValue">默认值。</param>
        /// <returns>读取的字符串。</returns>
        public string GetString(string section, string key, string defaultValue)
        {
            // Every call reads the whole file again. Changes made by other processes are seen, at
            // the cost of one file read per lookup.
            List<string> lines = ReadLines();
            int index = Find(lines, section, key);
            if (index < 0)
            {
                return defaultValue;
            }
            string line = lines[index];
            // Find only matches lines with '=' at index 1 or later. The value is everything after
            // the first '=', trimmed, so "a = b=c" gives "b=c".
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// 写入一个值；节或键不存在时添加。
        /// </summary>
        /// <param name="section">节名。</param>
        /// <param name="key">键名。</param>
        /// <param name="value">要写入的值。</param>
        public void WriteValue(string section, string key, object value)
        {
            List<string> lines = ReadLines();
            // The value is written through its ToString. A null value writes "key=".
            string line = key + "=" + value;
            int index = Find(lines, section, key);
            if (index >= 0)
            {
                lines[index] = line;
            }
            else
            {
                int sectionIndex = FindSection(lines, section);
                if (sectionIndex < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(line);
                }
                else
                {
                    // Move to the next header line or to the end of the file.
                    int end = sectionIndex + 1;
                    while (end < lines.Count && !lines[end].TrimStart().StartsWith("["))
                    {
                        end++;
                    }
                    // Step back over trailing blank lines so the new key follows the section's
                    // last entry, not the blank line before the next header. The loop never goes
                    // above the line after the header.
                    while (end > sectionIndex + 1 && lines[end - 1].Trim().Length == 0)
                    {
                        end--;
                    }
                    lines.Insert(end, line);
                }
            }
            // The whole file is rewritten with the same default code page that ReadLines uses, so
            // non-ASCII text reads back unchanged.
            File.WriteAllLines(FileName, lines.ToArray(), Encoding.Default);
        }

        /// <summary>
        /// 读取文件的全部行；文件不存在时为空。
        /// </summary>
        private List<string> ReadLines()
        {
            // A missing file reads as empty, so the first WriteValue creates it.
            if (!File.Exists(FileName))
            {
                return new List<string>();
            }
            return new List<string>(File.ReadAllLines(FileName, Encoding.Default));
        }

        /// <summary>
        /// 查找节所在的行，找不到时返回 -1。
        /// </summary>
        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                // Spaces and case are ignored, so " [ Main ] " matches "main". If a header appears
                // twice, the first one wins.
                if (line.StartsWith("[") && line.EndsWith("]")
                    && string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 查找节中键所在的行，找不到时返回 -1。
        /// </summary>
        private static int Find(List<string> lines, string section, string key)
        {
            int sectionIndex = FindSection(lines, section);
            if (sectionIndex < 0)
            {
                return -1;
            }
            for (int i = sectionIndex + 1; i < lines.Count && !lines[i].TrimStart().StartsWith("["); i++)
            {
                int equal = lines[i].IndexOf('=');
                // This skips lines with no '=' and lines that start with ';' after leading spaces.
                // Key matching ignores case and surrounding spaces.
                if (equal > 0 && !lines[i].TrimStart().StartsWith(";")
                    && string.Equals(lines[i].Substring(0, equal).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
