using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace Snail
{
    /// <summary>
    /// 多条件比较器类。
    /// 注意：参与比较的变量不能为Null，需要特别注意。
    /// </summary>
    /// <typeparam name="T">参与比较的变量类型</typeparam>
    public class JIf<T>
    {

        #region 参数组

        /// <summary>
        /// 比较执行结果。
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _jresult;
        
        /// <summary>
        /// 是否比较第一次。
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _first = true;
        
        /// <summary>
        /// 是否开启比较器。
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _enabled = true;

        /// <summary>
        /// 公共变量。用于保存当前比较器中要进行比较的变量。
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private T _value = default(T);

        #endregion

        #region 方    法

        /// <summary>
        /// 构造器。
        /// </summary>
        /// <param name="value"></param>
        public JIf( T value ) { _value = value; }

        /// <summary>
        /// 构造器。
        /// </summary>
        /// <param name="value"></param>
        /// <param name="enabled"></param>
        public JIf( T value , bool enabled ) { _value = value ; _enabled = enabled; }

        /// <summary>
        /// 创建一个比较器实例。
        /// </summary>
        /// <param name="value">要进行比较的变量。</param>
        /// <returns>一个新的比较器实例。</returns>
        public static JIf<T> New( T value ) { return new JIf<T>( value ); }

        /// <summary>
        /// 创建一个比较器实例。
        /// </summary>
        /// <param name="value">要进行比较的变量。</param>
        /// <param name="enabled">是否开启比较器。</param>
        /// <returns>一个新的比较器实例。</returns>
        public static JIf<T> New( T value , bool enabled ) { return new JIf<T>( value , enabled ); }

        /// <summary>
        /// 验证多个条件的交集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个或多个验证条件。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> AndIf(params Is[] Is)
        {
            // AndIf runs its conditions only while the result is true. After a false, no later
            // AndIf is evaluated, so none of its checks can throw. Calls apply left to right with
            // no precedence: If(a).OrIf(b).AndIf(c) means (a || b) && c.
            VerfyIsFirst();
            // A comparer created with enabled false never evaluates anything. If has already set
            // the result to false, so every action after the chain is skipped.
            if (_enabled && _jresult)
                _jresult = Verify( Is , null , false );

            return this;
        }

        /// <summary>
        /// 验证多个条件的交集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <typeparam name="To">一个特定的类型定义</typeparam>
        /// <param name="Is">一个验证条件。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> AndIf<To>(Is Is)
        {
            // The type test goes through _If, which accepts only Is, NotIs, Try and NotTry. Any
            // other condition throws.
            VerfyIsFirst();
            // To is compared as a type, so no parameter values and no force flag take part on this
            // path.
            if (_enabled && _jresult)
                _jresult = _If(Is, typeof(To));

            return this;
        }

        /// <summary>
        /// 验证多个条件的交集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="values">一个或多个参数对象。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> AndIf(Is Is , params object[] values)
        {
            // values feed this one condition in order. In and NotIn read the whole array instead.
            VerfyIsFirst();
            if (_enabled && _jresult)
                _jresult = Verify( new Is[] { Is }, values , false );

            return this;
        }

        /// <summary>
        /// 验证多个条件的交集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个或多个验证条件。</param>
        /// <param name="values">一个或多个为枚举值准备的参数。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> AndIf(Is[] Is , params object[] values)
        {
            VerfyIsFirst();
            // Each ordered condition in Is takes the next item of values, so the array must hold
            // at least one item per such condition.
            if (_enabled && _jresult)
                _jresult = Verify( Is , values , false );

            return this;
        }

        /// <summary>
        /// 验证多个条件的交集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="value">一个参数对象。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> AndIf(Is Is , object value)
        {
            // The single value is wrapped so that Verify reads it as values[0].
            VerfyIsFirst();
            if (_enabled && _jresult)
                _jresult = Verify(new Is[] { Is }, new object[] { value }, false );

            return this;
        }

        /// <summary>
        /// 验证多个条件的交集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="To">一个特定的类型定义</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> AndIf(Is Is, Type To)
        {
            VerfyIsFirst();
            if (_enabled && _jresult)
                _jresult = _If(Is, To);

            return this;
        }

        /// <summary>
        /// 验证多个条件的交集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个或多个验证条件。</param>
        /// <param name="force">是否强制转换。当为 true 时，强制将某些情况（参数类型不兼容）转换成被比较对象类型。否则会出现异常。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> AndIf(Is[] Is, bool force)
        {
            VerfyIsFirst();
            // force true lets a parameter of another type pass the type checks. The comparison
            // then relies on Universal.To.
            if (_enabled && _jresult)
                _jresult = Verify(Is, null, force );

            return this;
        }

        /// <summary>
        /// 验证多个条件的交集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="value">一个参数对象。</param>
        /// <param name="force">是否强制转换。当为 true 时，强制将某些情况（参数类型不兼容）转换成被比较对象类型。否则会出现异常。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> AndIf(Is Is, object value, bool force)
        {
            VerfyIsFirst();
            // value is checked against T and, for ordering and Same, against the runtime type of
            // the variable; force skips both checks.
            if (_enabled && _jresult)
                _jresult = Verify(new Is[] { Is }, new object[] { value }, force );

            return this;
        }

        /// <summary>
        /// 验证多个条件的交集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个或多个验证条件。</param>
        /// <param name="values">一个或多个为枚举值准备的参数。</param>
        /// <param name="force">是否强制转换。当为 true 时，强制将某些情况（参数类型不兼容）转换成被比较对象类型。否则会出现异常。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> AndIf(Is[] Is , object[] values, bool force)
        {
            VerfyIsFirst();
            if (_enabled && _jresult)
                _jresult = Verify( Is , values , force );

            return this;
        }

        /// <summary>
        /// 验证多个条件的交集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="values">一个或多个参数对象。</param>
        /// <param name="force">是否强制转换。当为 true 时，强制将某些情况（参数类型不兼容）转换成被比较对象类型。否则会出现异常。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> AndIf( Is Is, object[] values, bool force)
        {
            VerfyIsFirst();
            if (_enabled && _jresult)
                _jresult = Verify( new Is[] { Is }, values, force );

            return this;
        }

        /// <summary>
        /// 执行成功弹出确认框。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会弹出消息窗体。
        /// </summary>
        /// <param name="text">要在消息框中显示的文本。</param>
        public DialogResult alert(string text)
        {
            // When the chain is false, nothing is shown and DialogResult.None is returned, so None
            // can also mean "not shown".
            if (_jresult)
                return AppMessageBox.Show(text, "系统提示").DResult;
            else
                return DialogResult.None;
        }
        
        /// <summary>
        /// 执行成功弹出确认框。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会弹出消息窗体。
        /// </summary>
        /// <param name="text">要在消息框中显示的文本。</param>
        /// <param name="caption">消息框标题。</param>
        public DialogResult alert(string text , string caption)
        {
            if (_jresult)
                return AppMessageBox.Show(text , caption ).DResult;
            else
                return DialogResult.None;
        }

        /// <summary>
        /// 执行成功弹出确认框。在指定的父窗口中显示确认框。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会弹出消息窗体。
        /// </summary>
        /// <param name="owner">消息框要显示在其前面的窗口。</param>
        /// <param name="text">要在消息框中显示的文本。</param>
        public DialogResult alert(IWin32Window owner, string text )
        {
            // owner only sets the window the box appears in front of. The caption is the same as
            // in the one-argument overload.
            if (_jresult)
                return AppMessageBox.Show(owner ,text, "系统提示").DResult;
            else
                return DialogResult.None;
        }

        /// <summary>
        /// 执行成功弹出确认框。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会弹出消息窗体。
        /// </summary>
        /// <param name="text">要在消息框中显示的文本。</param>
        /// <param name="caption">消息框标题。</param>
        /// <param name="buttons">指定要在消息框中显示的按钮。</param>
        public DialogResult alert(string text, string caption, MessageBoxButtons buttons )
        {
            if (_jresult)
                return AppMessageBox.Show(text, caption, buttons ).DResult;
            else
                return DialogResult.None;
        }

        /// <summary>
        /// 执行成功弹出确认框。在指定的父窗口中显示确认框。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会弹出消息窗体。
        /// </summary>
        /// <param name="owner">消息框要显示在其前面的窗口。</param>
        /// <param name="text">要在消息框中显示的文本。</param>
        public DialogResult alert(IWin32Window owner, string text, string caption )
        {
            if (_jresult)
                return AppMessageBox.Show(owner, text, caption ).DResult;
            else
                return DialogResult.None;
        }

        /// <summary>
        /// 执行成功弹出确认框。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会弹出消息窗体。
        /// </summary>
        /// <param name="text">要在消息框中显示的文本。</param>
        /// <param name="caption">消息框标题。</param>
        /// <param name="icon">消息框图标。</param>
        public DialogResult alert(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon )
        {
            // buttons and icon are passed on unchanged and take effect only when the box is shown.
            if (_jresult)
                return AppMessageBox.Show(text, caption, buttons, icon ).DResult;
            else
                return DialogResult.None;
        }
       
        
        /// <summary>
        /// 执行成功弹出确认框。在指定的父窗口中显示确认框。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会弹出消息窗体。
        /// </summary>
        /// <param name="owner">消息框要显示在其前面的窗口。</param>
        /// <param name="text">要在消息框中显示的文本。</param>
        public DialogResult alert(IWin32Window owner, string text, string caption, MessageBoxButtons buttons )
        {
            if (_jresult)
                return AppMessageBox.Show(owner,text, caption, buttons ).DResult;
            else
                return DialogResult.None;
        }

        /// <summary>
        /// 执行成功弹出确认框。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会弹出消息窗体。
        /// </summary>
        /// <param name="text">要在消息框中显示的文本。</param>
        /// <param name="caption">消息框标题。</param>
        /// <param name="icon">消息框图标。</param>
        /// <param name="defaultButton">消息框的默认按钮。</param>
        public DialogResult alert(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            if (_jresult)
                return AppMessageBox.Show(text, caption, buttons, icon, defaultButton).DResult;
            else
                return DialogResult.None;
        }

        /// <summary>
        /// 执行成功弹出确认框。在指定的父窗口中显示确认框。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会弹出消息窗体。
        /// </summary>
        /// <param name="owner">消息框要显示在其前面的窗口。</param>
        /// <param name="text">要在消息框中显示的文本。</param>
        public DialogResult alert(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon )
        {
            if (_jresult)
                return AppMessageBox.Show(owner,text, caption, buttons, icon ).DResult;
            else
                return DialogResult.None;
        }

        /// <summary>
        /// 执行成功弹出确认框。在指定的父窗口中显示确认框。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会弹出消息窗体。
        /// </summary>
        /// <param name="owner">消息框要显示在其前面的窗口。</param>
        /// <param name="text">要在消息框中显示的文本。</param>
        public DialogResult alert(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            if (_jresult)
                return AppMessageBox.Show(owner,text, caption, buttons, icon, defaultButton).DResult;
            else
                return DialogResult.None;
        }
        
        /// <summary>
        /// 执行成功在指定的输出流中输出指定变量。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会输出。
        /// </summary>
        /// <param name="value">要输出的变量。</param>
        public T print( object value ){
           // Returns Value whatever the result, so a chain can end in print and still yield the
           // variable.
           if (_jresult) Console.Write(value);
           return Value;
        }

        /// <summary>
        /// 执行成功在指定的输出流中输出指定字符串。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会输出。
        /// </summary>
        /// <param name="value">要输出的字符串。</param>
        public T print(string value ){
           if (_jresult) Console.Write(value);
           return Value;
        }

        /// <summary>
        /// 执行成功将指定的字符串格式化并输出到指定的输出流。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会输出。
        /// </summary>
        /// <param name="format">要输出的字符串。</param>
        /// <param name="args">要格式化的对象。</param>
        public T print(string format, params object[] args ){
           // format and args go to Console.Write unchanged. A bad format throws only when the
           // chain is true, since otherwise nothing is written.
           if (_jresult) Console.Write( format , args );
           return Value;
        }

        /// <summary>
        /// 执行成功将从指定的数组开始、长度为指定的字符数出的字符的值写入指定的输出流。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会输出。
        /// </summary>
        /// <param name="buffer">从指定的数组读取数据。</param>
        /// <param name="index">buffer 中的起始位置。</param>
        /// <param name="count">要写入的字符数。</param>
        public T print(char[] buffer, int index, int count){
           // An index or count outside buffer throws only when the chain is true, because
           // otherwise Console.Write is not called.
           if (_jresult) Console.Write( buffer , index , count );
           return Value;
        }

        /// <summary>
        /// 执行成功在指定的输出流中输出行结束符。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会输出。
        /// </summary>
        public T printline(){
           // Writes a bare line terminator, and only on success.
           if (_jresult) Console.WriteLine();
           return Value;
        }

        /// <summary>
        /// 执行成功在指定的输出流中输出指定变量。同时追加行结束符。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会输出。
        /// </summary>
        /// <param name="value">要输出的变量。</param>
        public T printline( object value ){
           if (_jresult) Console.WriteLine( value );
           return Value;
        }

        /// <summary>
        /// 执行成功在指定的输出流中输出指定字符串。同时追加行结束符。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会输出。
        /// </summary>
        /// <param name="value">要输出的字符串。</param>
        public T printline(string value ){
           if (_jresult) Console.WriteLine(value);
           return Value;
        }

        /// <summary>
        /// 将指定的字符串（后跟当前行的结束符）写入标准输出流。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会输出。
        /// </summary>
        /// <param name="format">要输出的字符串。</param>
        /// <param name="args">要格式化的对象。</param>
        public T printline(string format, params object[] args ){
           if (_jresult) Console.WriteLine( format , args );
           return Value;
        }

        /// <summary>
        /// 将从指定的数组开始、长度为指定的字符数出的字符的值写入指定的输出流，后跟当前行结束符。
        /// 使用该方法必须首先调用 If 系列方法，因为 If 系列方法是比较器的入口。
        /// 如果没有调用 If 系列方法，那么该方法则不起任何作用。
        /// 如果验证失败，则不会输出。
        /// </summary>
        /// <param name="buffer">从指定的数组读取数据。</param>
        /// <param name="index">buffer 中的起始位置。</param>
        /// <param name="count">要写入的字符数。</param>
        public T printline(char[] buffer, int index, int count){
           if (_jresult) Console.WriteLine( buffer , index , count );
           return Value;
        }

        /// <summary>
        /// 如果验证都成功，那么return指定值。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public T Return(T value)
        {
            // On success gives value; otherwise gives the variable held. With 7 held, Return(0)
            // gives 0 after a true chain and 7 after a false one.
            if (_jresult)
                return value;

            return Value;
        }

        /// <summary>
        /// 给比较器中的变量重新赋值。
        /// </summary>
        /// <param name="value"></param>
        public void Set(T value) { _value = value; }

        /// <summary>
        /// 如果验证都成功，那么抛出异常。
        /// </summary>
        /// <returns>比较器中的变量。</returns>
        public T throws()
        {
            // Throws a plain Exception when the chain is true. Otherwise it returns the variable,
            // so the call can sit in an assignment.
            if (_jresult)
                throw new Exception();

            return Value;
        }

        /// <summary>
        /// 如果验证都成功，那么抛出带有指定消息的异常。
        /// </summary>
        /// <param name="message">异常消息。</param>
        /// <returns>比较器中的变量。</returns>
        public T throws(string message)
        {
            if (_jresult)
                throw new Exception(message);

            return Value;
        }

        /// <summary>
        /// 如果验证都成功，那么抛出带有指定消息和内部异常的异常。
        /// </summary>
        /// <param name="message">异常消息。</param>
        /// <param name="innerException">内部异常。</param>
        /// <returns>比较器中的变量。</returns>
        public T throws(string message, Exception innerException)
        {
            // innerException is attached unchanged, and only when the chain is true.
            if (_jresult)
                throw new Exception(message, innerException);

            return Value;
        }

        /// <summary>
        /// 验证多个条件的并集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个或多个验证条件。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> OrIf(params Is[] Is)
        {
            // OrIf runs its conditions only while the result is false. Once the result is true,
            // later OrIf calls are skipped.
            VerfyIsFirst();
            if (_enabled && !_jresult)
                _jresult = Verify( Is, null , false );

            return this;
        }

        /// <summary>
        /// 验证多个条件的并集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="values">一个或多个参数对象。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> OrIf(Is Is, params object[] values)
        {
            VerfyIsFirst();
            // Several values still form one condition joined by AND inside Verify, not several
            // alternatives.
            if (_enabled && !_jresult)
                _jresult = Verify(new Is[] { Is }, values, false );

            return this;
        }

        /// <summary>
        /// 验证多个条件的并集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="value">一个参数对象。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> OrIf(Is Is, object value)
        {
            VerfyIsFirst();
            if (_enabled && !_jresult)
                _jresult = Verify(new Is[] { Is }, new object[] { value }, false );

            return this;
        }

        /// <summary>
        /// 验证多个条件的并集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="To">一个特定的类型定义</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> OrIf(Is Is, Type To)
        {
            VerfyIsFirst();
            if (_enabled && !_jresult)
                _jresult = _If(Is , To);

            return this;
        }

        /// <summary>
        /// 验证多个条件的并集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个或多个验证条件。</param>
        /// <param name="force">是否强制转换。当为 true 时，强制将某些情况（参数类型不兼容）转换成被比较对象类型。否则会出现异常。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> OrIf(Is[] Is , bool force)
        {
            VerfyIsFirst();
            if (_enabled && !_jresult)
                _jresult = Verify(Is, null , force );

            return this;
        }

        /// <summary>
        /// 验证多个条件的并集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个或多个验证条件。</param>
        /// <param name="values">一个或多个为枚举值准备的参数。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> OrIf( Is[] Is , params object[] values)
        {
            VerfyIsFirst();
            if (_enabled && !_jresult)
                _jresult = Verify(Is, values , false );

            return this;
        }

        /// <summary>
        /// 验证多个条件的并集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="values">一个或多个为枚举值准备的参数。</param>
        /// <param name="force">是否强制转换。当为 true 时，强制将某些情况（参数类型不兼容）转换成被比较对象类型。否则会出现异常。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> OrIf( Is Is , object[] values, bool force)
        {
            VerfyIsFirst();
            if (_enabled && !_jresult)
                _jresult = Verify( new Is[] { Is }, values, force );

            return this;
        }

        /// <summary>
        /// 验证多个条件的并集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="value">一个参数对象。</param>
        /// <param name="force">是否强制转换。当为 true 时，强制将某些情况（参数类型不兼容）转换成被比较对象类型。否则会出现异常。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> OrIf( Is Is , object value, bool force)
        {
            VerfyIsFirst();
            if (_enabled && !_jresult)
                _jresult = Verify(new Is[] { Is }, new object[] { value }, force );

            return this;
        }

        /// <summary>
        /// 验证多个条件的并集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <param name="Is">一个或多个验证条件。</param>
        /// <param name="values">一个或多个参数对象。</param>
        /// <param name="force">是否强制转换。当为 true 时，强制将某些情况（参数类型不兼容）转换成被比较对象类型。否则会出现异常。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> OrIf( Is[] Is, object[] values, bool force)
        {
            VerfyIsFirst();
            if (_enabled && !_jresult)
                _jresult = Verify( Is , values , force );

            return this;
        }

        /// <summary>
        /// 各条件的并集比较。
        /// </summary>
        /// <param name="Is">一个或多个验证条件。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> If(params Is[] Is)
        {
            // If starts a new chain. Clearing _first lets AndIf and OrIf pass VerfyIsFirst, and
            // setting the result to false lets the first condition decide it through OrIf. Calling
            // If again discards the earlier result.
            _first = false;
            _jresult = false;

            return OrIf( Is );
        }

        /// <summary>
        /// 各条件的并集比较。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="values">一个或多个参数对象。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> If(Is Is, params object[] values)
        {
            _first = false;
            _jresult = false;

            return OrIf( Is , values );
        }

        /// <summary>
        /// 各条件的并集比较。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="value">一个参数对象。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> If(Is Is, object value)
        {
            _first = false;
            _jresult = false;

            return OrIf( Is , value );
        }

        /// <summary>
        /// 各条件的并集比较。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="To">一个特定的类型定义</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> If(Is Is, Type To)
        {
            _first = false;
            _jresult = false;

            return OrIf( Is , To );
        }

        /// <summary>
        /// 各条件的并集比较。
        /// </summary>
        /// <param name="Is">一个或多个验证条件。</param>
        /// <param name="values">一个或多个参数对象。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> If(Is[] Is, params object[] values)
        {
            _first = false;
            _jresult = false;

            return OrIf( Is , values );
        }

        /// <summary>
        /// 各条件的并集比较。
        /// </summary>
        /// <param name="Is">一个或多个验证条件。</param>
        /// <param name="force">是否强制转换。当为 true 时，强制将某些情况（参数类型不兼容）转换成被比较对象类型。否则会出现异常。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> If(Is[] Is, bool force )
        {
            _first = false;
            _jresult = false;

            return OrIf( Is , force );
        }

        /// <summary>
        /// 各条件的并集比较。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="value">一个参数对象。</param>
        /// <param name="force">是否强制转换。当为 true 时，强制将某些情况（参数类型不兼容）转换成被比较对象类型。否则会出现异常。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> If(Is Is, object value, bool force)
        {
            _first = false;
            _jresult = false;
            
            return OrIf( Is , value , force );
        }

        /// <summary>
        /// 各条件的并集比较。
        /// </summary>
        /// <param name="Is">一个或多个验证条件。</param>
        /// <param name="values">一个或多个参数对象。</param>
        /// <param name="force">是否强制转换。当为 true 时，强制将某些情况（参数类型不兼容）转换成被比较对象类型。否则会出现异常。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> If(Is[] Is, object[] values, bool force)
        {
            _first = false;
            _jresult = false;

            return OrIf( Is , values , force );
        }

        /// <summary>
        /// 各条件的并集比较。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="values">一个或多个参数对象。</param>
        /// <param name="force">是否强制转换。当为 true 时，强制将某些情况（参数类型不兼容）转换成被比较对象类型。否则会出现异常。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> If(Is Is, object[] values, bool force)
        {
            _first = false;
            _jresult = false;

            return OrIf( Is , values , force );
        }
        
        /// <summary>
        /// 各条件的并集比较。
        /// </summary>
        /// <typeparam name="To">一个特定的类型定义</typeparam>
        /// <param name="Is">一个验证条件。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> If<To>( Is Is )
        {
            _first = false;
            _jresult = false;

            // Goes through OrIf<To>, so a disabled comparer leaves the result false.
            return OrIf<To>(Is);
        }

        /// <summary>
        /// 验证多个条件的并集。
        /// 使用该方法必须首先调用 If 方法，因为该方法是比较器的入口。
        /// </summary>
        /// <typeparam name="To">一个特定的类型定义</typeparam>
        /// <param name="Is">一个验证条件。</param>
        /// <returns>一个自身实例。</returns>
        public JIf<T> OrIf<To>(Is Is)
        {
            VerfyIsFirst();
            if (_enabled && !_jresult)
                _jresult = _If(Is, typeof(To));

            return this;
        }

        /// <summary>
        /// 类型验证。
        /// </summary>
        /// <param name="Is">一个验证条件。</param>
        /// <param name="To">一个特定的类型定义</param>
        /// <returns>验证结果。</returns>
        private bool _If(Is Is , Type To)
        {
            // Is and Try are tested the same way, both through Universal.Is.
            switch (Is)
            {
                case Snail.Is.Is:
                case Snail.Is.NotIs:
                    // When the value is not compatible, NotIs or NotTry gives true and Is or Try
                    // gives false. When it is compatible, Is or Try gives true and the negated
                    // forms break out to false.
                    if (!Universal.Is(_value , To))
                    {
                        return Is != Snail.Is.Is;
                    }
                    else if (Is == Snail.Is.Is)
                        return true;
                    break;

                case Snail.Is.Try:
                case Snail.Is.NotTry:
                    if (!Universal.Is(_value, To))
                    {
                        return Is != Snail.Is.Try;
                    }
                    else if (Is == Snail.Is.Try)
                        return true;
                    break;

                default:
                    // Any other condition, such as Null, is rejected here rather than treated as
                    // false.
                    throw new Exception(Is + " 枚举对于方法 If<To>(System.Is) 无效。");
            }

            return false;
        }

        /// <summary>
        /// 获取当前比较器的开启状态。
        /// </summary>
        public bool Enabled { get { return _enabled; } }
        
        /// <summary>
        /// 返回比较器与前一条件的比较结果。
        /// 如果为 true，则执行比较代码。
        /// 否则忽略比较代码。
        /// </summary>
        public bool Jresult { get { return _jresult; } }

        /// <summary>
        /// 获取比较器中的变量。
        /// </summary>
        public T Value { get { return _value; } }

        /// <summary>
        /// 验证是否类型兼容。
        /// </summary>
        /// <typeparam name="To">要兼容的类型。</typeparam>
        /// <param name="value">用来判断的值。</param>
        /// <param name="force">是否强制转换。如果判断类型不兼容，那么就强制使之兼容，</param>
        private void VerfyIs<To>(object value, bool force)
        {
            VerfyIs(typeof(To), value, force);
        }

        /// <summary>
        /// 验证是否类型兼容。
        /// </summary>
        /// <param name="TypeClass">要兼容的类型。</param>
        /// <param name="value">用来判断的值。</param>
        /// <param name="force">是否强制转换。如果判断类型不兼容，那么就强制使之兼容，</param>
        private void VerfyIs( Type TypeClass , object value, bool force )
        {
            // force true skips the throw, so an incompatible value goes on to the comparison.
            if (!Universal.Is(value, TypeClass ) && !force)
                throw new Exception("无法将" + value.GetType().FullName + "类型强制转换成 " + TypeClass.FullName+" 类型，如果需要强制转换，请设置参数 force 为 true 。");
            
        }


        /// <summary>
        /// 验证是否第一次比较。
        /// </summary>
        private void VerfyIsFirst()
        {
            // AndIf and OrIf throw here until one If overload has run.
            if (_first)
                throw new Exception("首次比较需要调用 If 方法，因为该方法是比较器的入口。");
        }

        /// <summary>
        /// 验证值是否可以转换成指定类型。
        /// </summary>
        private void VerfyTry(Type TypeClass, object value, bool force)
        {
            if (!Universal.Is(value, TypeClass) && !force)
                throw new Exception("无法将" + value.GetType().FullName + "类型值 '"+ value +"' 转换成 " + TypeClass.FullName + " 类型 。" );

        }

        /// <summary>
        /// 验证条件。
        /// </summary>
        /// <param name="Is"></param>
        /// <param name="values"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        private bool Verify( Is[] Is , object[] values , bool force )
        {
            // i is the next index into values and advances only for conditions that take one
            // parameter. Null, NotNull, Empty and NotEmpty take none, and In and NotIn read the
            // whole array without moving i. Example: Greaterthan, Null, Lessthan with values 1 and
            // 10 compare against 1 and then 10.
            int i = 0;
            bool result = false;

            // All conditions in one call are joined with AND, and the loop stops at the first
            // false. An empty array gives true.
            for (int k = 0; k < Is.Length; k++)
            {
                // The parameter Is is an array, so enum members are written as Snail.Is to reach
                // the type. An Is value with no case here keeps the result of the previous
                // condition, or false if it comes first.
                switch (Is[k])
                {
                    case Snail.Is.Null:
                        result = VerifyNull( false );
                        break;

                    case Snail.Is.NotNull:
                        result = VerifyNull( true );
                        break;

                    case Snail.Is.Empty:
                        result = VerifyEmpty( false, force );
                        break;

                    case Snail.Is.NotEmpty:
                        result = VerifyEmpty(true , force);
                        break;

                    case Snail.Is.Greaterthan:
                        result = VerifyGreaterthan(values, i++, force);
                        break;

                    case Snail.Is.GreaterthanOrEqual:
                        result = VerifyGreaterthanOrEqual(values, i++, force);
                        break;

                    case Snail.Is.Equal:
                        result = VerifyEqual(false, values , i++, force);

                        break;

                    case Snail.Is.NotEqual:
                        result = VerifyEqual(true, values , i++, force);

                        break;

                    case Snail.Is.Lessthan:
                        result = VerifyLessthan(values , i++, force);
                        break;

                    case Snail.Is.LessthanOrEqual:
                        result = VerifyLessthanOrEqual(values, i++, force);
                        break;

                    case Snail.Is.In:
                        result = VerifyIn(false, values ,  force);
                        break;

                    case Snail.Is.NotIn:
                        result = VerifyIn( true , values, force);
                        break;

                    case Snail.Is.Contains:
                        result = VerifyContains(false, values , i++, force);
                        break;

                    case Snail.Is.NotContains:
                        result = VerifyContains(true, values, i++, force);
                        break;

                    case Snail.Is.Including:
                        result = VerifyContainsAs(false, values, i++, force);
                        break;

                    case Snail.Is.NotIncluding:
                        result = VerifyContainsAs(true, values, i++, force);
                        break;

                    case Snail.Is.NotSame:
                        result = VerifySame(true, values, i++, force);
                        break;

                    case Snail.Is.Same:
                        result = VerifySame(false, values, i++, force);
                        break;
                }

                if (!result)
                    return result;
            }
                
            
            return true;
        }
        
        /// <summary>
        /// 验证变量是否为null。
        /// </summary>
        /// <param name="isNot">是否为null。</param>
        /// <returns></returns>
        private bool VerifyNull( bool isNot )
        {
            // With isNot false this is true only for null; with isNot true, only for a non-null
            // variable.
            if (_value == null)
            {
                return isNot == false;
            }
            else if ( isNot )
                return true;

            return false;
        }

        /// <summary>
        /// 验证变量是否为空字符串。
        /// </summary>
        /// <param name="isNot">是否不为空。</param>
        /// <returns></returns>
        private bool VerifyEmpty(bool isNot , bool force)
        {
            // force lets a value that is not a string through, and its ToString() is then compared
            // with the empty string.
            VerfyIs<string>(_value, force);

            if ( _value.ToString().Equals( string.Empty ) )
            {
                return isNot == false ;
            }
            else if (isNot)
                return true;

            return false;
        }
        
        /// <summary>
        /// 大于验证。
        /// </summary>
        /// <param name="values"></param>
        /// <param name="index"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        private bool VerifyGreaterthan( object[] values , int index, bool force)
        {
            VerifyParams( values, "System.Is.Greaterthan" , index );
            // The parameter is checked against T and then against the runtime type of the
            // variable, which can be narrower when T is object. force skips both checks.
            VerfyIs<T>( values[index], force);

            VerfyTry( _value.GetType() , values[index] , force );

            object v = values[index];
           
            // Each line tests one type and applies Universal.To of that type to both sides. A
            // matching type whose comparison is false falls through to the lines below.
            if (Universal.If<byte>(_value) && Universal.To<byte>(_value) > Universal.To<byte>(v)) return true;
            if (Universal.If<char>(_value) && Universal.To<char>(_value) > Universal.To<char>(v)) return true;
            if (Universal.If<short>(_value) && Universal.To<short>(_value) > Universal.To<short>(v)) return true;
            if (Universal.If<int>(_value) && Universal.To<int>(_value) > Universal.To<int>(v)) return true;
            if (Universal.If<long>(_value) && Universal.To<long>(_value) > Universal.To<long>(v)) return true;
            if (Universal.If<sbyte>(_value) && Universal.To<sbyte>(_value) > Universal.To<sbyte>(v)) return true;
            if (Universal.If<double>(_value) && Universal.To<double>(_value) > Universal.To<double>(v)) return true;
            if (Universal.If<float>(_value) && Universal.To<float>(_value) > Universal.To<float>(v)) return true;
            if (Universal.If<ushort>(_value) && Universal.To<ushort>(_value) > Universal.To<ushort>(v)) return true;
            if (Universal.If<uint>(_value) && Universal.To<uint>(_value) > Universal.To<uint>(v)) return true;
            if (Universal.If<ulong>(_value) && Universal.To<ulong>(_value) > Universal.To<ulong>(v)) return true;
            if (Universal.If<decimal>(_value) && Universal.To<decimal>(_value) > Universal.To<decimal>(v)) return true;

            // Gives false when no listed type matches, for example a string variable.
            return Universal.If<DateTime>(_value) && Universal.To<DateTime>(_value) > Universal.To<DateTime>(v);
        }

        /// <summary>
        /// 大于或等于验证。
        /// </summary>
        /// <param name="values"></param>
        /// <param name="index"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        private bool VerifyGreaterthanOrEqual( object[] values , int index, bool force)
        {
            // Same checks and type order as VerifyGreaterthan, with >=, so equal values give true.
            VerifyParams( values, "System.Is.GreaterthanOrEqual" , index );
            VerfyIs<T>( values[index], force);

            VerfyTry(_value.GetType(), values[index], force);

            object v = values[index];

            if (Universal.If<byte>(_value) && Universal.To<byte>(_value) >= Universal.To<byte>(v)) return true;
            if (Universal.If<char>(_value) && Universal.To<char>(_value) >= Universal.To<char>(v)) return true;
            if (Universal.If<short>(_value) && Universal.To<short>(_value) >= Universal.To<short>(v)) return true;
            if (Universal.If<int>(_value) && Universal.To<int>(_value) >= Universal.To<int>(v)) return true;
            if (Universal.If<long>(_value) && Universal.To<long>(_value) >= Universal.To<long>(v)) return true;
            if (Universal.If<sbyte>(_value) && Universal.To<sbyte>(_value) >= Universal.To<sbyte>(v)) return true;
            if (Universal.If<double>(_value) && Universal.To<double>(_value) >= Universal.To<double>(v)) return true;
            if (Universal.If<float>(_value) && Universal.To<float>(_value) >= Universal.To<float>(v)) return true;
            if (Universal.If<ushort>(_value) && Universal.To<ushort>(_value) >= Universal.To<ushort>(v)) return true;
            if (Universal.If<uint>(_value) && Universal.To<uint>(_value) >= Universal.To<uint>(v)) return true;
            if (Universal.If<ulong>(_value) && Universal.To<ulong>(_value) >= Universal.To<ulong>(v)) return true;
            if (Universal.If<decimal>(_value) && Universal.To<decimal>(_value) >= Universal.To<decimal>(v)) return true;
            
            return Universal.If<DateTime>(_value) && Universal.To<DateTime>(_value) >= Universal.To<DateTime>(v);
        }

        /// <summary>
        /// 小于验证。
        /// </summary>
        /// <param name="values"></param>
        /// <param name="index"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        private bool VerifyLessthan( object[] values , int index, bool force)
        {
            // Same checks and type order as VerifyGreaterthan, with the comparison reversed.
            VerifyParams( values, "System.Is.Lessthan" , index );
            VerfyIs<T>( values[index], force);

            VerfyTry( _value.GetType() , values[index] , force );

            object v = values[index];

            if (Universal.If<byte>(_value) && Universal.To<byte>(_value) < Universal.To<byte>(v)) return true;
            if (Universal.If<char>(_value) && Universal.To<char>(_value) < Universal.To<char>(v)) return true;
            if (Universal.If<short>(_value) && Universal.To<short>(_value) < Universal.To<short>(v)) return true;
            if (Universal.If<int>(_value) && Universal.To<int>(_value) < Universal.To<int>(v)) return true;
            if (Universal.If<long>(_value) && Universal.To<long>(_value) < Universal.To<long>(v)) return true;
            if (Universal.If<sbyte>(_value) && Universal.To<sbyte>(_value) < Universal.To<sbyte>(v)) return true;
            if (Universal.If<double>(_value) && Universal.To<double>(_value) < Universal.To<double>(v)) return true;
            if (Universal.If<float>(_value) && Universal.To<float>(_value) < Universal.To<float>(v)) return true;
            if (Universal.If<ushort>(_value) && Universal.To<ushort>(_value) < Universal.To<ushort>(v)) return true;
            if (Universal.If<uint>(_value) && Universal.To<uint>(_value) < Universal.To<uint>(v)) return true;
            if (Universal.If<ulong>(_value) && Universal.To<ulong>(_value) < Universal.To<ulong>(v)) return true;
            if (Universal.If<decimal>(_value) && Universal.To<decimal>(_value) < Universal.To<decimal>(v)) return true;
            
            return Universal.If<DateTime>(_value) && Universal.To<DateTime>(_value) < Universal.To<DateTime>(v);
        }

        /// <summary>
        /// 小于或等于验证。
        /// </summary>
        /// <param name="values"></param>
        /// <param name="index"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        private bool VerifyLessthanOrEqual( object[] values , int index, bool force)
        {
            VerifyParams( values, "System.Is.LessthanOrEqual" , index );
            VerfyIs<T>( values[index], force);

            VerfyTry( _value.GetType() , values[index] , force );

            object v = values[index];

            if (Universal.If<byte>(_value) && Universal.To<byte>(_value) <= Universal.To<byte>(v)) return true;
            if (Universal.If<char>(_value) && Universal.To<char>(_value) <= Universal.To<char>(v)) return true;
            if (Universal.If<short>(_value) && Universal.To<short>(_value) <= Universal.To<short>(v)) return true;
            if (Universal.If<int>(_value) && Universal.To<int>(_value) <= Universal.To<int>(v)) return true;
            if (Universal.If<long>(_value) && Universal.To<long>(_value) <= Universal.To<long>(v)) return true;
            if (Universal.If<sbyte>(_value) && Universal.To<sbyte>(_value) <= Universal.To<sbyte>(v)) return true;
            if (Universal.If<double>(_value) && Universal.To<double>(_value) <= Universal.To<double>(v)) return true;
            if (Universal.If<float>(_value) && Universal.To<float>(_value) <= Universal.To<float>(v)) return true;
            if (Universal.If<ushort>(_value) && Universal.To<ushort>(_value) <= Universal.To<ushort>(v)) return true;
            if (Universal.If<uint>(_value) && Universal.To<uint>(_value) <= Universal.To<uint>(v)) return true;
            if (Universal.If<ulong>(_value) && Universal.To<ulong>(_value) <= Universal.To<ulong>(v)) return true;
            if (Universal.If<decimal>(_value) && Universal.To<decimal>(_value) <= Universal.To<decimal>(v)) return true;
            
            return Universal.If<DateTime>(_value) && Universal.To<DateTime>(_value) <= Universal.To<DateTime>(v);
        }

        /// <summary>
        /// 参数验证。
        /// </summary>
        /// <param name="values"></param>
        /// <param name="enumType"></param>
        private void VerifyParams(object[] values , string enumType , int index )
        {
            // Thrown when values is null or has no item at index. Two ordered conditions with only
            // one value fail on the second.
            if (values == null || values.Length <= index )
            {
                throw new Exception("未对验证枚举类型 " + enumType + " 实例化参数。");
            }
        }
        
        /// <summary>
        /// 包含验证。
        /// </summary>
        /// <param name="isNot"></param>
        /// <param name="values"></param>
        /// <param name="index"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        private bool VerifyContains(bool isNot, object[] values , int index, bool force)
        {
            VerifyParams( values, "System.Is.Contains 或 System.Is.NotContains" , index );
            VerfyIs<string>( _value, force);
            VerfyIs<string>( values[index], force);

            // string.Contains is ordinal and case-sensitive, and an empty parameter is contained
            // in every string.
            if (_value.ToString().Contains(values[index].ToString() ) )
            {
                return isNot == false;
            }
            else if ( isNot )
                return true;

            return false;
        }

        /// <summary>
        /// 被包含验证。
        /// </summary>
        /// <param name="isNot"></param>
        /// <param name="values"></param>
        /// <param name="index"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        private bool VerifyContainsAs(bool isNot, object[] values , int index, bool force)
        {
            VerifyParams( values, "System.Is.ContainsAs 或 System.Is.NotContainsAs" , index );
            VerfyIs<string>( _value, force);
            VerfyIs<string>( values[index], force);

            // The reverse of VerifyContains: the parameter must contain the variable. The variable
            // "ab" with the parameter "xabc" gives true for Including.
            if (values[index].ToString().Contains(_value.ToString() ) )
            {
                return isNot == false;
            }
            else if ( isNot )
                return true;

            return false;
        }

        /// <summary>
        /// 等于验证。
        /// </summary>
        /// <param name="isNot"></param>
        /// <param name="values"></param>
        /// <param name="index"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        private bool VerifyEqual(bool isNot, object[] values , int index, bool force )
        {
            VerifyParams( values, "System.Is.Equal 或 System.Is.NotEqual" , index );
            VerfyIs<T>( values[index], force);
            
            // Equality uses the variable's own Equals against the parameter after Universal.To<T>.
            if ( _value.Equals(Universal.To<T>( values[index]) ) )
            {
                return isNot == false;
            }
            else if ( isNot )
                return true;

            return false;
        }
        
        /// <summary>
        /// 同值验证。
        /// </summary>
        /// <param name="isNot"></param>
        /// <param name="values"></param>
        /// <param name="index"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        private bool VerifySame(bool isNot, object[] values , int index, bool force)
        {
            VerifyParams( values, "System.Is.Same 或 System.Is.NotSame" , index );
            
            object v = values[index];
            VerfyIs<T>( v , force);

            VerfyTry( _value.GetType() , values[index] , force );

            if (Universal.If<byte>(_value) && Universal.To<byte>(_value) == Universal.To<byte>(v)) return isNot == false;
            if (Universal.If<char>(_value) && Universal.To<char>(_value) == Universal.To<char>(v)) return isNot == false;
            if (Universal.If<short>(_value) && Universal.To<short>(_value) == Universal.To<short>(v)) return isNot == false;
            if (Universal.If<int>(_value) && Universal.To<int>(_value) == Universal.To<int>(v)) return isNot == false;
            if (Universal.If<long>(_value) && Universal.To<long>(_value) == Universal.To<long>(v)) return isNot == false;
            if (Universal.If<sbyte>(_value) && Universal.To<sbyte>(_value) == Universal.To<sbyte>(v)) return isNot == false;
            if (Universal.If<double>(_value) && Universal.To<double>(_value) == Universal.To<double>(v)) return isNot == false;
            if (Universal.If<float>(_value) && Universal.To<float>(_value) == Universal.To<float>(v)) return isNot == false;
            // string is tested before object because == on string operands compares content, while
            // on object operands it compares references.
            if (Universal.If<string>(_value) && Universal.To<string>(_value) == Universal.To<string>(v)) return isNot == false;
            if (Universal.If<ushort>(_value) && Universal.To<ushort>(_value) == Universal.To<ushort>(v)) return isNot == false;
            if (Universal.If<uint>(_value) && Universal.To<uint>(_value) == Universal.To<uint>(v)) return isNot == false;
            if (Universal.If<ulong>(_value) && Universal.To<ulong>(_value) == Universal.To<ulong>(v)) return isNot == false;
            if (Universal.If<object>(_value) && Universal.To<object>(_value) == Universal.To<object>(v)) return isNot == false;
            if (Universal.If<decimal>(_value) && Universal.To<decimal>(_value) == Universal.To<decimal>(v)) return isNot == false;
            if (Universal.If<bool>(_value) && Universal.To<bool>(_value) == Universal.To<bool>(v)) return isNot == false;
            if (Universal.If<DateTime>(_value) && Universal.To<DateTime>(_value) == Universal.To<DateTime>(v)) return isNot == false;

            // No line matched with equal values, so only NotSame gives true.
            if (isNot) return true;

            return false;
        }

        /// <summary>
        /// In 验证。
        /// </summary>
        /// <param name="isNot"></param>
        /// <param name="values"></param>
        /// <param name="force"></param>
        /// <returns></returns>
        private bool VerifyIn(bool isNot, object[] values , bool force)
        {
            // A null or empty values array counts as no match: In is false and NotIn is true.
            if ( !(values == null) )
            {
                foreach (object item in values)
                {
                    // Each item is type-checked before it is compared, so an incompatible item
                    // throws only if no earlier item matched.
                    VerfyIs<T>(item, force);

                    // The first match ends the loop. With isNot true, that match returns false.
                    if ( _value.Equals(Universal.To<T>(item) ) )
                    {
                        return isNot == false;
                    }
                }
            }

            if (isNot) return true;

            return false;
        }

        #endregion
    }
}
