using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Snail
{
    public static partial class SysActivator
    {
        /// <summary>
        /// 获取以默认值初始化的实例（无参构造函数优先级：public > private/protected/friend > invoke（调用方法创建实例，一般静态方法实例化比较方便））
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstance&lt;T&gt;()"/>
        /// <remarks>
        /// 副本：<para> </para>
        /// declare：Snail.SysActivator.Clone&lt;T&gt;(); <para> </para>
        /// invoke：Snail.SysActivator.CreateInstance&lt;T&gt;();
        /// </remarks>
        /// <typeparam name="T">任意类型</typeparam>
        /// <param name="obj">原实例</param>
        /// <param name="args">
        /// 仅限于存在与无参构造函数调用方法时，需要传参的时候使用<para> </para>
        /// 若无参构造函数使用初始化复制构造函数调用传参，则该参数无意义
        /// </param>
        /// <returns>副本实例</returns>
        public static T Clone<T>( T obj, params object[ ] args ) { return ( T ) Clone( ( object ) obj, args ); }

        /// <summary>
        /// 获取以默认值初始化的实例（默认遵守无参构造函数优先级：Public > Private 或 Protected 或 Friend > Invoke（调用方法创建实例，一般静态方法实例化比较方便））
        /// </summary>
        /// <remarks>
        /// 副本：<para> </para>
        /// declare：Snail.SysActivator.Clone&lt;T&gt;(); <para> </para>
        /// invoke：Snail.SysActivator.CreateInstance&lt;T&gt;();
        /// </remarks>
        /// <param name="obj">原实例</param>
        /// <param name="args">
        /// 仅限于存在与无参构造函数调用方法时，需要传参的时候使用<para> </para>
        /// 若无参构造函数使用初始化复制构造函数调用传参，则该参数无意义
        /// </param>
        /// <returns>副本实例</returns>
        public static object Clone( object obj, params object[ ] args )
        {
            if ( obj == null ) return null;
            Type typeObj = obj.GetType();
            // Strings, the listed primitives and every value type are returned as the same object.
            // Only reference types below this point are copied.
            if ( typeObj == typeof( object )
                || typeObj == typeof( byte )
                || typeObj == typeof( char )
                || typeObj == typeof( short )
                || typeObj == typeof( int )
                || typeObj == typeof( long )
                || typeObj == typeof( sbyte )
                || typeObj == typeof( double )
                || typeObj == typeof( float )
                || typeObj == typeof( string )
                || typeObj == typeof( ushort )
                || typeObj == typeof( uint )
                || typeObj == typeof( ulong )
                || typeObj == typeof( decimal )
                || typeObj == typeof( bool )
                || typeObj == typeof( DateTime )
                || typeObj == typeof( TimeSpan )
                || typeObj.IsValueType )
                return obj;

            if ( typeObj.IsArray )
            {
                // Length is the total element count over all dimensions, so a 2x3 array runs the
                // loop 6 times.
                int length = Convert.ToInt32( typeObj.GetProperty( "Length" ).GetValue( obj, null ) );
                Type t = typeObj.GetElementType();
                Array source = obj as Array;
                int[ ] lengths = new int[ source.Rank ], index = new int[ source.Rank ];
                for ( int d = 0; d < source.Rank; d++ )
                    lengths[ d ] = source.GetLength( d );
                // The copy has the same rank and per-dimension lengths as the source. A
                // zero-length array yields an empty copy and the loop does not run.
                Array result = Array.CreateInstance( t, lengths );
                for ( int i = 0; i < length; i++ )
                {
                    // Turns the flat position i into one index per dimension, last dimension
                    // fastest (row-major). For example, with lengths {2, 3} and i = 4, index[1] =
                    // 4 % 3 = 1, then n = 4 / 3 = 1, so index[0] = 1 % 2 = 1, giving [1, 1].
                    for ( int d = source.Rank - 1, n = i; d >= 0; n /= lengths[ d ], d-- )
                        index[ d ] = n % lengths[ d ];
                    // Elements are cloned without args, so args only reach the top-level object.
                    result.SetValue( Clone( source.GetValue( index ) ), index );
                }

                return result;
            }

            if ( obj is IList || obj is IDictionary )
            {
                // Activator.CreateInstance(Type) needs a public parameterless constructor on the
                // collection's own type. Without one it throws instead of falling through to the
                // later branches.
                object instance = Activator.CreateInstance( typeObj );

                IList iList = null;
                IDictionary dic = null;
                // IList is tested first, so a type that implements both interfaces is filled item
                // by item through Add and never as a dictionary.
                if ( instance is IList )
                {
                    iList = instance as IList;
                    foreach ( object o in obj as IList )
                        iList.Add( Clone( o ) );

                    return iList;
                }
                if ( instance is IDictionary )
                {
                    dic = instance as IDictionary;
                    // Keys are cloned as well as values. For reference-type keys, the new
                    // dictionary holds new key objects, not the source's keys.
                    foreach ( var key in( obj as IDictionary ).Keys )
                        dic.Add( Clone( key ), Clone( ( obj as IDictionary )[ key ] ) );

                    return dic;
                }
            }

            object list;
            // Reached only by generic enumerables that are neither IList nor IDictionary. The type
            // must expose a public instance Add that takes one argument, or InvokeMember throws.
            if ( typeObj.IsGenericType && obj is IEnumerable )
            {
                list = Activator.CreateInstance( typeObj );
                foreach ( object o in obj as IEnumerable )
                    typeObj.InvokeMember( "Add", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, list, new object[ ] { Clone( o ) } );

                return list;
            }

            // args are used only here, for building the top-level instance.
            object newObj = CreateInstance( typeObj, args );
            // Clone Object
            var propertys = typeObj.GetProperties();
            foreach ( var info in propertys )
            {
                // Only public writable properties without index parameters are copied, each
                // through a recursive Clone. Fields and read-only properties keep whatever the
                // construction step set.
                if ( info.CanWrite && info.GetIndexParameters().Length == 0 ) info.SetValue( newObj, Clone( info.GetValue( obj, null ) ), null );
            }
            return newObj;
        }

        /// <summary>
        /// 获取类型代码
        /// </summary>
        /// <seealso cref="System.Type.GetTypeCode(Type type)"/>
        /// <param name="type">类型</param>
        /// <returns>
        /// TypeCode.Object              =  1，System.Object 类型 <para> </para> 
        /// TypeCode.Object              = -1，其他引用类型，即自定义类型 <para> </para>
        /// null                         = -2，即 Nothing 对象 <para> </para>
        /// TypeCode.Empty               =  0 ，null 引用 <para> </para> 
        /// TypeCode.SByte               =  5 ，System.SByte 类型 <para> </para> 
        /// TypeCode.Byte                =  6 ，System.Byte 类型 <para> </para> 
        /// TypeCode.Int16               =  7 ，System.Int16 类型 <para> </para> 
        /// TypeCode.UInt16              =  8 ，System.UInt16 类型 <para> </para>
        /// TypeCode.Int32               =  9 ，System.Int32 类型 <para> </para> 
        /// TypeCode.UInt32              = 10 ，System.UInt32 类型 <para> </para>
        /// TypeCode.Int64               = 11 ，System.Int64 类型 <para> </para> 
        /// TypeCode.UInt64              = 12 ，System.UInt64 类型 <para> </para>
        /// TypeCode.Single              = 13 ，System.Single 类型 <para> </para> 
        /// TypeCode.Double              = 14 ，System.Double 类型 <para> </para>
        /// TypeCode.Decimal             = 15 ，System.Decimal 类型 <para> </para> 
        /// TypeCode.Boolean             =  3 ，System.Boolean 类型 <para> </para> 
        /// TypeCode.Char                =  4 ，System.Char 类型 <para> </para> 
        /// TypeCode.DateTime            = 16 ，System.DateTime 类型 <para> </para> 
        /// TypeCode.String              = 18 ，System.String 类型 <para> </para> 
        /// TypeCode.DBNull              =  2 ，System.DBNull 类型 <para> </para>
        /// </returns>
        public static int GetTypeCode( Type type )
        {
            TypeCode typeCode = Type.GetTypeCode( type );
            // Only System.Object keeps TypeCode.Object (1). Every other type that maps to Object,
            // such as user classes, is reported as -1. A null type gets TypeCode.Empty (0) from
            // Type.GetTypeCode, and the && stops FullName from being read on it.
            if ( typeCode == TypeCode.Object && type.FullName != "System.Object" ) return -1;
            return ( int ) typeCode;
        }

        /// <summary>
        /// 获取对象类型代码
        /// </summary>
        /// <seealso cref="System.Type.GetTypeCode(Type type)"/>
        /// <param name="value">对象</param>
        /// <returns>
        /// TypeCode.Object              =  1，System.Object 类型 <para> </para> 
        /// TypeCode.Object              = -1，其他引用类型，即自定义类型 <para> </para>
        /// null                         = -2，即 Nothing 对象 <para> </para>
        /// TypeCode.Empty               =  0 ，null 引用 <para> </para> 
        /// TypeCode.SByte               =  5 ，System.SByte 类型 <para> </para> 
        /// TypeCode.Byte                =  6 ，System.Byte 类型 <para> </para> 
        /// TypeCode.Int16               =  7 ，System.Int16 类型 <para> </para> 
        /// TypeCode.UInt16              =  8 ，System.UInt16 类型 <para> </para>
        /// TypeCode.Int32               =  9 ，System.Int32 类型 <para> </para> 
        /// TypeCode.UInt32              = 10 ，System.UInt32 类型 <para> </para>
        /// TypeCode.Int64               = 11 ，System.Int64 类型 <para> </para> 
        /// TypeCode.UInt64              = 12 ，System.UInt64 类型 <para> </para>
        /// TypeCode.Single              = 13 ，System.Single 类型 <para> </para> 
        /// TypeCode.Double              = 14 ，System.Double 类型 <para> </para>
        /// TypeCode.Decimal             = 15 ，System.Decimal 类型 <para> </para> 
        /// TypeCode.Boolean             =  3 ，System.Boolean 类型 <para> </para> 
        /// TypeCode.Char                =  4 ，System.Char 类型 <para> </para> 
        /// TypeCode.DateTime            = 16 ，System.DateTime 类型 <para> </para> 
        /// TypeCode.String              = 18 ，System.String 类型 <para> </para> 
        /// TypeCode.DBNull              =  2 ，System.DBNull 类型 <para> </para>
        /// </returns>
        public static int GetObjectTypeCode( object value )
        {
            // -2 keeps a null value apart from a null type, which yields 0.
            if ( value == null ) return -2; // Nothing
            return GetTypeCode( value.GetType() );
        }

        /// <summary>
        /// 通过类型全称(注：通过GetType().FullName.Split('`') 获取类型全称)获取类型代码
        /// </summary>
        /// <seealso cref="System.Type.GetTypeCode(Type type)"/>
        /// <param name="typeName">类型全称</param>
        /// <returns>
        /// TypeCode.Object              =  1，System.Object 类型 <para> </para> 
        /// TypeCode.Object              = -1，其他引用类型，即自定义类型 <para> </para>
        /// TypeCode.Empty               =  0 ，null 引用或找不到该类型 <para> </para> 
        /// TypeCode.SByte               =  5 ，System.SByte 类型 <para> </para> 
        /// TypeCode.Byte                =  6 ，System.Byte 类型 <para> </para> 
        /// TypeCode.Int16               =  7 ，System.Int16 类型 <para> </para> 
        /// TypeCode.UInt16              =  8 ，System.UInt16 类型 <para> </para>
        /// TypeCode.Int32               =  9 ，System.Int32 类型 <para> </para> 
        /// TypeCode.UInt32              = 10 ，System.UInt32 类型 <para> </para>
        /// TypeCode.Int64               = 11 ，System.Int64 类型 <para> </para> 
        /// TypeCode.UInt64              = 12 ，System.UInt64 类型 <para> </para>
        /// TypeCode.Single              = 13 ，System.Single 类型 <para> </para> 
        /// TypeCode.Double              = 14 ，System.Double 类型 <para> </para>
        /// TypeCode.Decimal             = 15 ，System.Decimal 类型 <para> </para> 
        /// TypeCode.Boolean             =  3 ，System.Boolean 类型 <para> </para> 
        /// TypeCode.Char                =  4 ，System.Char 类型 <para> </para> 
        /// TypeCode.DateTime            = 16 ，System.DateTime 类型 <para> </para> 
        /// TypeCode.String              = 18 ，System.String 类型 <para> </para> 
        /// TypeCode.DBNull              =  2 ，System.DBNull 类型 <para> </para>
        /// </returns>
        public static int GetTypeCode( string typeName )
        {
            // Type.GetType returns null for a name it cannot resolve, and that ends up as 0. Names
            // outside the calling assembly and mscorlib must be assembly-qualified to be found.
            return GetTypeCode( Type.GetType( typeName ) );
        }
    }
}
