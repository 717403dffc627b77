/*
 * Parses a JSON-like text span into a list of values and keeps them in a List<object> that also
 * implements IJson. Analyze walks the text one character at a time from a start index and tracks
 * the scan index in the Position property. It hands '[' and '{' to new child JsonList or JsonWord
 * instances and resumes after the index each child returns. At each ',' or ']' it passes the
 * pending text or value through JSON.Get and then into Add, which wraps every item with
 * JSON.AddJSON. Text and Title build the debugger display string from the stored items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace Snail.Generic
{
    [Serializable]
    [DebuggerDisplay("集合: {Count} - {Title}")]
    public class JsonList : List<object>, IJson
    {
        /// <summary>
        /// Scan index behind the virtual Position property; it is only meaningful during and after
        /// Analyze.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _position;

        #region 构造函数

        public JsonList()
        {

        }

        public JsonList(IEnumerable<object> collection) : base(collection)
        {

        }

        public JsonList(Int32 capacity) : base(capacity)
        {

        }

        #endregion
        #region 索引

        /// <summary>
        /// Lets callers index with any object convertible by Convert.ToInt32, such as a string "2"
        /// or a long, which is then used as a list position.
        /// </summary>
        public object this[object key]
        {
            get
            {
                return base[Convert.ToInt32(key)];
            }
            set
            {
                base[Convert.ToInt32(key)] = value;
            }
        }

        #endregion

        #region 添加
        /// <summary>
        /// Hides List.Add, so every item goes through JSON.AddJSON; calls made through a
        /// List&lt;object&gt; reference still reach the base method and skip that step.
        /// </summary>
        public new void Add(object item)
        {
            base.Add(JSON.AddJSON(item));
        }

        /// <summary>
        /// Feeds items one by one through the hiding Add so each is wrapped, unlike the base
        /// AddRange.
        /// </summary>
        public new void AddRange(IEnumerable<object> collection)
        {
            var e = collection.GetEnumerator();

            while (e.MoveNext())
            {
                this.Add(e.Current);
            }
        }

        /// <summary>
        /// Projects each element with func before adding it, and returns this so calls can be
        /// chained.
        /// </summary>
        public JsonList AddRange<T>(IEnumerable<T> collection, Function<T, object> func)
        {
            var e = collection.GetEnumerator();

            while (e.MoveNext())
            {
                this.Add(func(e.Current));
            }

            return this;
        }

        #endregion

        #region 分析

        /// <summary>
        /// Expects index to point just past '['. It returns the index of the matching ']', or
        /// jsonText.Length if none is found. For "[1,'a']" started at 1, the ',' adds
        /// JSON.Get(false, false, "1"), the quotes set markKeyWord and value "a", and the ']' at 6
        /// adds JSON.Get(true, false, "a") and returns 6.
        /// </summary>
        public int Analyze(string jsonText, int index)
        {
            Position = index;

            // value holds a finished quoted string or child object, keyWord collects raw
            // characters, and markKeyWord records whether the current item was quoted.
            object value = null;
            string keyWord = null;
            bool markKeyWord = false;
            SeparatedChar markKeyWordType = SeparatedChar.None;

            // Counts open braces inside a function( ... ) body, so its '{' is not parsed as an
            // object and its ',' and ']' do not end the item.
            int markFnBrackets = 0;
            bool markFn = false;
            bool markNote = false;

            while (Position < jsonText.Length)
            {
                char character = jsonText[Position];

                // Every '/' outside quotes flips markNote. While it is set, brackets do not nest
                // and ',' or ']' are appended to keyWord instead of ending the item.
                if (markKeyWordType == SeparatedChar.None && character == '/')
                {
                    //获取值，搜寻关键字符 【/ *、* /、//、:、{、}、[、]、'、"、,】
                    markNote = !markNote;
                }

                if (!markNote && !markFn && markKeyWordType == SeparatedChar.None && character == '[')
                {
                    IJson jsonChild = new JsonList();
                    // The child returns the index of its closing bracket, and the Position++ at
                    // the loop end steps past it.
                    Position = jsonChild.Analyze(jsonText, Position + 1);
                    value = jsonChild;

                }
                else if (!markNote && !markFn && markKeyWordType == SeparatedChar.None && character == '{')
                {
                    IJson jsonChild = new JsonWord();
                    Position = jsonChild.Analyze(jsonText, Position + 1);
                    value = jsonChild;
                }
                else if (markKeyWordType != SeparatedChar.None && character == '\\')
                {
                    // Reads one character ahead, so a backslash as the last character of jsonText
                    // runs past the end of the string.
                    if (jsonText[Position + 1] == '\\')
                    {
                        Position++;
                        keyWord += jsonText[Position];
                    }

                    else if (markKeyWordType == SeparatedChar.Single && jsonText[Position + 1] == '\'')
                    {
                        Position++;
                        keyWord += jsonText[Position];
                    }

                    else if (markKeyWordType == SeparatedChar.Double && jsonText[Position + 1] == '"')
                    {
                        Position++;
                        keyWord += jsonText[Position];
                    }
                    else
                    {
                        char escaped;
                        // JSON.Unescape reports how many extra characters it consumed, and that
                        // count is added before the usual Position++.
                        Position += JSON.Unescape(jsonText, Position + 1, out escaped);
                        keyWord += escaped;
                    }
                }
                else
                {
                    // A quote opens a string only when nothing but whitespace has been collected
                    // since the last separator.
                    if (markKeyWordType == SeparatedChar.None && Universal.IsNullOrWhiteSpace(keyWord) && (character == '\'' || character == '"'))
                    {
                        value = null;
                        keyWord = null;
                        markKeyWord = true;
                        markKeyWordType = (character == '\'' ? SeparatedChar.Single : character == '"' ? SeparatedChar.Double : SeparatedChar.None);
                    }
                    else if (markKeyWordType == SeparatedChar.Single && character == '\'' || markKeyWordType == SeparatedChar.Double && character == '"')
                    {
                        // Closing the quote moves the collected text into value, so the next
                        // separator adds it as a string.
                        value = keyWord;
                        keyWord = null;
                        markKeyWordType = SeparatedChar.None;
                    }
                    else if (markKeyWordType == SeparatedChar.None && character == ',')
                    {
                        if (markNote || markFn)
                        {
                            Position++;

                            keyWord += character;

                            continue;
                        }

                        // Prefers a parsed child or a quoted string over raw text. markKeyWord
                        // tells JSON.Get whether the text came from quotes.
                        value = JSON.Get(markKeyWord, false, value == null ? keyWord : value);

                        Add(value);

                        value = null;
                        keyWord = null;
                        markKeyWord = false;
                    }
                    else if (markKeyWordType == SeparatedChar.None && character == ']')
                    {
                        if (markNote || markFn)
                        {
                            Position++;

                            keyWord += character;

                            continue;
                        }

                        // Skips an empty trailing slot, so "[]" stays empty and "[1,]" yields one
                        // item.
                        if (value != null || keyWord != null)
                        {
                            value = JSON.Get(markKeyWord, false, value == null ? keyWord : value);

                            Add(value);
                        }

                        value = null;
                        keyWord = null;
                        markKeyWord = false;

                        // Returns without advancing, so a parent Analyze steps past this ']'
                        // itself.
                        return Position;
                    }
                    else
                    {
                        keyWord += character;

                        // Enters function mode once the unquoted text, trimmed, is exactly
                        // "function(".
                        if (markKeyWordType == SeparatedChar.None && keyWord.Trim() == "function(")
                        {
                            markFn = true;
                        }

                        //判断{不停的获取直到与自己匹配的},判定function({})中{}是否匹配，匹配则函数结束
                        if (markKeyWordType == SeparatedChar.None)
                        {
                            if (markFn)
                            {
                                if (character == '{')
                                {
                                    markFnBrackets++;
                                }

                                if (character == '}')
                                {
                                    markFnBrackets--;

                                    // The function ends when its braces are balanced again, after
                                    // which '[' and '{' start children again.
                                    if (markFnBrackets == 0)
                                    {
                                        markFn = false;
                                    }
                                }
                            }
                        }
                    }
                }

                Position++;
            }

            return Position;
        }

        #endregion

        #region Get

        /// <summary>
        /// Returns null when the item at index is not an IJson, for example a plain string.
        /// </summary>
        public IJson Get(int index)
        {
            return (this[index] as IJson);
        }

        public IJson Get(object key)
        {
            return (this[Convert.ToInt32(key)] as IJson);
        }

        #endregion

        /// <summary>
        /// Uses '"' as the quote character passed to JSON.ToString.
        /// </summary>
        public override string ToString()
        {
            return this.ToString('"');
        }

        public string ToString(char valueF)
        {
            return JSON.ToString((IJson)this, valueF);
        }

        #region 属性

        /// <summary>
        /// Joins each item's ToString with ", " and drops the final separator, so an empty list
        /// gives an empty string.
        /// </summary>
        public string Text
        {
            get
            {
                var text = string.Empty;

                foreach (var child in this)
                {
                    text = text + child + ", ";
                }

                return text.Length <= 0 ? text : text.Substring(0, text.Length - 2);
            }
        }

        /// <summary>
        /// Truncates Text to 80 characters plus "..." for the DebuggerDisplay line.
        /// </summary>
        protected string Title
        {
            get
            {
                return (Text.Length <= 80 ? Text : Text.Substring(0, 80) + "...");
            }
        }

        #region 扫描位置

        /// <summary>
        /// Virtual so a derived type can redirect where Analyze keeps its scan index.
        /// </summary>
        protected virtual int Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }

        #endregion

        #endregion
    }
}
