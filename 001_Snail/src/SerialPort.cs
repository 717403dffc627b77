/*
 * Extends the framework serial port with packet splitting, a synchronous send-and-read call, reply
 * timeouts and a property-grid settings window. Open starts a background thread that watches for
 * missing replies, fed by Send, which records the time, buffer, a send count and a pending record.
 * Incoming data makes OnDataReceivedHandler clear that count and those records, wait, read, and
 * raise OnDataReceived per read or per packet. SendTo sets EnabledReceiveEvent so the handler
 * leaves its reply alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Snail
{
	[ToolboxItem( false )]
	public class SerialPort : System.IO.Ports.SerialPort, IDisposable
	{
		#region Private Fields

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private int _currentReadLength;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private int _receiveTimeout;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private int _sendCountTimeout;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private int _singleInterval;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool _singleWrite;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private SegmentationStream _segmentation;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private int _waitingTimeout;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private Form advanced;

		/// <summary>
		/// When true the receive handler neither reads nor raises OnDataReceived; SendTo sets it
		/// for the span of its own read.
		/// </summary>
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool EnabledReceiveEvent;

		/// <summary>
		/// The array passed to the latest Send, reported by the send-count rule; it holds the
		/// caller's array reference, not a copy.
		/// </summary>
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private byte[] LastSendBuffer;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private DateTime LastTime;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private PropertyGrid propertyGrid;

		/// <summary>
		/// Sends since data last arrived; reset by the receive handler and by the timeout thread
		/// after it reports.
		/// </summary>
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private int SendCount;

		/// <summary>
		/// One record per Send awaiting a reply, shared by the send path, receive handler and
		/// timeout thread; every access locks on the list.
		/// </summary>
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private List<BasisDataReceived> SendTimeoutEventArgs;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private Thread TimeoutThread;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool _autoOpen;
		#endregion

		/// <summary>
		/// Each constructor calls InitSerialSignal so the handler and record list exist before
		/// opening.
		/// </summary>
		public SerialPort( System.ComponentModel.IContainer container )
			: base( container ) {
			InitSerialSignal();
		}

		public SerialPort( string portName )
			: base( portName ) {
			InitSerialSignal();
		}

		public SerialPort( string portName, int baudRate )
			: base( portName, baudRate ) {
			InitSerialSignal();
		}

		public SerialPort( string portName, int baudRate, Parity parity )
			: base( portName, baudRate, parity ) {
			InitSerialSignal();
		}

		public SerialPort( string portName, int baudRate, Parity parity, int dataBits )
			: base( portName, baudRate, parity, dataBits ) {
			InitSerialSignal();
		}

		public SerialPort( string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits )
			: base( portName, baudRate, parity, dataBits, stopBits ) {
			InitSerialSignal();
		}

		#region Public Members

		/// <summary>
		/// Hides rather than overrides the base Close, so it runs only through this type: the port
		/// closes, the timeout thread stops, then OnConnectClosed is raised.
		/// </summary>
		public virtual new void Close() {
			base.Close();
			Universal.ThreadExt.InterruptAbort( TimeoutThread );
			if ( OnConnectClosed != null ) {
				OnConnectClosed( this, new EventArgs() );
			}
		}

		/// <summary>
		/// Errors are swallowed so the thread is still stopped even if Close threw first.
		/// </summary>
		public virtual new void Dispose() {
			try {
				Close();
				base.Dispose();
			}
			catch {
			}
			Universal.ThreadExt.InterruptAbort( TimeoutThread );
		}


		/// <summary>
		/// Also reached through the component dispose path, so the thread stops whichever way the
		/// object is disposed.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			try {
				base.Dispose( disposing );
			}
			catch {
			}
			Universal.ThreadExt.InterruptAbort( TimeoutThread );
		}

		/// <summary>
		/// Returns the value names of the local-machine SerialComm device-map key, or an empty
		/// array when the key is missing.
		/// </summary>
		public static string[] GetPortNames2() {
			var key = Registry.LocalMachine.OpenSubKey( "Hardware\\DeviceMap\\SerialComm" );
			return key != null ? key.GetValueNames() : new string[ 0 ];
		}

		private void HandleOnDataReceived( byte[] buffer ) {
			if ( !EnabledReceiveEvent && OnDataReceived != null ) {
				OnDataReceived( this, new BasisDataReceived( buffer ) );
			}
		}

		/// <summary>
		/// ParityReplace 0 turns off byte replacement on parity errors; WaitingTimeout starts at 50
		/// ms.
		/// </summary>
		private void InitSerialSignal() {
			base.ParityReplace = 0;
			_waitingTimeout = 50;
			EnabledReceiveEvent = false;
			base.DataReceived += OnDataReceivedHandler;
			SendTimeoutEventArgs = new List<BasisDataReceived>();
		}

		/// <summary>
		/// Any incoming data counts as a reply: the send count and every pending record are cleared
		/// first, which keeps the timeout thread quiet.
		/// </summary>
		private void OnDataReceivedHandler( object sender, SerialDataReceivedEventArgs e ) {
			SendCount = 0;
			lock ( SendTimeoutEventArgs ) {
				SendTimeoutEventArgs.Clear();
			}
			if ( DataReceived != null ) {
				DataReceived( sender, e );
			}
			// The pause lets the rest of a reply arrive so it is read in one piece; BytesToRead
			// may still be 0, and that empty buffer is passed on.
			if ( WaitingTimeout > 0 ) {
				Thread.Sleep( WaitingTimeout );
			}
			if ( !EnabledReceiveEvent ) {
				var buffer = new byte[ BytesToRead ];
				_currentReadLength = Read( buffer, 0, buffer.Length );
				if ( Segmentation == null ) {
					HandleOnDataReceived( buffer );
				}
				else {
					// One read may yield zero, one or several packets, each raised separately; a
					// partial packet waits in the stream.
					var data = Segmentation.Splitter( buffer );
					foreach ( var item in data ) {
						HandleOnDataReceived( item );
					}
				}
			}
		}

		/// <summary>
		/// Hides the base Open; the thread is created only when the port was closed, so repeat
		/// calls add none, and as a background thread it does not keep the process alive.
		/// </summary>
		public virtual new void Open() {
			if ( !IsOpen ) {
				base.Open();
				TimeoutThread = new Thread( runTimeoutThread );
				TimeoutThread.IsBackground = true;
				TimeoutThread.Start();
			}
		}

		/// <summary>
		/// Polls every 500 ms and raises OnReceivedTimeout on this thread, not the caller's.
		/// </summary>
		private void runTimeoutThread() {
			try {
				while ( true ) {
					// With SendCountTimeout 3, three Sends without data bring SendCount to 3; the
					// thread waits WaitingTimeout more and reports only if no data reset the count
					// meanwhile.
					if ( SendCountTimeout > 0 && SendCount >= SendCountTimeout ) {
						Thread.Sleep( WaitingTimeout );
						if ( SendCount >= SendCountTimeout ) {
							if ( OnReceivedTimeout != null ) {
								OnReceivedTimeout( this, new BasisDataReceived( LastSendBuffer ) { LastTime = LastTime } );
							}
							SendCount = 0;
						}
					}
					BasisDataReceived[] sent;
					// A copy is scanned so the lock is not held while events run; each record is
					// rechecked because the handler may have cleared the list.
					lock ( SendTimeoutEventArgs ) {
						sent = SendTimeoutEventArgs.ToArray();
					}
					foreach ( var record in sent ) {
						bool pending;
						lock ( SendTimeoutEventArgs ) {
							pending = SendTimeoutEventArgs.Contains( record );
						}
						if ( pending && ReceiveTimeout > 0 && record.Data != null ) {
							// In seconds: with ReceiveTimeout 2, a record is reported on the first
							// pass more than 2 s after its Send, then removed so it fires once.
							var span = DateTime.Now - record.LastTime;
							if ( span.TotalSeconds > ReceiveTimeout ) {
								if ( OnReceivedTimeout != null ) {
									OnReceivedTimeout( this, record );
								}
								lock ( SendTimeoutEventArgs ) {
									SendTimeoutEventArgs.Remove( record );
								}
							}
						}
					}
					Thread.Sleep( 500 );
				}
			}
			catch ( System.Security.SecurityException e ) {
				Console.WriteLine( e.GetType().FullName + "：" + e.Message );
			}
			catch ( ThreadStateException e ) {
				Console.WriteLine( e.GetType().FullName + "：" + e.Message );
			}
			catch ( ThreadAbortException e ) {
				Console.WriteLine( e.GetType().FullName + "：" + e.Message );
			}
			catch ( ThreadInterruptedException e ) {
				Console.WriteLine( e.GetType().FullName + "：" + e.Message );
			}
		}

		public virtual void Send( byte[] buffer ) {
			Send( buffer, 0, buffer.Length );
		}

		/// <summary>
		/// Sends from offset to the end of the array.
		/// </summary>
		public virtual void Send( byte[] buffer, int offset ) {
			Send( buffer, offset, buffer.Length - offset );
		}

		public virtual void Send( byte[] buffer, int offset, int count ) {
			// With AutoOpen a closed port opens on demand; otherwise sending throws.
			if ( !Opened && AutoOpen ) {
				Open();
			}
			if ( !IsOpen ) {
				throw new InvalidOperationException( "请先调用 Open() 方法打开串行端口。" );
			}
			if ( SingleByteWrite ) {
				// Offset 2 and count 3 write indices 2, 3 and 4 separately, sleeping
				// SingleInterval ms after each, the last included.
				for ( var i = offset; i < count + offset; i++ ) {
					base.Write( buffer, i, 1 );
					if ( SingleInterval > 0 ) {
						Thread.Sleep( SingleInterval );
					}
				}
			}
			else {
				base.Write( buffer, offset, count );
			}
			// Bookkeeping follows the write, so a write that throws leaves no pending record.
			LastTime = DateTime.Now;
			LastSendBuffer = buffer;
			SendCount++;
			lock ( SendTimeoutEventArgs ) {
				SendTimeoutEventArgs.Add( new BasisDataReceived( buffer ) { LastTime = DateTime.Now } );
			}
		}

		public virtual byte[] SendTo( byte[] buffer ) {
			return SendTo( buffer, WaitingTimeout );
		}

		public virtual byte[] SendTo( byte[] buffer, int timeOut ) {
			return SendTo( buffer, 0, buffer.Length, timeOut );
		}

		public virtual byte[] SendTo( byte[] buffer, int offset, int count ) {
			return SendTo( buffer, offset, count, WaitingTimeout );
		}

		/// <summary>
		/// The reply is whatever arrived within timeOut ms, possibly nothing, giving an empty
		/// array.
		/// </summary>
		public virtual byte[] SendTo( byte[] buffer, int offset, int count, int timeOut ) {
			if ( !Opened && AutoOpen ) {
				Open();
			}
			if ( !IsOpen ) {
				throw new InvalidOperationException( "请先调用 Open() 方法打开串行端口。" );
			}
			// Set before sending so the receive handler, which may still fire, does not consume
			// the reply; stale input is discarded so it is not mistaken for it.
			EnabledReceiveEvent = true;
			DiscardInBuffer();
			Send( buffer, offset, count );
			if ( timeOut > 0 ) {
				Thread.Sleep( timeOut );
			}
			var data = new byte[ BytesToRead ];
			_currentReadLength = Read( data, 0, data.Length );
			EnabledReceiveEvent = false;
			// The reply is appended to Segmentation unsplit; the next Splitter call cuts it.
			if ( Segmentation != null ) {
				Segmentation.AddRange( data );
			}
			return data;
		}
		#endregion

		/// <summary>
		/// Built once on first access; the title takes PortName then, and PropertyGrid stays null
		/// until this runs.
		/// </summary>
		[Browsable( false )]
		public virtual Form Advanced {
			get {
				if ( advanced == null ) {
					advanced = new Form();
					advanced.Text = "串口" + PortName + "设置";
					advanced.MaximizeBox = false;
					advanced.MinimizeBox = false;
					advanced.ShowIcon = false;
					advanced.ShowInTaskbar = false;
					advanced.Size = new System.Drawing.Size( 400, 500 );
					advanced.StartPosition = FormStartPosition.CenterParent;
					propertyGrid = new PropertyGrid();
					propertyGrid.Dock = DockStyle.Fill;
					propertyGrid.SelectedObject = this;
					advanced.Controls.Add( propertyGrid );
				}
				return advanced;
			}
		}

		public virtual bool AutoOpen
		{
			get
			{
				return _autoOpen;
			}
			set
			{
				_autoOpen = value;
			}
		}

		[DefaultValue( 9600 )]
		[Category( "基本" )]
		[Description( "串行波特率。" )]
		[Browsable( true )]
		[MonitoringDescription( "BaudRate" )]
		public virtual new int BaudRate
		{
			get
			{
				return base.BaudRate;
			}
			set
			{
				base.BaudRate = value;
			}
		}

		[MonitoringDescription( "DataBits" )]
		[Category( "基本" )]
		[Description( "每个字节的标准数据位长度。" )]
		[DefaultValue( 8 )]
		[Browsable( true )]
		public virtual new int DataBits
		{
			get
			{
				return base.DataBits;
			}
			set
			{
				base.DataBits = value;
			}
		}

		[Category( "状态" )]
		[Description( "获取一个值，该值指示 System.IO.Ports.SerialPort 对象的打开或关闭状态。" )]
		[Browsable( true )]
		public virtual bool Opened
		{
			get
			{
				return IsOpen;
			}
		}

		[Category( "基本" )]
		[Description( "奇偶校验检查协议。" )]
		[MonitoringDescription( "Parity" )]
		[Browsable( true )]
		public virtual new Parity Parity
		{
			get
			{
				return base.Parity;
			}
			set
			{
				base.Parity = value;
			}
		}

		[Category( "数据" )]
		[Description( "一个字节，该字节在发生奇偶校验错误时替换数据流中的无效字节。" )]
		[DefaultValue( (byte)0x00 )]
		[MonitoringDescription( "ParityReplace" )]
		[Browsable( true )]
		public virtual new byte ParityReplace
		{
			get
			{
				return base.ParityReplace;
			}
			set
			{
				base.ParityReplace = value;
			}
		}

		[Category( "基本" )]
		[ReadOnly( true )]
		[Description( "通信端口，包括但不限于所有可用的 COM 端口。" )]
		[DefaultValue( null )]
		[MonitoringDescription( "PortName" )]
		[Browsable( true )]
		public virtual new string PortName
		{
			get
			{
				return base.PortName;
			}
			set
			{
				base.PortName = value;
			}
		}

		[Browsable( false )]
		public virtual PropertyGrid PropertyGrid
		{
			get
			{
				return propertyGrid;
			}
		}

		[Category( "数据" )]
		[Description( " System.IO.Ports.SerialPort 输入缓冲区的大小。" )]
		[DefaultValue( (int)4096 )]
		[MonitoringDescription( "ReadBufferSize" )]
		[Browsable( true )]
		public virtual new int ReadBufferSize
		{
			get
			{
				return base.ReadBufferSize;
			}
			set
			{
				base.ReadBufferSize = value;
			}
		}

		[Category( "超时" )]
		[Description( "读取操作未完成时发生超时之前的毫秒数。" )]
		[DefaultValue( (int)-1 )]
		[MonitoringDescription( "ReadTimeout" )]
		[Browsable( true )]
		public virtual new int ReadTimeout
		{
			get
			{
				return base.ReadTimeout;
			}
			set
			{
				base.ReadTimeout = value;
			}
		}

		/// <summary>
		/// Seconds, unlike the millisecond settings; 0 turns the per-send check off.
		/// </summary>
		[Category( "超时" )]
		[Description( "向串行端口写入数据后等待指定的时间没有接收到串行端口的返回时，触发 OnReceivedTimeout 事件（秒）。" )]
		[DefaultValue( 0 )]
		public virtual int ReceiveTimeout
		{
			get
			{
				return _receiveTimeout;
			}
			set
			{
				_receiveTimeout = value;
			}
		}

		/// <summary>
		/// 0 turns the send-count check off.
		/// </summary>
		[Category( "超时" )]
		[Description( "向串行端口写入数据指定的次数后没有接收到串行端口的返回时，触发 OnReceivedTimeout 事件。" )]
		[DefaultValue( 0 )]
		public virtual int SendCountTimeout
		{
			get
			{
				return _sendCountTimeout;
			}
			set
			{
				_sendCountTimeout = value;
			}
		}

		[Category( "数据" ), DefaultValue( false ), Description( "将 System.Byte[] 是否拆分成单个字节写入串行端口。" )]
		public virtual bool SingleByteWrite
		{
			get
			{
				return _singleWrite;
			}
			set
			{
				_singleWrite = value;
			}
		}

		[Category( "数据" )]
		[Description( "拆分写入串行端口的间隔时间（毫秒）。" )]
		[DefaultValue( 0 )]
		public virtual int SingleInterval
		{
			get
			{
				return _singleInterval;
			}
			set
			{
				_singleInterval = value;
			}
		}

		/// <summary>
		/// When null each read is raised whole; the stream's state carries from one read to the
		/// next.
		/// </summary>
		[Browsable( false )]
		public virtual SegmentationStream Segmentation
		{
			get
			{
				return _segmentation;
			}
			set
			{
				_segmentation = value;
			}
		}

		[MonitoringDescription( "StopBits" )]
		[Category( "基本" )]
		[Description( "每个字节的标准停止位数。" )]
		[Browsable( true )]
		public virtual new StopBits StopBits
		{
			get
			{
				return base.StopBits;
			}
			set
			{
				base.StopBits = value;
			}
		}

		/// <summary>
		/// Milliseconds: the pause before reading in the handler, SendTo's default wait and the
		/// send-count grace period.
		/// </summary>
		[Category( "接收" )]
		[Description( "向串行端口写入数据后等待指定的时间再接收串行端口的返回（毫秒）。" )]
		[DefaultValue( 100 )]
		public virtual int WaitingTimeout
		{
			get
			{
				return _waitingTimeout;
			}
			set
			{
				_waitingTimeout = value;
			}
		}

		[Category( "数据" )]
		[Description( "串行端口输出缓冲区的大小。" )]
		[DefaultValue( (int)2048 )]
		[MonitoringDescription( "WriteBufferSize" )]
		[Browsable( true )]
		public virtual new int WriteBufferSize
		{
			get
			{
				return base.WriteBufferSize;
			}
			set
			{
				base.WriteBufferSize = value;
			}
		}

		[Category( "超时" )]
		[Description( "写入操作未完成时发生超时之前的毫秒数。" )]
		[DefaultValue( (int)-1 )]
		[MonitoringDescription( "WriteTimeout" )]
		[Browsable( true )]
		public virtual new int WriteTimeout
		{
			get
			{
				return base.WriteTimeout;
			}
			set
			{
				base.WriteTimeout = value;
			}
		}

		#region Public Events

		[Description( "表示将关闭 System.IO.Ports.SerialPort 对象的事件的方法。" )]
		public virtual event ConnectClosedHandler OnConnectClosed;

		[Description( "表示将处理 System.IO.Ports.SerialPort 对象的数据接收事件的方法。" )]
		[MonitoringDescription( "SerialDataReceived" )]
		public virtual new event SerialDataReceivedEventHandler DataReceived;

		[Description( "表示将处理 System.IO.Ports.SerialPort 对象的数据接收事件的方法。" )]
		public virtual event DataReceivedHandler OnDataReceived;

		[Description( "表示将处理 System.IO.Ports.SerialPort 对象在指定的时间内或发送次数后没有返回数据时触发该事件。" )]
		public virtual event DataReceivedHandler OnReceivedTimeout;
		#endregion

	}
}
