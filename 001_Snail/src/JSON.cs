using System;
using System.Collections;
using System.Globalization;
using System.Text;
using Snail.Generic;

namespace Snail
{
    /// <summary>
    /// JSON 模型（<see cref="JsonWord"/>、<see cref="JsonList"/>）的取值与书写。
    /// </summary>
    public static class JSON
    {
        /// <summary>
        /// 整理要加入 <see cref="JsonWord"/> 或 <see cref="JsonList"/> 的值：字典成为 <see cref="JsonWord"/>，集合成为 <see cref="JsonList"/>，<see cref="DBNull"/> 成为 null。
        /// </summary>
        /// <param name="value">要加入的值。</param>
        /// <returns>整理后的值。</returns>
        public static object AddJSON(object value)
        {
            // DBNull, as returned by data readers, is stored as null so that it is written back as
            // the JSON literal null.
            if (value == null || value is DBNull)
            {
                return null;
            }
            // Strings must be caught here, before the IEnumerable test below, or a string would
            // become a list of its characters. An existing IJson is returned as the same instance,
            // not copied.
            if (value is IJson || value is string)
            {
                return value;
            }
            // Dictionaries are also IEnumerable, so this test must come before the collection
            // test.
            if (value is IDictionary)
            {
                JsonWord word = new JsonWord();
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    word.Add(entry.Key, entry.Value);
                }
                return word;
            }
            if (value is IEnumerable)
            {
                JsonList list = new JsonList();
                foreach (object item in (IEnumerable)value)
                {
                    list.Add(item);
                }
                return list;
            }
            return value;
        }

        /// <summary>
        /// 将分析出的一个记号转换为值：带引号的为字符串；不带引号的为 null、true、false、数字或函数文本。
        /// </summary>
        /// <param name="isSingleQuoted">记号是否带引号。</param>
        /// <param name="isKey">记号是否为键。</param>
        /// <param name="value">记号（字符串或已分析的 <see cref="IJson"/>）。</param>
        /// <returns>转换后的值。</returns>
        public static object Get(bool isSingleQuoted, bool isKey, object value)
        {
            if (value is IJson)
            {
                return value;
            }
            if (isSingleQuoted)
            {
                // A quoted token is always a string, even when it reads null or 42. A null token
                // gives an empty string, not null.
                return value == null ? string.Empty : value.ToString();
            }
            string text = value == null ? null : value.ToString().Trim();
            // An unquoted token that is empty or only whitespace counts as missing and gives null.
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            // Unquoted keys stay text, so a key written as true or 1 is not converted.
            if (isKey)
            {
                return text;
            }
            if (text == "null" || text == "undefined")
            {
                return null;
            }
            if (text == "true" || text == "false")
            {
                return text == "true";
            }
            int int32;
            long int64;
            decimal number;
            double real;
            // Types are tried from narrowest to widest. "42" gives int, "3000000000" gives long,
            // and "1.5" or "1e3" gives decimal. "1e30" is beyond decimal's range, so it gives
            // double. The integer styles allow only a sign, so any point or exponent falls through
            // to decimal.
            if (int.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int32))
            {
                return int32;
            }
            if (long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int64))
            {
                return int64;
            }
            if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
            {
                return real;
            }
            // Unquoted function text is kept verbatim as a string. Any other unrecognised token
            // throws.
            if (text.StartsWith("function"))
            {
                return text;
            }
            throw new FormatException("无法识别的 JSON 值：" + text);
        }

        /// <summary>
        /// 读出字符串中反斜杠之后的转义字符。
        /// </summary>
        /// <param name="jsonText">JSON 文本。</param>
        /// <param name="index">反斜杠之后的位置。</param>
        /// <param name="chr">转义所表示的字符。</param>
        /// <returns>转义占用的字符数（不含反斜杠）。</returns>
        public static int Unescape(string jsonText, int index, out char chr)
        {
            // index must point just past the backslash. A character without a short form, such as
            // a quote, a backslash or a slash, stands for itself.
            chr = jsonText[index];
            switch (chr)
            {
                case 'b': chr = '\b'; break;
                case 'f': chr = '\f'; break;
                case 'n': chr = '\n'; break;
                case 'r': chr = '\r'; break;
                case 't': chr = '\t'; break;
                case 'u':
                    // Four hex digits must follow the u. Fewer throws from Substring, and non-hex
                    // digits throw from int.Parse. "u0041" gives 'A' and consumes 5 characters.
                    chr = (char)int.Parse(jsonText.Substring(index + 1, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    return 5;
            }
            return 1;
        }

        /// <summary>
        /// 书写 JSON 文本，键与字符串用双引号。
        /// </summary>
        /// <param name="json">要书写的对象或数组。</param>
        /// <returns>JSON 文本。</returns>
        public static string ToString(IJson json)
        {
            return ToString(json, '"');
        }

        /// <summary>
        /// 书写 JSON 文本。
        /// </summary>
        /// <param name="json">要书写的对象或数组。</param>
        /// <param name="valueF">键与字符串所用的引号（'"' 或 '\''）。</param>
        /// <returns>JSON 文本。</returns>
        public static string ToString(IJson json, char valueF)
        {
            StringBuilder builder = new StringBuilder();
            Write(builder, json, valueF);
            return builder.ToString();
        }

        /// <summary>
        /// 书写一个值。
        /// </summary>
        private static void Write(StringBuilder builder, object value, char valueF)
        {
            if (value == null || value is DBNull)
            {
                builder.Append("null");
            }
            else if (value is bool)
            {
                builder.Append((bool)value ? "true" : "false");
            }
            else if (value is string || value is char || value is Guid)
            {
                WriteString(builder, value.ToString(), valueF);
            }
            else if (value is DateTime)
            {
                // Only whole seconds are written; fractions of a second and the DateTimeKind are
                // dropped.
                WriteString(builder, ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss"), valueF);
            }
            else if (value is Enum)
            {
                // Enums are written as their numeric value, not their name.
                builder.Append(Convert.ToInt64(value));
            }
            else if (value is IDictionary)
            {
                // This test comes before IEnumerable because dictionaries are enumerable too. Keys
                // are always quoted, whatever their type.
                IDictionary dictionary = (IDictionary)value;
                builder.Append('{');
                bool first = true;
                foreach (DictionaryEntry entry in dictionary)
                {
                    if (!first)
                    {
                        builder.Append(',');
                    }
                    first = false;
                    // Key text uses the invariant culture, so numeric keys do not pick up local
                    // separators.
                    WriteString(builder, Convert.ToString(entry.Key, CultureInfo.InvariantCulture), valueF);
                    builder.Append(':');
                    Write(builder, entry.Value, valueF);
                }
                builder.Append('}');
            }
            else if (value is IEnumerable)
            {
                builder.Append('[');
                bool first = true;
                foreach (object item in (IEnumerable)value)
                {
                    if (!first)
                    {
                        builder.Append(',');
                    }
                    first = false;
                    Write(builder, item, valueF);
                }
                builder.Append(']');
            }
            else if (value is IConvertible)
            {
                // Numbers use the invariant culture, so the decimal separator is always a point.
                builder.Append(((IConvertible)value).ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // Any other object falls back to its ToString text in quotes.
                WriteString(builder, value.ToString(), valueF);
            }
        }

        /// <summary>
        /// 书写带引号的字符串，转义引号、反斜杠与控制字符，中文原样书写。
        /// </summary>
        private static void WriteString(StringBuilder builder, string text, char valueF)
        {
            builder.Append(valueF);
            foreach (char chr in text)
            {
                switch (chr)
                {
                    case '\\': builder.Append("\\\\"); break;
                    case '\b': builder.Append("\\b"); break;
                    case '\f': builder.Append("\\f"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        // Only the chosen quote is escaped. With single quotes, a double quote is
                        // written raw, and the reverse holds with double quotes.
                        if (chr == valueF)
                        {
                            builder.Append('\\').Append(chr);
                        }
                        else if (chr < ' ')
                        {
                            builder.Append("\\u").Append(((int)chr).ToString("x4"));
                        }
                        else
                        {
                            // Characters at or above space, including non-ASCII text, are written
                            // unescaped.
                            builder.Append(chr);
                        }
                        break;
                }
            }
            builder.Append(valueF);
        }
    }
}
