#region Using directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters;
#endregion
#region BF.Json protocol
namespace Snail.Generic
{
	/// <summary>
	/// Protocol interface specification
	/// </summary>
	[ Serializable ]
	[ System.Runtime.InteropServices.ComVisible( false ) ]
	[ DebuggerDisplay( "字典: {Count} - {Title}" ) ]
	public class JsonWord : Dictionary< object, object >, IJson
	{
		#region override construction
		/// <summary>
		/// Every key and value added through Add passes through JSON.AddJSON. A duplicate key
		/// throws, as Dictionary.Add does.
		/// </summary>
		public JsonWord() : base() { }
		public JsonWord( IDictionary< object , object > dictionary ):base( dictionary ) { }
		public JsonWord( IEqualityComparer< object > comparer ):base( comparer ) { }
		public JsonWord( int capacity ):base( capacity ) { }
		public JsonWord( IDictionary< object , object> dictionary, IEqualityComparer< object > comparer ):base( dictionary, comparer ) { }
		public JsonWord( int capacity, IEqualityComparer< object > comparer ):base( capacity, comparer ) { }
		#endregion
		#region new indexer
		/// <summary>
		/// The int is boxed and used as a key, not as a position. this[0] finds the key 0, and a
		/// missing key throws on get.
		/// </summary>
		public object this[ int index ]
		{
			get { return base[ index ]; }
			set { base[ index ] = value; }
		}
		#endregion
		#region add method
		/// <summary>
		/// Add
		/// </summary>
		/// <param name="key">key</param>
		/// <param name="value">value</param>
		public new void Add( object key, object value )
		{
			// A duplicate key throws ArgumentException, including when Analyze meets the same key
			// twice.
			base.Add( JSON.AddJSON( key ), JSON.AddJSON( value ) );
		}
		/// <summary>
		/// Add the specified element when a collection
		/// </summary>
		/// <param name="collection">Collection</param>
		public void AddRange( IDictionary< object, object > collection )
		{
			// A duplicate stops the loop part way, and the entries added before it stay.
			foreach ( object key in collection.Keys )
				Add( key, collection[ key ] );
		}
		/// <summary>
		/// Add the specified element when a collection
		/// </summary>
		/// <param name="collection">Collection</param>
		/// <param name="func">委托,处理集合</param>
		public void AddRange( IDictionary< object, object > collection, Function< object > func )
		{
			// func sees only the value. Keys are added as they are, apart from AddJSON.
			foreach ( object key in collection.Keys )
				Add( key, func( collection[ key ] ) );
		}
		#endregion
		#region Deserialization
		/// <summary>
		/// Deserialization
		/// </summary>
		/// <param name="jsonText">Deserialized string</param>
		/// <param name="index">The starting string of the deserialized</param>
		/// <returns>The end of the deserialized position</returns>
		///		<example>
		/// <![CDATA[
		///		{ 
		///		& {
		///		& && 'a' : 100 , 'b' : 'tom', 'E' : null ,		'f' : false
		///		& }
		///		}, {
		///		& 'd' : [ 100, true, null ], 'o' : null
		///		}
		/// ]]>
		/// </example>
		public int Analyze( string jsonText, int index )
		{
			// The scanner is the same as JsonList.Analyze, with ':' splitting key from value.
			// index is just past '{', and the return is the index of the matching '}', or
			// jsonText.Length.
			Position = index;
			object key = null, value = null;
			string text = null;
			bool isSingleQuoted = false;
			SeparatedChar separatedChar = SeparatedChar.None;
			int functionLeft = 0;
			bool isComment = false;
			bool isFunction = false;
			while ( Position < jsonText.Length )
			{
				char chr = jsonText[ Position ];
				//division text
				if ( separatedChar == SeparatedChar.None && chr == '/' )
					isComment = !isComment;

				if ( !isComment
					&& !isFunction
					&& separatedChar == SeparatedChar.None
					&& chr == '[' )
				{
					IJson arrayBuilder = new JsonList();
					Position = arrayBuilder.Analyze( jsonText, Position + 1 );
					value = arrayBuilder;
				}
				else if ( !isComment
					&& !isFunction
					&& separatedChar == SeparatedChar.None
					&& chr == '{' )
				{
					IJson objectBuilder = new JsonWord();
					Position = objectBuilder.Analyze( jsonText, Position + 1 );
					value = objectBuilder;
				}
				//escape character
				else if ( separatedChar != SeparatedChar.None && chr == '\\' )
				{
					if ( jsonText[ Position + 1 ] == '\\' )
					{
						Position ++;
						text += jsonText[ Position ];
					}
					else if ( separatedChar ==  SeparatedChar.Single && jsonText[ Position + 1 ] == '\'' )
					{
						Position ++;
						text += jsonText[ Position ];
					}
					else if ( separatedChar ==  SeparatedChar.Double && jsonText[ Position + 1 ] == '"' )
					{
						Position ++;
						text += jsonText[ Position ];
					}
					else
					{
						char escaped;
						Position += JSON.Unescape( jsonText, Position + 1, out escaped );
						text += escaped;
					}
				}
				//prepare
				else if ( separatedChar == SeparatedChar.None
					&& Universal.IsNullOrWhiteSpace( text )
					&& ( chr == '\'' || chr == '\"' ) )
				{
					value = null;
					text = null;
					// Set for either quote character. It tells JSON.Get that the token was quoted
					// and is cleared after each key and each value.
					isSingleQuoted = true;
					separatedChar = chr == '\'' ? SeparatedChar.Single
						: ( chr == '\"' ? SeparatedChar.Double : SeparatedChar.None );
				}
				//terminator
				else if ( separatedChar == SeparatedChar.Single && chr == '\''
					|| separatedChar == SeparatedChar.Double && chr == '\"' )
				{
					value = text;
					text = null;
					separatedChar = SeparatedChar.None;
				}
				else if ( separatedChar == SeparatedChar.None && chr == ':' )
				{
					// A colon inside a comment or function is text, as are the ',' and '}' below.
					if ( isComment || isFunction )
					{
						Position ++;
						text += chr;
						continue;
					}
					// The second argument is true only here, where a key is built. value and text
					// are cleared so that the value starts fresh.
					key = JSON.Get( isSingleQuoted, true, value == null ? text : value );
					value = text = null;
					isSingleQuoted = false;
				}
				else if ( separatedChar == SeparatedChar.None && chr == ',' )
				{
					if ( isComment || isFunction )
					{
						Position ++;
						text += chr;
						continue;
					}
					value = JSON.Get( isSingleQuoted, false, value == null ? text : value );
					// key is not cleared after the pair is added; the next ':' overwrites it.
					Add( key, value );
					value = text = null;
					isSingleQuoted = false;
				}
				else if ( separatedChar == SeparatedChar.None && chr == '}' )
				{
					if ( isComment || isFunction )
					{
						// Function braces are counted here and at the '{' below, and function mode
						// ends when the count returns to 0.
						if ( isFunction )
						{
							functionLeft -- ;
							if ( functionLeft == 0 )
								isFunction = false;
						}
						Position ++;
						text += chr;
						continue;
					}

					value = JSON.Get( isSingleQuoted, false, value == null ? text : value );
					// When no ':' was seen, as in "{}", key is null and nothing is added.
					if ( key != null )
						Add( key, value );
					value = text = null;
					isSingleQuoted = false;
					// Returns the index of '}', and the caller's increment steps past it.
					return Position;
				}
				else
				{
					#region text analyze
					text += chr;
					if ( separatedChar == SeparatedChar.None && text.Trim() == "function(" )
						isFunction = true;
					// In function mode a '{' reaches this branch because the nested object branch
					// is skipped then.
					if ( separatedChar == SeparatedChar.None )
						if ( isFunction && chr == '{' )
							functionLeft ++ ;
					#endregion
				}
				//increment
				Position ++;
			}
			// The text ended before '}', so the pending pair is not added.
			return Position;
		}

		#endregion
		
		#region Headpin method
		/// <summary>
		/// Get the corresponding JsonWord object based on index
		/// </summary>
		/// <param name="index">index</param>
		/// <returns>JsonWord</returns>
		public IJson Get( int index )
		{
			// index is boxed for the lookup, so this finds the key 0, not the first entry. A value
			// that is not IJson gives null.
			if ( ContainsKey( index ) && this[ index ] is IJson )
				return this[ index ] as IJson;
			return null;
		}
		/// <summary>
		/// Get the corresponding JsonList object based on key
		/// </summary>
		/// <param name="key">key</param>
		/// <returns>JsonList</returns>
		public IJson Get( object key )
		{
			if ( ContainsKey( key ) && this[ key ] is IJson )
				return this[ key ] as IJson;
			return null;
		}
		#endregion
		#region character style
		/// <summary>
		/// character style
		/// </summary>
		/// <returns>Character string</returns>
		///		<example>
		/// <![CDATA[
		///		{
		///		& { "a":100, "b":"tom", "e":null, "f":true, 'c': { "d": [100, "tim", null, true] } }, 
		///		& { "d":[ 100, false, null, "tt" ], "o":null }
		///		}
		///	]]>
		///	</example>
		public override string ToString()
		{
			return ToString( '"' );
		}
		public string ToString( char valueF )
		{
			return Snail.JSON.ToString( this, valueF );
		}
		/// <summary>
		/// Get a list of JsonWord key names.
		/// </summary>
		public string Text
		{
			get
			{
				string text = string.Empty;
				foreach ( var key in Keys )
				{
					text += key + ", ";
				}
				// Lists keys only, with the trailing ", " removed.
				return text.Length <= 0 ? text : text.Substring( 0, text.Length - 2 );
			}
		}
		
		/// <summary>
		/// 返回显示控制台文本。
		/// </summary>
		protected string Title
		{
			get
			{
				return Text.Length <= 80 ? Text : Text.Substring( 0, 80 ) + "...";
			}
		}
		#endregion

		#region Temporary position
		/// <summary>
		/// Backing field of <see cref="Position" />.
		/// </summary>
		[ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
		int _position;
		/// <summary>
		/// Reads and sets the position.
		/// </summary>
		/// <value>The position.</value>
		protected virtual int Position
		{
			get
			{ return _position; }
			set
			{ _position = value; }
		}
		#endregion
	}
}
#endregion
