/*
 * Base class that records disposal in a flag, can force a garbage collection on Dispose, and
 * throws DisposedException from IsDisposed once that flag is set. Each instance takes its
 * MandatoryCollect value from the static MandatoryRecycling when it is constructed, so changing
 * the static later affects only objects created afterwards. Copy carries the disposal message and
 * collection setting over from another Disposable, and Clone passes the work to
 * SysActivator.Clone.
 */
using System;
using System.Diagnostics;

namespace Snail
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets instances be used by reference across application
    /// domains; subclasses extend behaviour through the virtual Dispose, Clone, Copy and Disposed
    /// members.
    /// </summary>
    public class Disposable : MarshalByRefObject, ICloneable, IDisposable
    {
        /// <summary>
        /// 是否已调用对象的 Dispose() 方式
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        protected bool _disposed = false;
        /// <summary>
        /// 是否已释放
        /// </summary>
        public virtual bool Disposed 
        {
            get 
            {
                return this._disposed;
            }
        }
        /// <summary>
        /// 对象释放后的显示文本，默认为“不能访问已释放的对象，该对象已调用 Dispose() 方法释放并回收资源。”
        /// </summary>
        public string IsDisposedText
        {
            get
            {
                return this._IsDisposedText;
            }
            set
            {
                this._IsDisposedText = value;
            }
        }
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private string _IsDisposedText = "不能访问已释放的对象，该对象已调用 Dispose() 方法释放并回收资源。";
        /// <summary>
        /// 释放对象并是否调用 GC 进行垃圾回收
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool _mandatoryCollect = MandatoryRecycling;
        /// <summary>
        /// 释放对象并是否调用 GC 进行垃圾回收
        /// </summary>
        public bool MandatoryCollect
        {
            get
            {
                return this._mandatoryCollect;
            }
            set
            {
                this._mandatoryCollect = value;
            }
        }
        /// <summary>
        /// 释放对对象后是否强制调用 GC 进行立即回收
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private static bool _mandatoryRecycling = false;
        /// <summary>
        /// 释放对对象后是否强制调用 GC 进行立即回收
        /// </summary>
        public static bool MandatoryRecycling
        {
            get
            {
                return Disposable._mandatoryRecycling;
            }
            set
            {
                Disposable._mandatoryRecycling = value;
            }
        }
        /// <summary>
        /// 释放对象
        /// </summary>
        public virtual void Dispose()
        {
            // Nothing here checks _disposed, so every call to Dispose, repeats included, runs the
            // collection while MandatoryCollect is true.
            if ( this.MandatoryCollect )
            {
                GC.Collect(); // 内存垃圾回收
            }
            this._disposed = true;
        }
        /// <summary>
        /// 克隆实参对象的内容值
        /// </summary>
        /// <returns></returns>
        public virtual object Clone()
        {
            // Passes this object and an empty argument array to SysActivator.Clone; the result is
            // typed as object, so callers cast it.
            return SysActivator.Clone( this, new object[] { } );
        }
        /// <summary>
        /// 克隆另类对象的属性值
        /// </summary>
        /// <param name="obj">克隆的实参对象</param>
        public virtual void Copy( object obj )
        {
            // A non-Disposable argument makes this cast throw InvalidCastException; a null
            // argument passes the cast and fails on the next line.
            Disposable disposable = ( Disposable )obj;
            this.IsDisposedText = disposable.IsDisposedText;
            // Only the message and the per-instance collection flag are copied; this object's
            // disposed state is left unchanged.
            this.MandatoryCollect = disposable.MandatoryCollect;
        }
        /// <summary>
        /// 检测对象是否已释放
        /// </summary>
        protected virtual void IsDisposed()
        {
            // Reads the virtual Disposed property rather than the field, so a subclass override of
            // Disposed decides whether this throws.
            if ( this.Disposed ) throw new DisposedException( this.IsDisposedText );
        }
    }
    /// <summary>
    /// 对象已释放异常
    /// </summary>
    public class DisposedException : Exception
    {
        /// <summary>
        /// 对象已释放异常 - 构造函数
        /// </summary>
        /// <param name="innerEx">内部异常</param>
        public DisposedException( Exception innerEx ) : base( innerEx.Message, innerEx ) { _innerEx = innerEx; }
        /// <summary>
        /// 对象已释放异常 - 构造函数
        /// </summary>
        /// <param name="message">异常描述</param>
        public DisposedException( string message ) : base( message ) { }
        /// <summary>
        /// 内部 异常
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private Exception _innerEx;
        /// <summary>
        /// 内部 异常
        /// </summary>
        public Exception InnerEx
        {
            get 
            {
                // Only the constructor that takes an exception sets this field; the message-only
                // constructor leaves it null.
                return this._innerEx;
            }
        }
    }
}
