using System;
namespace Snail.Web
{
    /// <summary>
    /// 文件类
    /// </summary>
    public class FormFile
    {

        public byte[] _buffer;
        public string _fileName;
        public string _contentType;
        /// <summary>
        /// 初始化
        /// </summary>
        public FormFile(byte[] buffer)
            : this(buffer, null)
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public FormFile(byte[] buffer, string fileName)
            : this(buffer, fileName, null)
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public FormFile(byte[] buffer, string fileName, string contentType)
        {
            _buffer = buffer;
            _fileName = fileName;
            _contentType = contentType;
        }

        /// <summary>
        /// 数据流
        /// </summary>
        public byte[] Buffer
        {
            get { return _buffer; }
        }

        /// <summary>
        /// 获取或设置文件的全限定名，例如“C:\MyFile.txt”
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string ContentType
        {
            get
            {
                return _contentType;
            }
            set
            {
                _contentType = value;
            }
        }


    }
}
