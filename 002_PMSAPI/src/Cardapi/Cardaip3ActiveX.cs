using Snail;
using Snail.Generic;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace PMSAPI.Cardapi
{
    /// <summary>
    /// 身份证读卡器
    /// </summary>
    public class Cardaip3ActiveX : Disposable
    {
        /// <summary>
        /// 错误描述的最大长度
        /// </summary>
        public const int MaxErrorTextLength = 32;

        #region 事件处理

        /// <summary>
        /// 扫描身份证时出触发
        /// </summary>
        public event ScanningIDCardHandler OnScanningIDCard;

        #endregion

        #region 构造函数

        /// <summary>
        /// 默认参数
        /// </summary>
        public Cardaip3ActiveX()
        {
            Port = 1001;
            PortFlag = 0;
            RemoveDays = -2;
            SingleInstance = true;
        }
        #endregion

        #region 公共参数

        /// <summary>
        /// 文件保存目录名
        /// </summary>
        public string DirectoryName { get; set; } = @"C:\IMAGES\";
        /// <summary>
        /// 读卡程序端口号
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        /// 读卡设备串口类型 
        /// 0:为自动扫描可用串口,其他值为手动指定
        /// </summary>
        public uint PortFlag { get; set; }
        /// <summary>
        /// 读卡设备波特率,为0时会自动扫描
        /// </summary>
        public uint BaudRate { get; set; }
        /// <summary>
        /// 待删除的图片目录相对当前日期的天数偏移
        /// </summary>
        public int RemoveDays { get; set; }
        /// <summary>
        /// 创建单一实例
        /// </summary>
        public bool SingleInstance { get; set; }
        /// <summary>
        /// 表示进程是否已经停止读卡器操作.
        /// </summary>
        public bool IsStoped
        {
            get
            {
                return _isStoped;
            }
        }

        #endregion

        #region 全局变量

        /// <summary>
        /// 是否已经停止
        /// </summary>
        private bool _isStoped = true;
        /// <summary>
        /// 图片文件路径
        /// </summary>
        private string ImageFilePath;

        #endregion

        #region 中间类函数

        /// <summary>
        /// 释放资源
        /// </summary>
        public override void Dispose()
        {
            // The reader thread is told to stop before the base disposal runs.
            Stop();
            base.Dispose();
        }
        /// <summary>
        /// 读取身份信息
        /// </summary>
        public void Read()
        {
            int retVal = 0;
            StringBuilder ErrText = new StringBuilder(1000);
            try
            {
                // 初读卡设备
                retVal = Cardapi3.OpenCardReader(Port, PortFlag, BaudRate);
                if (retVal == 0)
                {
                    // The loop keeps reading while not stopped and the last return code is 0 or
                    // 10. Any other code leaves the loop, the reader is closed, and Read returns
                    // so that Start's loop opens it again.
                    while (!_isStoped && (retVal == 0 || retVal == 10))
                    {
                        // 生成一个文件夹名
                        string newDirectoryName = DirectoryName + DateTime.Now.ToString("yyyyMMdd");
                        // 生成一个文件名
                        string newFileName = Guid.NewGuid().ToString().ToUpper().Replace("-", string.Empty);
                        // 如果目录不存在,则创建一个
                        if (!Directory.Exists(newDirectoryName))
                        {
                            // The day folder name is DirectoryName followed directly by yyyyMMdd,
                            // so DirectoryName must end with a backslash.
                            Directory.CreateDirectory(newDirectoryName);
                        }
                        // 重新生成一个文件保存路径
                        string imageFilePath = newDirectoryName + @"\" + newFileName + ".BMP";
                        // Each pass uses a new Guid-based name of 32 upper-case hex digits, so
                        // photos in one day folder do not overwrite each other.
                        Cardapi3.PERSONINFOW personInfo = new Cardapi3.PERSONINFOW();
                        JsonWord json = new JsonWord();
                        // 读取身份证信息
                        retVal = Cardapi3.GetPersonMsgW(ref personInfo, imageFilePath);
                        if (retVal == 0)
                        {
                            // ImageFilePath is set only after a successful read, so
                            // GetCardImageBufferText returns the photo of the last card read.
                            ImageFilePath = imageFilePath;
                            if (File.Exists(ImageFilePath))
                            {
                                // 转换图片格式
                                using (FileStream stream = File.Open(ImageFilePath, FileMode.Open))
                                {
                                    // An image loaded with Image.FromStream needs its stream open
                                    // while it is used, so the JPG is saved inside the using
                                    // block. The JPG is saved beside the BMP under the same name.
                                    Image img = Image.FromStream(stream);
                                    img.Save(newDirectoryName + @"\" + newFileName + ".jpg", ImageFormat.Jpeg);
                                    img.Dispose();
                                    // The BMP is deleted only after this block has released the
                                    // file. If GetPersonMsgW wrote no file, ImageFilePath keeps
                                    // the BMP path that was passed to it.
                                    stream.Close();
                                }
                                // 删除原始文件
                                File.Delete(ImageFilePath);
                                // 重新生成jpg文件的新路径
                                ImageFilePath = newDirectoryName + @"\" + newFileName + ".jpg";
                            }

                            json.Add("name", personInfo.name);
                            json.Add("sex", personInfo.sex);
                            json.Add("sexCode", personInfo.sexCode);
                            json.Add("nation", personInfo.nation);
                            json.Add("nationCode", personInfo.nationCode);
                            json.Add("birthday", personInfo.birthday);
                            json.Add("address", personInfo.address);
                            json.Add("cardId", personInfo.cardId);
                            json.Add("police", personInfo.police);
                            json.Add("validStart", personInfo.validStart);
                            json.Add("validEnd", personInfo.validEnd);
                            json.Add("imagePath", ImageFilePath);
                            // GetCardImageBufferText reads ImageFilePath, so this must come after
                            // the path is switched to the JPG. Otherwise the buffer would be read
                            // from the deleted BMP.
                            json.Add("imageBuffer", GetCardImageBufferText());

                            string msg = json.ToString();
                            // The event is raised on the reader thread. WinForms handlers must
                            // marshal to the UI thread before touching controls.
                            if (OnScanningIDCard != null)
                            {
                                // 触发读取事件
                                OnScanningIDCard(this, msg, personInfo);
                            }
                        }
                        // 重置
                        string oldDirectoryName = DirectoryName + DateTime.Now.AddDays(RemoveDays).ToString("yyyyMMdd");
                        // 如果目录存在,则删除一个
                        if (Directory.Exists(oldDirectoryName))
                        {
                            // This runs on every pass, whether or not a card was read. With the
                            // default RemoveDays of -2, only the folder dated two days back is
                            // removed, so a folder from a day the loop never reached stays.
                            Directory.Delete(oldDirectoryName, true);
                        }
                    }
                    Thread.Sleep(500);
                    // 关闭读卡设备
                    Cardapi3.CloseCardReader();
                }
                else
                {
                    Cardapi3.GetErrorTextW(ErrText, MaxErrorTextLength);
                    Cardapi3.CloseCardReader();
                    // When the device fails to open, this waits 2 seconds before Start's loop
                    // retries, so a missing reader is not polled in a tight loop.
                    Thread.Sleep(2000);
                }
            }
            catch (Exception)
            {
                // 读卡线程上没有异常处理程序：出错时关闭读卡设备，稍后由 Start 的循环重新打开
                Cardapi3.CloseCardReader();
                Thread.Sleep(2000);
            }
        }
        /// <summary>
        /// 启动读卡
        /// </summary>
        public void Start()
        {
            IsDisposed();
            _isStoped = false;
            // Each call starts a new foreground thread, which keeps the process alive until Stop
            // is called.
            new Thread(new ThreadStart(() =>
            {
                while (!_isStoped)
                {
                    Read();
                }
            })).Start();
        }
        /// <summary>
        /// 暂停读卡
        /// </summary>
        public void Stop()
        {
            // Stop only sets the flag. The reader thread finishes its current GetPersonMsgW call
            // and the 500 ms pause before it closes the device.
            _isStoped = true;
        }
        /// <summary>
        /// 获取身份证照片数据文本
        /// </summary>
        public virtual string GetCardImageBufferText()
        {
            IsDisposed();
            return Snail.Universal.ImageToBase64String(ImageFilePath);
        }

        #endregion
    }
}
