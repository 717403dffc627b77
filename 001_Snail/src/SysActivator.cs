using System;
using System.Configuration.Assemblies;
using System.Globalization;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Security.Policy;
namespace Snail
{
    /// <summary>
    /// 对系统的类型对象生成包装类
    /// </summary>
    public static partial class SysActivator
    {
        /// <summary>
        /// Retrieving instances of C++ COM objects over a remote object
        /// </summary>
        /// <example>
        /// Snail.SysActivator.CreateComInstanceFrom( "MyCOMServer.dll", "MyCompany.MyType" );
        /// </example>
        /// <seealso cref="System.Activator.CreateComInstanceFrom( string assemblyName, string typeName )"/>
        /// <param name="assemblyName">程序集名称</param>
        /// <param name="typeName">类型</param>
        /// <returns>远程对象</returns>
        public static ObjectHandle CreateComInstanceFrom( string assemblyName, string typeName )
        {
            return System.Activator.CreateComInstanceFrom( assemblyName, typeName );
        }

        /// <summary>      
        /// Determines whether the COM object is from a specific assembly.
        /// With Code Bases Attached To The Assembly Qualified Name Of The Type
        /// /// </summary>
        /// <example>
        /// Snail.SysActivator.CreateComInstanceFrom( "MyCOMServer.dll", "MyCompany.MyType", hashValue, hashAlgorithm );
        /// </example>
        /// <seealso cref="System.Activator.CreateComInstanceFrom( String assemblyName, String typeName, Byte[] hashValue, AssemblyHashAlgorithm hashAlgorithm )"/>
        /// <param name="assemblyName">程序集的文件名</param>
        /// <param name="typeName">请求的对象类型</param>
        /// <param name="hashValue">与程序集代码库关联的哈希值</param>
        /// <param name="hashAlgorithm">用于计算哈希值的散列算法</param>
        /// <returns>远程对象</returns>
        /// <exception cref="System.ArgumentNullException">参数 <paramref name="assemblyName"/> 或者参数 <paramref name="typeName"/> 为 null</exception>
        /// <exception cref="System.TypeLoadException">无法从指定的程序集中找到类型 <paramref name="typeName"/>。</exception>
        public static ObjectHandle CreateComInstanceFrom( string assemblyName, string typeName, byte[] hashValue, AssemblyHashAlgorithm hashAlgorithm )
        {
            return System.Activator.CreateComInstanceFrom( assemblyName, typeName, hashValue, hashAlgorithm );
        }

        /// <summary>
        /// Creates an instance of the specified type using that type's default constructor.
        /// </summary>
        /// <example>
        /// Snail.SysActivator.CreateInstance&lt;yourtype&gt;();
        /// </example>
        /// <see cref="System.Activator.CreateInstance&lt;T&gt;()"/>
        /// <typeparam name="T">类型</typeparam>
        /// <returns>远程对象</returns>
        public static T CreateInstance<T>() { return System.Activator.CreateInstance<T>(); }

        /// <summary>
        /// Creates an instance of the specified type using the constructor that best matches the specified parameters.
        /// With URL Attributes To Activate An Object On A Local Or Remote System
        /// </summary>
        /// <example>
        /// Snail.SysActivator.CreateInstance&lt;yourtype&gt;( "http://mymachine.example/SampleApp/MyHello.rem" );
        /// </example>
        /// <seealso cref="System.Activator.CreateInstance(Type type, params object[] args)"/>
        /// <seealso cref="System.Runtime.Remoting.Activation.UrlAttribute"/>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="url">远程服务器的地址</param>
        /// <returns>远程对象</returns>
        public static T CreateInstance<T>( string url )
        {
            return ( T ) System.Activator.CreateInstance( typeof( T ), null, new object[ ] { new UrlAttribute( url ) } );
        }

        /// <summary>
        /// Creates an instance of the specified type using the constructor that best matches the specified parameters.
        /// With URL Attributes And Args To Activate An Object On A Local Or Remote System
        /// </summary>
        /// <example>
        /// Snail.SysActivator.CreateInstance&lt;yourtype&gt;( "http://mymachine.example/SampleApp/MyHello.rem", arg1, arg2 );
        /// </example>
        /// <seealso cref="System.Activator.CreateInstance(Type type, params object[] args)"/>
        /// <seealso cref="System.Runtime.Remoting.Activation.UrlAttribute"/>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="url">远程服务器的地址</param>
        /// <param name="args">构造函数的参数</param>
        /// <returns>远程对象</returns>
        public static T CreateInstance<T>( string url, params Object[] args ) 
        {
            return ( T ) System.Activator.CreateInstance( typeof( T ), args, new object[ ] { new UrlAttribute( url ) } );
        }

        /// <summary>
        /// Creates an instance of the specified type using the constructor that best matches the specified parameters.
        /// </summary>
        /// <example>
        /// Snail.SysActivator.CreateInstance&lt;yourtype&gt;( arg1, arg2 );
        /// </example>
        /// <seealso cref="System.Activator.CreateInstance&lt;T&gt;()"/>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="args">构造函数的参数</param>
        /// <returns>远程对象</returns>
        public static T CreateInstance<T>( params object[ ] args ) { return ( T ) System.Activator.CreateInstance( typeof( T ), args ); }

        /// <summary>
        /// Activates and configures the specified custom activation arguments in an isolated context.
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstance(System.ActivationContext activationContext)"/>
        /// <example>
        /// ActivationContext activationContext = new ActivationContext();
        /// Snail.SysActivator.CreateInstance( activationContext );
        /// </example>
        /// <param name="activationContext">The identity and manifest information for the application to activate.</param>
        /// <returns>远程对象</returns>
        /// <exception cref="System.ArgumentNullException">参数 <paramref name="activationContext"/> 为 null</exception>
        /// <exception cref="System.ArgumentException">参数 <paramref name="activationContext"/> 不是 <see cref="System.ActivationContext"/>。</exception>
        public static ObjectHandle CreateInstance( ActivationContext activationContext ) { return Activator.CreateInstance( activationContext ); }

        /// <summary>
        /// Creates an instance of the specified type using that type's default constructor.
        /// </summary>
        /// <example>
        /// Snail.SysActivator.CreateInstance( typeof( string ) );
        /// </example>
        /// <see cref="System.Activator.CreateInstance(Type type)"/>
        /// <param name="type">Type of object to create</param>
        /// <returns>远程对象</returns>
        public static object CreateInstance( Type type ) { return System.Activator.CreateInstance( type ); }

        /// <summary>
        /// Activates and configures the specified custom activation arguments in an isolated context.
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstance(System.ActivationContext,System.String[])"/>
        /// <example>
        /// Snail.SysActivator.CreateInstance( activationContext, customData );
        /// </example>
        /// <param name="activationContext">The identity and manifest information for the application to activate.</param>
        /// <param name="activationCustomData">Custom activation data for passing in an isolated context that is not part of the application manifest.</param>
        /// <returns>远程对象</returns>
        /// <exception cref="System.ArgumentNullException">参数 <paramref name="activationContext"/> 为 null</exception>
        /// <exception cref="System.ArgumentException">参数 <paramref name="activationContext"/> 不是 <see cref="System.ActivationContext"/>。</exception>
        public static ObjectHandle CreateInstance( ActivationContext activationContext, string[ ] activationCustomData ) { return Activator.CreateInstance( activationContext, activationCustomData ); }

        /// <summary>
        /// Creates a reference to a type whose name is specified, using that type's default constructor.
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstance( String assemblyName, String typeName )"/>
        /// <example>
        /// Snail.SysActivator.CreateInstance( "System", "System.Object" );
        /// </example>
        /// <param name="assemblyName">The name of the assembly where the type named typeName is resolved.</param>
        /// <param name="typeName">The name of the preferred type.</param>
        /// <returns>远程对象</returns>
        /// <exception cref="System.ArgumentNullException">参数 <paramref name="assemblyName"/> 或者参数 <paramref name="typeName"/> 为 null。</exception>
        public static ObjectHandle CreateInstance( string assemblyName, string typeName ) { return Activator.CreateInstance( assemblyName, typeName ); }

        /// <summary>
        /// Creates an instance of the specified type using the Url and the constructor that best matches the specified parameters.
        /// For Creating an instance of a class on the local or remote system 
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstance(Type type, params object[] args)"/>
        /// <example>
        /// Snail.SysActivator.CreateInstance( typeof( string ), "http://mymachine.example/SampleApp/MyHello.rem" );
        /// </example>
        /// <param name="type">类型</param>
        /// <param name="url">远程服务器的地址</param>
        /// <returns>远程对象</returns>
        public static object CreateInstance( Type type, string url ) { return System.Activator.CreateInstance( type, null, new object[ ] { new UrlAttribute( url ) } ); }

        /// <summary>
        /// Creates an instance of the specified type using the Url and the constructor that best matches the specified parameters.
        /// With constructor args
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstance(Type type, params object[] args)"/>
        /// <example>
        /// Snail.SysActivator.CreateInstance( typeof( string ), new object[ ]{ arg1, arg2 }, "http://mymachine.example/SampleApp/MyHello.rem" );
        /// </example>
        /// <param name="type">类型</param>
        /// <param name="args">构造函数的参数</param>
        /// <param name="url">远程服务器的地址</param>
        /// <returns>远程对象</returns>
        public static object CreateInstance( Type type, object[ ] args, string url ) { return System.Activator.CreateInstance( type, args, new object[ ] { new UrlAttribute( url ) } ); }

        /// <summary>
        /// Creates an uninitialized instance of type specified, using the specified Boolean value to determine whether a nonpublic constructor must be invoked.
        /// </summary>
        /// <example>
        /// Snail.SysActivator.CreateInstance( typeof( string ), true );
        /// </example>
        /// <seealso cref="System.Activator.CreateInstance(Type type, Boolean nonPublic)"/>
        /// <param name="type">The type of object to create.</param>
        /// <param name="nonPublic">
        /// true to allow non public constructors to be invoked, otherwise false. 
        /// </param>
        /// <returns>
        /// use the constructor that best matches the specified parameters, then use the provided Boolean value 
        /// as a hint when selecting a constructor, for determining whether the security permission 
        /// ReflectionPermission and a paramater of ReflectionPermissionFlag is required if the constructor to be invoked.
        /// The constructor searches only public constructors unless nonPublic is true.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">参数 <paramref name="type"/> 为 null</exception>
        /// <exception cref="System.ArgumentException">参数 <paramref name="type"/> 不是 RuntimeType</exception>
        /// <exception cref="System.Security.SecurityException">调用方没有请求的访问权限并且需要 <see cref="System.Security.Permissions.ReflectionPermission"/>。</exception>
        public static object CreateInstance( Type type, Boolean nonPublic ) { return System.Activator.CreateInstance( type, nonPublic ); }

        /// <summary>
        /// Creates an instance of the specified type.
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstance( Type type, Object[] args )"/>
        /// <example>
        /// Snail.SysActivator.CreateInstance( typeof( string ), arg1, arg2 );
        /// </example>
        /// <param name="type">类型</param>
        /// <param name="args">构造函数的参数</param>
        /// <returns>远程对象</returns>
        public static object CreateInstance( Type type, params object[ ] args ) { return System.Activator.CreateInstance( type, args ); }

        /// <summary>
        /// Creates a reference to a type whose name is specified, using that type's default constructor,
        /// and specifying whether case is significant.
        /// Within an application domain, shows how to use an instance of a class located in an assembly and namespace:
        /// <br></br>显示如何使用位于程序集和命名空间中的类的实例。
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstance( AppDomain domain, String assemblyName, String typeName )"/>
        /// <example>
        /// Snail.SysActivator.CreateInstance( new AppDomain(), "Math", "Math.operations" );
        /// </example>
        /// <param name="domain">在其中检查该程序集的应用程序域。</param>
        /// <param name="assemblyName">程序集的名称。</param>
        /// <param name="typeName">类型的名称。</param>
        /// <returns>远程对象</returns>
        /// <exception cref="System.ArgumentNullException">参数 <paramref name="domain"/>，参数 <paramref name="assemblyName"/> 或者参数 <paramref name="typeName"/> 为 null。</exception>
        public static ObjectHandle CreateInstance( AppDomain domain, string assemblyName, string typeName ) { return System.Activator.CreateInstance( domain, assemblyName, typeName ); }

        /// <summary>
        /// Creates a reference to a type whose name is specified, using the named assembly and the constructor that best matches the specified parameters.
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstance( String assemblyName, String typeName, Object[] activationAttributes )"/>
        /// <example>
        /// Snail.SysActivator.CreateInstance( "System", "System.Object", arg1, arg2 );
        /// </example>
        /// <param name="assemblyName">The name of the assembly where the type named typeName is resolved.</param>
        /// <param name="typeName">The name of the preferred type.</param>
        /// <param name="activationAttributes">
        /// An array of one or more attributes that can participate in activation. Typically an array that contains a single <see cref="System.Runtime.Remoting.Activation.UrlAttribute"/> object
        /// that specifies the URL required to activate a remote object.
        /// </param>
        /// <returns>远程对象</returns>
        /// <exception cref="System.ArgumentNullException">参数 <paramref name="assemblyName"/> 或者参数 <paramref name="typeName"/> 为 null。</exception>
        public static ObjectHandle CreateInstance( string assemblyName, string typeName, object[ ] activationAttributes ) { return System.Activator.CreateInstance( assemblyName, typeName, activationAttributes ); }

        /// <summary>
        /// Creates an instance of the specified type using the constructor that best matches the specified parameters and attributes.
        /// </summary> 
        /// <seealso cref="System.Activator.CreateInstance( Type type, Object[] args, Object[] activationAttributes )"/>
        /// <example>
        /// Snail.SysActivator.CreateInstance( typeof( string ), arg1, arg2, arg3 );
        /// </example>
        /// <param name="type">类型</param>
        /// <param name="args">构造函数的参数</param>
        /// <param name="activationAttributes">
        /// An array of one or more attributes that can participate in activation. Typically an array that contains a single 
        /// <see cref="System.Runtime.Remoting.Activation.UrlAttribute"/> object that specifies the URL required to activate a remote object.
        /// </param>
        /// <returns>远程对象</returns>
        public static object CreateInstance( Type type, object[ ] args, object[ ] activationAttributes ) { return System.Activator.CreateInstance( type, args, activationAttributes ); }

        /// <summary>
        /// Creates an instance of the specified type using the constructor that best matches the specified parameters.
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstance( Type type, BindingFlags bindingAttr, Binder binder, Object[] args, CultureInfo culture)"/>
        /// <example>
        /// Snail.SysActivator.CreateInstance( typeof( string ), bindingAttr, binder, new object[ ]{}, CultureInfo. CurrentCulture );
        /// </example>
        /// <param name="type">类型</param>
        /// <param name="bindingAttr">A bitmask comprised of one or more BindingFlags that specify how the search is conducted.</param>
        /// <param name="binder">An object that enables the binding, coercion of argument types, invocation of members, and retrieval of MemberInfo objects via reflection.</param>
        /// <param name="args">构造函数的参数</param>
        /// <param name="culture">
        /// An instance of System.Globalization.CultureInfo used to govern the coercion of types. If this is null, the CultureInfo for the current thread is used.
        /// </param>
        /// <returns>远程对象</returns>
        public static object CreateInstance( Type type, BindingFlags bindingAttr, Binder binder, object[ ] args, CultureInfo culture ) { return System.Activator.CreateInstance( type, bindingAttr, binder, args, culture ); }

        /// <summary>
        /// Creates an instance of the specified type using the constructor that best matches the specified parameters.
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstance( Type type, BindingFlags bindingAttr, Binder binder, Object[] args, CultureInfo culture, Object[] activationAttributes )"/>
        /// <example>
        /// Snail.SysActivator.CreateInstance( typeof( string ), bindingAttr, binder, new object[ ]{}, CultureInfo. CurrentCulture, new object[ ]{} );
        /// </example>
        /// <param name="type">类型</param>
        /// <param name="bindingAttr">A bitmask comprised of one or more BindingFlags that specify how the search is conducted.</param>
        /// <param name="binder">An object that enables the binding, coercion of argument types, invocation of members, and retrieval of MemberInfo objects via reflection.</param>
        /// <param name="args">构造函数的参数</param>
        /// <param name="culture">
        /// An instance of System.Globalization.CultureInfo used to govern the coercion of types. If this is null, the CultureInfo for the current thread is used.
        /// </param>
        /// <param name="activationAttributes">
        /// An array of one or more attributes that can participate in activation. Typically an array that contains a single 
        /// <see cref="System.Runtime.Remoting.Activation.UrlAttribute"/> object that specifies the URL required to activate a remote object.
        /// </param>
        /// <returns>远程对象</returns>
        public static object CreateInstance( Type type, BindingFlags bindingAttr, Binder binder, object[ ] args, CultureInfo culture, object[ ] activationAttributes ) { return System.Activator.CreateInstance( type, bindingAttr, binder, args, culture, activationAttributes ); }

        /// <summary>
        /// Creates a reference to a type whose name is specified, using the named assembly and the constructor that best matches the specified parameters.
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstance( String assemblyName, String typeName, Boolean ignoreCase, BindingFlags bindingAttr, Binder binder, Object[] args, CultureInfo culture, Object[] activationAttributes, Evidence securityInfo )"/>
        /// <example>
        /// Snail.SysActivator.CreateInstance( "System", "System.Object", ignoreCase, bindingAttr, binder, new object[ ]{}, CultureInfo. CurrentCulture, new object[ ]{}, evidence );
        /// </example>
        /// <param name="assemblyName">The name of the assembly where the type named typeName is resolved.</param>
        /// <param name="typeName">The name of the preferred type.</param>
        /// <param name="ignoreCase">Boolean value specifying whether to perform a case-sensitive search or not.</param>
        /// <param name="bindingAttr">One of the BindingFlags values.</param>
        /// <param name="binder">One of the BindingFlags values.</param>
        /// <param name="args">
        /// The arguments to pass to the constructor. This array of arguments must match in number, order, and type the parameters of the constructor 
        /// to invoke. If default constructor is preferred, args must be an empty array or null.
        /// </param>
        /// <param name="culture">The processing culture.</param>
        /// <param name="activationAttributes">An array of one or more attributes that can participate in activation.</param>
        /// <param name="securityInfo">Information used to load the type.</param>
        /// <returns>远程对象</returns>
        /// <exception cref="System.ArgumentNullException">参数 <paramref name="assemblyName"/> 或者参数 <paramref name="typeName"/> 为 null。</exception>
        public static ObjectHandle CreateInstance( string assemblyName, string typeName, bool ignoreCase, BindingFlags bindingAttr, Binder binder, object[ ] args, CultureInfo culture, object[ ] activationAttributes, Evidence securityInfo ) { return System.Activator.CreateInstance( assemblyName, typeName, ignoreCase, bindingAttr, binder, args, culture, activationAttributes, securityInfo ); }

        /// <summary>
        /// Creates a reference to a type whose name is specified, using that type's default constructor,
        /// and specifying whether case is significant.
        /// Within an application domain, Shows How To Use An Instance Of A Class
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstance(AppDomain domain, String assemblyName, String typeName)"/>
        /// <example>
        /// Snail.SysActivator.CreateInstance( new AppDomain(), "Math", "Math.operations" );
        /// </example>
        /// <param name="domain">在其中检查该程序集的应用程序域。</param>
        /// <param name="assemblyName">程序集的名称。</param>
        /// <param name="typeName">类型的名称。</param>
        /// <param name="ignoreCase">布尔值，用于指定是执行区分大小写的搜索还是执行区分大小写的搜索。true 表示区分大小写；否则，为 false。</param>
        /// <param name="bindingAttr">一个按位组合的枚举值，用于指定如何执行查找。</param>
        /// <param name="binder">一个对象，它启用通过反射进行绑定、参数类型强制、成员调用和检索 MemberInfo 对象。</param>
        /// <param name="args">一个数组，包含与要调用的构造函数的参数个数、顺序和类型匹配的参数</param>
        /// <param name="culture">控制类型强制的 CultureInfo。如果此值是 null，则使用当前线程的 CultureInfo。</param>
        /// <param name="activationAttributes">一个包含零个或更多可以用于激活的属性的数组。</param>
        /// <param name="securityAttributes">可用于加载类型的信息。</param>
        /// <returns>远程对象</returns>
        /// <exception cref="System.ArgumentNullException">参数 <paramref name="domain"/> 或者参数 <paramref name="assemblyName"/> 或者参数 <paramref name="typeName"/> 为 null。</exception>
        public static ObjectHandle CreateInstance( AppDomain domain, string assemblyName, string typeName, bool ignoreCase, BindingFlags bindingAttr, Binder binder, object[ ] args, CultureInfo culture, object[ ] activationAttributes, Evidence securityAttributes ) { return System.Activator.CreateInstance( domain, assemblyName, typeName, ignoreCase, bindingAttr, binder, args, culture, activationAttributes, securityAttributes ); }

        /// <summary>
        /// Creates an instance of a type defined in the specified assembly, using that type's default constructor.
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstanceFrom( String assemblyFile, String typeName )"/>
        /// <example>
        /// Snail.SysActivator.CreateInstanceFrom( "test.dll", "TestClass" );
        /// </example>
        /// <param name="assemblyFile">The name and path of a file that contains an assembly that defines the requested type.</param>
        /// <param name="typeName">The full name of the type to be created, as returned by the System.Type.FullName property.</param>
        /// <returns>远程对象</returns>
        /// <exception cref="System.ArgumentNullException">参数 <paramref name="assemblyFile"/> 或者参数 <paramref name="typeName"/> 为 null。</exception>
        /// <exception cref="System.TypeLoadException">无法加载指定的类型。</exception>
        /// <exception cref="System.IO.PathTooLongException">指定的 <paramref name="assemblyFile"/> 参数超过系统定义的最大长度。</exception>
        /// <exception cref="System.IO.FileNotFoundException">找不到指定的程序集。</exception>
        public static ObjectHandle CreateInstanceFrom( string assemblyFile, string typeName ) { return System.Activator.CreateInstanceFrom( assemblyFile, typeName ); }

        /// <summary>
        /// Creates an instance of a type whose name is specified, using that type's default constructor within the specified application domain.
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstanceFrom( AppDomain domain, String assemblyFile, String typeName )"/>
        /// <example>
        /// Snail.SysActivator.CreateInstanceFrom( "MyHello.rem", "TestClass" );
        /// </example>
        /// <param name="domain">The domain where the type is to be created.</param>
        /// <param name="assemblyFile">The name and path of a file that contains an assembly that defines the requested type.</param>
        /// <param name="typeName">The full name of the type to be created, as returned by the System.Type.FullName property.</param>
        /// <returns>远程对象</returns>
        /// <exception cref="System.ArgumentNullException">参数 <paramref name="domain"/> 或者参数 <paramref name="assemblyFile"/> 或者参数 <paramref name="typeName"/> 为 null。</exception>
        /// <exception cref="System.TypeLoadException">无法加载指定的类型。</exception>
        /// <exception cref="System.IO.PathTooLongException">指定的 <paramref name="assemblyFile"/> 参数超过系统定义的最大长度。</exception>
        /// <exception cref="System.IO.FileNotFoundException">找不到指定的程序集。</exception>
        public static ObjectHandle CreateInstanceFrom( AppDomain domain, string assemblyFile, string typeName ) { return System.Activator.CreateInstanceFrom( domain, assemblyFile, typeName ); }

        /// <summary>
        /// Creates an instance of a type whose name is specified, using the constructor that best matches the specified parameters.
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstanceFrom( String assemblyFile, String typeName, Object[] activationAttributes )"/>
        /// <example>
        /// Snail.SysActivator.CreateInstanceFrom( "", "", new Object[ 0 ] );
        /// </example>
        /// <param name="assemblyFile">The name and path of a file that contains an assembly that defines the requested type.</param>
        /// <param name="typeName">The full name of the type to be created, as returned by the System.Type.FullName property.</param>
        /// <param name="activationAttributes">An array of one or more attributes that can participate in activation. </param>
        /// <returns>远程对象</returns>
        /// <exception cref="System.ArgumentNullException">参数 <paramref name="assemblyFile"/> 或者参数 <paramref name="typeName"/> 为 null。</exception>
        /// <exception cref="System.TypeLoadException">无法加载指定的类型。</exception>
        /// <exception cref="System.IO.PathTooLongException">指定的 <paramref name="assemblyFile"/> 参数超过系统定义的最大长度。</exception>
        /// <exception cref="System.IO.FileNotFoundException">找不到指定的程序集。</exception>
        public static ObjectHandle CreateInstanceFrom( string assemblyFile, string typeName, object[ ] activationAttributes ) { return System.Activator.CreateInstanceFrom( assemblyFile, typeName, activationAttributes ); }

        /// <summary>
        /// Creates an instance of a type whose name is specified, using the constructor that best matches the specified parameters.
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstanceFrom( String assemblyFile, String typeName, Boolean ignoreCase, BindingFlags bindingAttr, Binder binder, Object[] args, CultureInfo culture, Object[] activationAttributes, Evidence securityInfo )"/>
        /// <example>
        /// Snail.SysActivator.CreateInstanceFrom( "MyHello.rem", "Outer+Inner", ignoreCase, bindingAttr, binder, arg1, arg2, CultureInfo. CurrentCulture, new Object[ 0 ], evidence );
        /// </example>
        /// <param name="assemblyFile">The name and path of a file that contains an assembly that defines the requested type.</param>
        /// <param name="typeName">The full name of the type to be created, as returned by the System.Type.FullName property.</param>
        /// <param name="ignoreCase">Boolean value specifying whether to perform a case-sensitive search or not.</param>
        /// <param name="bindingAttr">A bitmask comprised of one or more BindingFlags that specify how the search is conducted.</param>
        /// <param name="binder">An object that enables the binding, coercion of argument types, invocation of members, and retrieval of MemberInfo objects via reflection.</param>
        /// <param name="args">
        /// The arguments to pass to the constructor. This array of arguments must match in number, order, and type the parameters of the constructor 
        /// to invoke. If default constructor is preferred, args must be an empty array or null.
        /// </param>
        /// <param name="culture">
        /// An instance of System.Globalization.CultureInfo used to govern the coercion of types. If this is null, the CultureInfo for the current thread is used.
        /// </param>
        /// <param name="activationAttributes">
        /// An array of one or more attributes that can participate in activation. Typically an array that contains a single 
        /// <see cref="System.Runtime.Remoting.Activation.UrlAttribute"/> object that specifies the URL required to activate a remote object.
        /// </param>
        /// <param name="securityInfo">Information used to load the type.</param>
        /// <returns>远程对象</returns>
        /// <exception cref="System.ArgumentNullException">参数 <paramref name="assemblyFile"/> 或者参数 <paramref name="typeName"/> 为 null。</exception>
        /// <exception cref="System.TypeLoadException">无法加载指定的类型。</exception>
        /// <exception cref="System.IO.PathTooLongException">指定的 <paramref name="assemblyFile"/> 参数超过系统定义的最大长度。</exception>
        /// <exception cref="System.IO.FileNotFoundException">找不到指定的程序集。</exception>
        public static ObjectHandle CreateInstanceFrom( string assemblyFile, string typeName, bool ignoreCase, BindingFlags bindingAttr, Binder binder, object[ ] args, CultureInfo culture, object[ ] activationAttributes, Evidence securityInfo ) { return System.Activator.CreateInstanceFrom( assemblyFile, typeName, ignoreCase, bindingAttr, binder, args, culture, activationAttributes, securityInfo ); }

        /// <summary>
        /// Creates an instance of a type whose name is specified, using the constructor that best matches the specified parameters.
        /// </summary>
        /// <seealso cref="System.Activator.CreateInstanceFrom( AppDomain domain, String assemblyFile, String typeName, Boolean ignoreCase, BindingFlags bindingAttr, Binder binder, Object[] args, CultureInfo culture, Object[] activationAttributes, Evidence securityAttributes )"/>
        /// <example>
        /// Snail.SysActivator.CreateInstanceFrom( new AppDomain(), "MyHello.rem", "Outer+Inner", ignoreCase, bindingAttr, binder, arg1, arg2, CultureInfo. CurrentCulture, new Object[ 0 ], evidence );
        /// </example>
        /// <param name="domain">The domain where the type is to be created.</param>
        /// <param name="assemblyFile">The name and path of a file that contains an assembly that defines the requested type.</param>
        /// <param name="typeName">The full name of the type to be created, as returned by the System.Type.FullName property.</param>
        /// <param name="ignoreCase">Boolean value specifying whether to perform a case-sensitive search or not.</param>
        /// <param name="bindingAttr">A bitmask comprised of one or more BindingFlags that specify how the search is conducted.</param>
        /// <param name="binder">An object that enables the binding, coercion of argument types, invocation of members, and retrieval of MemberInfo objects via reflection.</param>
        /// <param name="args">
        /// The arguments to pass to the constructor. This array of arguments must match in number, order, and type the parameters of the constructor 
        /// to invoke. If default constructor is preferred, args must be an empty array or null.
        /// </param>
        /// <param name="culture">
        /// An instance of System.Globalization.CultureInfo used to govern the coercion of types. If this is null, the CultureInfo for the current thread is used.
        /// </param>
        /// <param name="activationAttributes">
        /// An array of one or more attributes that can participate in activation. Typically an array that contains a single 
        /// <see cref="System.Runtime.Remoting.Activation.UrlAttribute"/> object that specifies the URL required to activate a remote object.
        /// </param>
        /// <param name="securityAttributes">Information used to load the type.</param>
        /// <returns>远程对象</returns>
        /// <exception cref="System.ArgumentNullException">参数 <paramref name="domain"/> 或者参数 <paramref name="assemblyFile"/> 或者参数 <paramref name="typeName"/> 为 null。</exception>
        /// <exception cref="System.TypeLoadException">无法加载指定的类型。</exception>
        /// <exception cref="System.IO.PathTooLongException">指定的 <paramref name="assemblyFile"/> 参数超过系统定义的最大长度。</exception>
        /// <exception cref="System.IO.FileNotFoundException">找不到指定的程序集。</exception>
        public static ObjectHandle CreateInstanceFrom( AppDomain domain, string assemblyFile, string typeName, bool ignoreCase, BindingFlags bindingAttr, Binder binder, object[ ] args, CultureInfo culture, object[ ] activationAttributes, Evidence securityAttributes ) { return System.Activator.CreateInstanceFrom( domain, assemblyFile, typeName, ignoreCase, bindingAttr, binder, args, culture, activationAttributes, securityAttributes ); }

        /// <summary>
        /// Creates a proxy for the well-known object indicated by the specified type and URL.
        /// </summary>
        /// <seealso cref="System.Activator.GetObject( Type type, String url )"/>
        /// <example>
        /// Snail.SysActivator.CreateObject&lt;yourtype&gt;( "http://mymachine.example/SampleApp/MyHello.rem" );
        /// </example>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="url">远程服务器的地址</param>
        /// <returns>远程对象的代理</returns>
        public static T CreateObject<T>( string url ) { return ( T ) System.Activator.GetObject( typeof( T ), url ); }

        /// <summary>
        /// Creates a proxy for the well-known object indicated by the specified type, URL, and channel data.
        /// </summary>
        /// <seealso cref="System.Activator.GetObject( Type type, String url, Object state )"/>
        /// <example>
        /// Snail.SysActivator.CreateObject&lt;yourtype&gt;( "http://mymachine.example/SampleApp/MyHello.rem", state );
        /// </example>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="url">远程服务器的地址</param>
        /// <param name="state">通道相关数据</param>
        /// <returns>远程对象的代理</returns>
        public static T CreateObject<T>( string url, object state ) { return ( T ) System.Activator.GetObject( typeof( T ), url, state ); }

        /// <summary>
        /// Creates a proxy for the well-known object indicated by the specified type and URL.
        /// </summary>
        /// <seealso cref="System.Activator.GetObject( Type type, String url )"/>
        /// <example>
        /// Snail.SysActivator.CreateObject( typeof( yourtype ), "http://mymachine.example/SampleApp/MyHello.rem" );
        /// </example>
        /// <param name="type">类型</param>
        /// <param name="url">远程服务器的地址</param>
        /// <returns>远程对象的代理</returns>
        public static object CreateObject( Type type, string url ) { return System.Activator.GetObject( type, url ); }

        /// <summary>
        /// Creates a proxy for the well-known object indicated by the specified type, URL, and channel data.
        /// </summary>
        /// <seealso cref="System.Activator.GetObject( Type type, String url, Object state )"/>
        /// <example>
        /// Snail.SysActivator.CreateObject( typeof( yourtype ), "http://mymachine.example/SampleApp/MyHello.rem", state );
        /// </example>
        /// <param name="type">类型</param>
        /// <param name="url">远程服务器的地址</param>
        /// <param name="state">通道相关数据</param>
        /// <returns>远程对象的代理</returns>
        public static object CreateObject( Type type, string url, object state ) { return System.Activator.GetObject( type, url, state ); }
    }
}
