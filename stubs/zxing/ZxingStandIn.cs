// 替身（stand-in）：旧版 ZXing 1.x C# 移植 zxing.dll 的 com.google.zxing 命名空间，
// 任何包源都不提供；这里只有 WindowsPrinter 调用的成员，编码交给包源提供的 ZXing.Net。
namespace com.google.zxing
{
    /// <summary>
    /// 条码格式
    /// </summary>
    public sealed class BarcodeFormat
    {
        public static readonly BarcodeFormat QR_CODE = new BarcodeFormat(ZXing.BarcodeFormat.QR_CODE);

        internal ZXing.BarcodeFormat Format { get; private set; }

        private BarcodeFormat(ZXing.BarcodeFormat format)
        {
            Format = format;
        }
    }

    /// <summary>
    /// 按格式把文本编码为点阵
    /// </summary>
    public sealed class MultiFormatWriter
    {
        public common.ByteMatrix encode(string contents, BarcodeFormat format, int width, int height)
        {
            return new common.ByteMatrix(new ZXing.MultiFormatWriter().encode(contents, format.Format, width, height));
        }
    }
}

namespace com.google.zxing.common
{
    /// <summary>
    /// 点阵：0 为深色模块，-1 为浅色模块
    /// </summary>
    public sealed class ByteMatrix
    {
        private readonly ZXing.Common.BitMatrix matrix;

        internal ByteMatrix(ZXing.Common.BitMatrix matrix)
        {
            this.matrix = matrix;
        }

        public int Width { get { return matrix.Width; } }

        public int Height { get { return matrix.Height; } }

        public sbyte get_Renamed(int x, int y)
        {
            return matrix[x, y] ? (sbyte)0 : (sbyte)-1;
        }
    }
}
