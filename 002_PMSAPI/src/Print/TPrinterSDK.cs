/*
 * Wraps the functions exported by pos_sdk.dll for a receipt printer behind an object that holds
 * one printer id. Open calls the SDK's port-open function, using the ANSI or Unicode entry point
 * according to UseA, and stores the returned id in _handle. Every output, control and status
 * method then reads that id through Handle, which throws unless a positive id is held, and returns
 * the SDK's integer result unchanged without checking it. _handle also records state: 0 before any
 * open, positive while open, -1 after Close and -2 after Dispose. The call order is therefore
 * Open, then any output or control calls, then Close or Dispose; GetVersion is the only wrapper
 * that works without an open port.
 */
using System;
using System.Runtime.InteropServices;
using PMSAPI.ActiveX;

namespace PMSAPI.Print {
  /// <summary>
  /// briretec 打印机 sdk 接口，由系统提供的 sdk 接口进行封装过来。
  /// </summary>
  [Guid( "00123456-ABCD-EF00-0000-012345674001" )]
  public class TPrinterSDK : ObjectSafety, IDisposable {
    #region 系统提供的函数
    /// <summary>
    /// 定义要使用的 dll。
    /// </summary>
    protected const string ImportFile = "pos_sdk.dll";

    /// <summary>
    /// 打开打印机端口。
    /// </summary>
    /// <param name="lpName">端口名。</param>
    /// <param name="iPort">端口类型</param>
    /// <param name="bFile">是否输出到文件。</param>
    /// <param name="szFilePath">输出文件路径。</param>
    /// <returns>返回0 表示此端口已经打开，或者目前无法连接打印机。</returns>
    [DllImport( ImportFile )]
    public static extern int POS_Port_OpenA( string lpName, int iPort, bool bFile, string szFilePath );

    /// <summary>
    /// Each entry point that takes a string comes as an A/W pair: the A declarations carry no
    /// CharSet and so marshal strings as ANSI by default, while the W declarations marshal them as
    /// UTF-16; the instance methods choose between them through UseA.
    /// </summary>
    [DllImport( ImportFile, CharSet = CharSet.Unicode )]
    public static extern int POS_Port_OpenW( string lpName, int iPort, bool bFile, string szFilePath );

    /// <summary>
    /// The extern declarations are public and static, so callers can also use them directly with
    /// any printer id, bypassing the _handle state kept by this class.
    /// </summary>
    [DllImport( ImportFile )]
    public static extern int POS_Port_Close( int iPrinterID );

    [DllImport( ImportFile )]
    public static extern int POS_Control_CutPaper( int iPrinterID, int iType, int iLines );

    [DllImport( ImportFile )]
    public static extern int POS_Control_CashDraw( int iPrinterID, int iNum, int iTime1, int iTime2 );

    [DllImport( ImportFile )]
    public static extern int POS_Control_FeedLines( int iPrinterID, int iLines );

    [DllImport( ImportFile )]
    public static extern int POS_Control_ReSet( int iPrinterID );

    [DllImport( ImportFile )]
    public static extern int POS_Control_DownloadBmpToFlashA( int iPrinterID, string szFilePath );

    [DllImport( ImportFile, CharSet = CharSet.Unicode )]
    public static extern int POS_Control_DownloadBmpToFlashW( int iPrinterID, string szFilePath );

    [DllImport( ImportFile )]
    public static extern int POS_Control_SetPrintPosition( int iPrinterID, int iLeftMargin, int iWidth );

    [DllImport( ImportFile )]
    public static extern int POS_Control_OppositeColor( int iPrinterID, bool bOppsite );

    [DllImport( ImportFile )]
    public static extern int POS_Control_SetLineSpace( int iPrinterID, int iSpace );

    [DllImport( ImportFile )]
    public static extern int POS_Control_AlignType( int iPrinterID, int iAlignType );

    [DllImport( ImportFile )]
    public static extern int POS_Control_DuplePrint( int iPrinterID, bool bDuple );

    [DllImport( ImportFile )]
    public static extern int POS_Control_SetPrintFontE( int iPrinterID, bool iFont, bool iBold, bool iDoubleWidth, bool iDoubleHeight, bool iUnderLine );

    [DllImport( ImportFile )]
    public static extern int POS_Control_SetPrintFontC( int iPrinterID, bool iDoubleWidth, bool iDoubleHeight, bool iUnderLine );

    [DllImport( ImportFile )]
    public static extern int POS_Control_BeginMacro( int iPrinterID );

    [DllImport( ImportFile )]
    public static extern int POS_Control_EndMacro( int iPrinterID );

    [DllImport( ImportFile )]
    public static extern int POS_Control_PlayMacro( int iPrinterID, int iTimes, int iWait, int iMode );

    [DllImport( ImportFile )]
    public static extern int POS_Control_CancelMacro( int iPrinterID );

    [DllImport( ImportFile )]
    public static extern int POS_Output_PrintStringA( int iPrinterID, string lpStr );

    [DllImport( ImportFile, CharSet = CharSet.Unicode )]
    public static extern int POS_Output_PrintStringW( int iPrinterID, string lpStr );

    [DllImport( ImportFile )]
    public static extern int POS_Output_PrintData( int iPrinterID, string lpBuffer, int iLength );

    [DllImport( ImportFile )]
    public static extern int POS_Output_PrintFontStringA( int iPrinterID, int font, bool thick, int width, int height, bool underline, string lpString );

    [DllImport( ImportFile, CharSet = CharSet.Unicode )]
    public static extern int POS_Output_PrintFontStringW( int iPrinterID, int font, bool thick, int width, int height, bool underline, string lpString );

    [DllImport( ImportFile )]
    public static extern int POS_Output_PrintBmpInFlash( int iPrinterID, int iNumber, int iType );

    [DllImport( ImportFile )]
    public static extern int POS_Output_PrintBmpDirectA( int iPrinterID, int iType, string lpFilePath );

    [DllImport( ImportFile, CharSet = CharSet.Unicode )]
    public static extern int POS_Output_PrintBmpDirectW( int iPrinterID, int iType, string lpFilePath );

    [DllImport( ImportFile )]
    public static extern int POS_Output_SendLocalFileA( int iPrinterID, string lpFilePath );

    [DllImport( ImportFile, CharSet = CharSet.Unicode )]
    public static extern int POS_Output_SendLocalFileW( int iPrinterID, string lpFilePath );

    [DllImport( ImportFile )]
    public static extern int POS_Output_PrintBarcodeA( int iPrinterID, int iType, int width, int height, int hri, string lpString );

    [DllImport( ImportFile, CharSet = CharSet.Unicode )]
    public static extern int POS_Output_PrintBarcodeW( int iPrinterID, int iType, int width, int height, int hri, string lpString );

    [DllImport( ImportFile )]
    public static extern int POS_Output_PrintBuffAndFeedLines( int iPrinterID, int iLines );

    /// <summary>
    /// The two query functions suit different port modes: QueryStatus for a blocking port and
    /// RTQueryStatus for a non-blocking port; both are reached only through Handle.
    /// </summary>
    [DllImport( ImportFile )]
    public static extern int POS_Status_QueryStatus( int iPrinterID );

    [DllImport( ImportFile )]
    public static extern int POS_Status_RTQueryStatus( int iPrinterID );

    [DllImport( ImportFile )]
    public static extern int POS_Status_RTQueryTypeStatus( int iPrinterID, int n );

    /// <summary>
    /// Takes no printer id, which is why GetVersion below can be called before Open.
    /// </summary>
    [DllImport( ImportFile )]
    public static extern int POS_Status_GetVersion();
    #endregion

    /// <summary>
    /// Stores the printer id together with the object's state: 0 means never opened, a positive
    /// value is an open port, -1 is set by Close and -2 by Dispose. A failed open can also leave
    /// here whatever non-positive value the SDK returned.
    /// </summary>
    private int _handle = 0;
    private string _name = string.Empty;
    /// <summary>
    /// Selects the A or W entry point for every call that passes a string, including the port open
    /// itself. The value is read on each call, so changing it after Open affects only later calls.
    /// </summary>
    private bool f_useA = true;
    /// <summary>
    /// 是否指示此对象使用 A 类型的 dll 导入函数。默认为 True。
    /// </summary>
    public bool UseA {
      get { return f_useA; }
      set { f_useA = value; }
    }

    /// <summary>
    /// Open overwrites both PortType and PortName with the values it actually used, but only when a
    /// port was opened.
    /// </summary>
    private TPrinterPort f_portType;
    /// <summary>
    /// 获取或设置打印机端口类型。
    /// </summary>
    public TPrinterPort PortType {
      get { return f_portType; }
      set { f_portType = value; }
    }
    private string f_portName;
    /// <summary>
    /// 获取或设置打印机端口名称。
    /// </summary>
    public string PortName {
      get { return f_portName; }
      set { f_portName = value; }
    }
    /// <summary>
    /// 获取此对象是否已经成功打开了打印机端口链接了。
    /// </summary>
    public bool Opened {
      // Any non-positive value reads as not opened, so a closed, disposed or failed object can be
      // opened again through Open.
      get { return _handle > 0; }
    }
    /// <summary>
    /// 获取打开端口后的句柄。
    /// </summary>
    protected int Handle {
      // The port id is never handed out unless it is positive. Each non-positive state gets its
      // own message, so a call made before Open, after Close or after Dispose fails here with an
      // exception instead of passing an invalid id to the DLL.
      get {
        if( _handle == 0 ) { throw new Exception( "打印机尚未初始化。" ); }
        if( _handle == -1 ) { throw new Exception( "已经关闭与打印机的连接。" ); }
        if( _handle == -2 ) { throw new Exception( "已经关闭并释放打印机的连接与资源。" ); }
        if( _handle < 0 ) { throw new Exception( "未知错误。" ); }
        return _handle;
      }
    }

    /// <summary>
    /// 按当前设置的端口类型与端口名称打开打印机。
    /// </summary>
    public void Open() {
      // Uses the current PortType and PortName and disables output to a file. The properties must
      // be set first, because PortName is null until it is assigned.
      this.Open( PortType, PortName, false, string.Empty );
    }

    /// <summary>
    /// 打开指定端口。
    /// </summary>
    /// <param name="port">端口类型。</param>
    /// <param name="name">端口名称</param>
    protected void Open( TPrinterPort port, string name ) {
      this.Open( port, name, false, string.Empty );
    }

    /// <summary>
    /// 打开指定端口类型。
    /// </summary>
    /// <param name="port">打印机类型。</param>
    /// <param name="name">端口名称。</param>
    /// <param name="outFile">是否输出到文件，可设为 false。</param>
    /// <param name="outFilePath">输出文件路径，可设为空。</param>
    protected void Open( TPrinterPort port, string name, bool outFile, string outFilePath ) {
      // If a port is already open, the call does nothing and returns silently: the arguments are
      // ignored and PortType and PortName keep their old values.
      if( this.Opened == false ) {
        if( UseA ) {
          // The enum is passed as its numeric value, so the TPrinterPort members must match the
          // port-type codes that the SDK expects.
          _handle = POS_Port_OpenA( name, (int)port, outFile, outFilePath );
        } else {
          _handle = POS_Port_OpenW( name, (int)port, outFile, outFilePath );
        }
        // A zero or negative result throws. That result stays in _handle, so Opened stays false
        // and a later Open will try again.
        if( _handle <= 0 ) { throw new Exception( "打印机端口打开失败！" ); }
        // The properties are updated only after a successful open, so they always describe the
        // open port rather than a failed attempt.
        PortType = port;
        PortName = name;
      }
    }

    /// <summary>
    /// 关闭此对象打开的端口
    /// </summary>
    public void Close() {
      // A second Close is rejected here with its own message. Any other non-positive state is
      // rejected by Handle on the next line, so Close succeeds only on an open port.
      if( _handle == -1 ) { throw new Exception( "打印机已经关闭。" ); }
      // The result of the SDK close is ignored: _handle is set to -1 even if closing fails, and
      // the object then counts as closed.
      POS_Port_Close( Handle );
      _handle = -1;
    }

    /// <summary>
    /// 切纸
    /// </summary>
    /// <param name="type">切纸的类型。相对于走纸之后的位置，当前行的位置。0（全切）1（半切）2（走纸到切刀位置后半切）。半切实际上是预留一颗钉子没切断。</param>
    /// <param name="lines">切纸之前走纸行数，配合 0 ，1 ，一起使用。</param>
    public int CutPaper( int type, int lines ) {
      // The control wrappers all follow this pattern: Handle enforces an open port, the arguments
      // go through unchanged, and the DLL's return code comes back to the caller without being
      // checked.
      return POS_Control_CutPaper( Handle, type, lines );
    }

    /// <summary>
    /// 控制 钱箱打开
    /// </summary>
    /// <param name="number">钱箱信号口。值为 0 (７脚)</param>
    public int CashDraw( int number, int time1, int time2 ) {
      return POS_Control_CashDraw( Handle, number, time1, time2 );
    }

    /// <summary>
    /// 走纸
    /// </summary>
    /// <param name="lines">走纸行数为2-16行</param>
    public int FeedLines( int lines ) {
      return POS_Control_FeedLines( Handle, lines );
    }

    /// <summary>
    /// 初始化打印机
    /// </summary>
    public int ReSet() {
      return POS_Control_ReSet( Handle );
    }

    /// <summary>
    ///  下载位图到打印机ＦＬＡＳＨ，一次性或永久下载
    /// </summary>
    /// <param name="filePath">位图文件完整路径，支持单色bmp，小于40K大小和宽度在384个点以内</param>
    public int DownloadBmpToFlash( string filePath ) {
      // The file path is passed as a string, so it follows the same ANSI/Unicode choice as text
      // output; a path with characters the ANSI code page cannot hold needs UseA set to false.
      if( UseA ) {
        return POS_Control_DownloadBmpToFlashA( Handle, filePath );
      } else
        return POS_Control_DownloadBmpToFlashW( Handle, filePath );
    }

    /// <summary>
    /// 设置当前行的左边界和版面宽度
    /// 打印机上电复位或者执行POS_Control_ReSet(int iPrinterID)时版面参数恢复到默认值
    /// </summary>
    /// <param name="leftMargin">左边界：在打印机的PH端，左边界只在行首有效，在行中打印偏移值保持不变。
    /// W端与Linux端上左右边界均有效。左边界的有效范围为[0-544]，默认值为0。
    /// (左边界+版面宽度)的计算结果不能超过544</param>
    /// <param name="width">版面宽度：版面宽度的有效范围为[512-576]，默认值为576</param>
    public int SetPrintPosition( int leftMargin, int width ) {
      return POS_Control_SetPrintPosition( Handle, leftMargin, width );
    }

    /// <summary>
    /// 设置打印机反白打印，平常状态下送False，要求反白时，送True
    /// 打印机上电复位或者执行POS_Control_ReSet(int iPrinterID)时反白参数恢复到默认值false。
    /// </summary>
    public int OppositeColor( bool oppsite ) {
      return POS_Control_OppositeColor( Handle, oppsite );
    }

    /// <summary>
    /// 设置打印机字符之间的空白区，字符之间的间隔
    /// 打印机上电复位或者执行POS_Control_ReSet(int iPrinterID)时空白区参数恢复到默认值。
    /// </summary>
    /// <param name="iSpace">取值(0-255)
    /// 横向为打印机行方向，纵向为走纸方向。
    /// 横向的单位长度为0.125MM，0～255取值增大空白区间变大，实际空白区间的长度为横向的单位长度与所送的值相乘，即0～31.875MM
    /// 纵向的单位长度为0.125MM, 0～255取值增大空白区间变大，实际空白区间的长度为纵向的单位长度与所送的值相乘，即0～31.875MM
    /// 字符之间的空间区是该打印内容的中心位置，因此在横向上实际的空白区被均分在字符的左右，纵向上的空白区被均分在字符的上下。
    /// 如果该行有位图存在，则纵向上的间隔被废除。
    /// </param>
    public int SetLineSpace( int iSpace ) {
      return POS_Control_SetLineSpace( Handle, iSpace );
    }

    /// <summary>
    /// 设置打印对齐方式
    /// 打印机上电复位或者执行POS_Control_ReSet(int iPrinterID)时对齐方式参数恢复到默认值0。
    /// </summary>
    /// <param name="alignType">0 ：左对齐(默认) 1 ：中间对齐 2 ：右对齐</param>
    public int AlignType( int alignType ) {
      return POS_Control_AlignType( Handle, alignType );
    }

    /// <summary>
    /// 设置倍宽倍高功能。函数中的值送0，相当于执行DuplePrint(False)。
    /// </summary>
    /// <param name="duple">True（打开倍宽倍高功能） False(关闭倍宽倍高功能)
    /// 当送True时，POS_Control_SetPrintFontE(或POS_Control_SetPrintFontC)中的倍高倍宽参数将无效，
    /// 打印机当成将倍高倍宽都打开了。当送False时POS_Control_SetPrintFontE(或POS_Control_SetPrintFontC)中的倍高倍宽参数有效，
    /// 打印机根据送来的参数值进行打印。打印机上电复位后或者执行POS_Control_ReSet(int iPrinterID)时duple参数
    /// 恢复到默认值false。
    /// </param>
    public int DuplePrint( bool duple ) {
      return POS_Control_DuplePrint( Handle, duple );
    }

    /// <summary>
    /// 设置打印字体中英文(在打印机的PH端该功能无效。)
    /// 打印机上电复位或者执行POS_Control_ReSet(int iPrinterID)时参数恢复到默认值false。
    /// </summary>
    public int SetPrintFontE( bool font, bool bold, bool doubleWidth, bool doubleHeight, bool underLine ) {
      return POS_Control_SetPrintFontE( Handle, font, bold, doubleWidth, doubleHeight, underLine );
    }

    /// <summary>
    /// 设置打印中文参数
    /// 打印机上电复位或者执行POS_Control_ReSet(int iPrinterID)时对齐方式参数恢复到默认值。
    /// 纵向（宽）的压缩只在PH端有效。
    /// </summary>
    /// <param name="doubleWidth">打印方向垂直于汉字列方向的压缩取值为(True，False)分别表示压缩或不压缩</param>
    /// <param name="doubleHeight">打印方向平行于汉字列方向的压缩取值为(True，False)分别表示压缩或不压缩</param>
    /// <param name="underLine">标示是否下划线显示(True/False)，如果为真，则表示打印的该字符串带下划线，否则为不打印下划线</param>
    public int SetPrintFontC( bool doubleWidth, bool doubleHeight, bool underLine ) {
      return POS_Control_SetPrintFontC( Handle, doubleWidth, doubleHeight, underLine );
    }

    /// <summary>
    /// 开始定义宏命令,已经定义的宏命令将被清除
    /// </summary>
    public int BeginMacro() {
      return POS_Control_BeginMacro( Handle );
    }

    /// <summary>
    /// 结束宏命令定义
    /// </summary>
    public int EndMacro() {
      return POS_Control_EndMacro( Handle );
    }

    /// <summary>
    /// 播放宏命令,播放宏命令中定义的动作
    /// POS_Status_RTQueryTypeStatus函数为实时状态返回函数,其送出参数为n=19，表示查询宏是否在播放中。
    /// </summary>
    /// <param name="times">重复次数,取值(0-255)．其中为0时表示循环执行。</param>
    /// <param name="wait">等待时长：从一次播放到下次播放的等待时间，单位为: 秒(取值为0-255)</param>
    public int PlayMacro( int times, int wait, int mode ) {
      return POS_Control_PlayMacro( Handle, times, wait, mode );
    }

    /// <summary>
    /// 取消播放宏,使用POS_Control_PlayMacro播放的宏命令可以随时取消。
    /// </summary>
    public int CancelMacro() {
      return POS_Control_CancelMacro( Handle );
    }

    /// <summary>
    /// 打印字符串，支持指令。
    /// 当打印机处于中文打印时这条命令支持中英文的指令。
    /// </summary>
    public int PrintString( string str ) {
      // All text output goes through this method, including PrintLine, so the UseA setting decides
      // how the characters are encoded when they are sent to the printer.
      if( UseA ) {
        return POS_Output_PrintStringA( Handle, str );
      } else
        return POS_Output_PrintStringW( Handle, str );
    }

    /// <summary>
    /// 打印一行字符串，支持指令，并且打印完换行
    /// </summary>
    public int PrintLine() {
      // With no text this sends only "\r\n", which moves the printer to a new line.
      return this.PrintLine( string.Empty );
    }

    /// <summary>
    /// 打印一行字符串，支持指令，并且打印完换行
    /// </summary>
    public int PrintLine( string str ) {
      // Adds CR LF after the text. For example, PrintLine("Total") sends "Total\r\n" through
      // PrintString, so the same A/W choice applies.
      return this.PrintString( str + "\r\n" );
    }

    /// <summary>
    /// 打印位图数据，所带入缓冲区中的数据会直接发送到打印机
    /// 打印机支持的指令格式，端口类型有：USB,COM等端口作为输出目标时才调用此函数
    /// </summary>
    public int PrintData( string buffer, int length ) {
      // Always uses the default ANSI marshalling for the buffer, whatever UseA says; the length
      // argument is passed to the DLL unchanged and is not checked against the string here.
      return POS_Output_PrintData( Handle, buffer, length );
    }

    /// <summary>
    /// 打印ＡＳＣＩＩ码的字符串带有字符属性
    /// </summary>
    /// <param name="bold">TRUE / FALSE</param>
    /// <param name="width">字体宽</param>
    /// <param name="height">字体高</param>
    /// <param name="underline">TRUE / FALSE</param>
    public int PrintFontString( int font, bool bold, int width, int height, bool underline, string str ) {
      // The bold argument is passed in the SDK parameter named thick; width and height go through
      // unchanged.
      if( UseA ) {
        return POS_Output_PrintFontStringA( Handle, font, bold, width, height, underline, str );
      } else
        return POS_Output_PrintFontStringW( Handle, font, bold, width, height, underline, str );
    }

    /// <summary>
    /// 打印 Flash 的位图
    /// </summary>
    /// <param name="number">位图号，用于选择打印哪幅位图。</param>
    /// <param name="type">打印方式</param>
    public int PrintBmpInFlash( int number, int type ) {
      return POS_Output_PrintBmpInFlash( Handle, number, type );
    }

    /// <summary>
    /// 打印小位图打印,不支持大于600点宽的位图
    /// </summary>
    /// <param name="type">选择打印方式</param>
    /// <param name="filePath">位图文件完整路径</param>
    public int PrintBmpDirect( int type, string filePath ) {
      if( UseA ) {
        return POS_Output_PrintBmpDirectA( Handle, type, filePath );
      } else
        return POS_Output_PrintBmpDirectW( Handle, type, filePath );
    }

    /// <summary>
    /// 按指定打印机命令打印文件中的内容，支持Windows或linux的路径和文件名
    /// </summary>
    /// <param name="filePath">文件完整路径</param>
    public int SendLocalFile( string filePath ) {
      if( UseA ) {
        return POS_Output_SendLocalFileA( Handle, filePath );
      } else
        return POS_Output_SendLocalFileW( Handle, filePath );
    }

    /// <summary>
    /// 打印一维条码
    /// </summary>
    /// <param name="type">条码类型["UPC-A"，"UPC-E"，"EAN13"，"EAN8"，"CODE39"，]</param>
    /// <param name="width">条码宽度[1--4]</param>
    /// <param name="height">条码高度[1--255];通常为96或160</param>
    /// <param name="hri">打印人都能识读的字符：0(不打印)，<br/>
    /// 1(打印在条码的上方)，2(打印在条码的下方)，3(同时打印在条码的上方和下方)</param>
    /// <param name="str">条码信息</param>
    public int PrintBarcode( int type, int width, int height, int hri, string str ) {
      // The barcode type is an integer code passed straight to the SDK; the names in the comment
      // above are not mapped to numbers here.
      if( UseA ) {
        return POS_Output_PrintBarcodeA( Handle, type, width, height, hri, str );
      } else
        return POS_Output_PrintBarcodeW( Handle, type, width, height, hri, str );
    }

    /// <summary>
    /// 打印完成后走纸指定的行数(走纸为在打印机在打印缓冲区打印完全部内容后)
    /// </summary>
    /// <param name="lines">走纸行数为2-16行</param>
    public int PrintBuffAndFeedLines( int lines ) {
      return POS_Output_PrintBuffAndFeedLines( Handle, lines );
    }

    /// <summary>
    /// 查询获得打印机当前状态，这种方式在端口处于阻塞状态时查询，这时查询的的是当前状态(即：缓冲区的所有打印信息输出之后的状态)
    /// </summary>
    /// <returns>
    /// 1）在线 2）不在线 3）缺纸 4）不缺纸 5)盒盖打开 6)盒盖关闭 7）设置出错 8）打印接收数据正常 9）内存溢出
    /// </returns>
    public int QueryStatus() {
      // The SDK's status code is returned as it is; this method does not interpret or check it.
      return POS_Status_QueryStatus( Handle );
    }

    /// <summary>
    /// 这种方式在端口处于恒非阻塞状态下调用，这时查询的是打印机当前的实时状态。
    /// </summary>
    public int QueryStatusRT() {
      return POS_Status_RTQueryStatus( Handle );
    }

    /// <summary>
    /// 按照要求查询打印机当前实时状态
    /// </summary>
    /// <param name="n">查询的状态类型。</param>
    public int QueryTypeStatus( int n ) {
      // The value n selects which real-time status the SDK reports and goes through unchanged; the
      // PlayMacro comment names n=19 as the query for whether a macro is playing.
      return POS_Status_RTQueryTypeStatus( Handle, n );
    }

    /// <summary>
    /// 返回打印机DLL的版本。
    /// </summary>
    public int GetVersion() {
      // Does not touch Handle, so it works in any state, including before Open and after Dispose.
      return POS_Status_GetVersion();
    }
    #region IDisposable 成员

    public override void Dispose() {
      // Closes only while a positive id is held, so disposing an object that was never opened, was
      // already closed or failed to open does not throw from Close or Handle.
      if( _handle != -1 && _handle > 0 ) {
        this.Close();
      }
      // Calls the base Dispose on every call, including when no port was ever opened.
      base.Dispose();
      // Set last, so that after this Handle reports the disposed message. A second Dispose skips
      // the close because -2 is not positive.
      _handle = -2;
    }

    #endregion
  }
}
