using System.Drawing;

namespace PMSAPI.Print
{
    /// <summary>
    /// 打印图片处理
    /// </summary>
    public static class ImageSDK
    {
        /// <summary>
        /// 灰度颜色矩阵，用于转换单色位图
        /// </summary>
        public static float[][] MonochromeM
        {
            get
            {
                // Each of R, G and B becomes 0.4R + 0.3G + 0.3B. The weights sum to 1, so white
                // stays white and alpha passes through. Each call builds a new array.
                float[][] matrix = new float[5][];
                matrix[0] = new float[5] { 0.4f, 0.4f, 0.4f, 0f, 0f };
                matrix[1] = new float[5] { 0.3f, 0.3f, 0.3f, 0f, 0f };
                matrix[2] = new float[5] { 0.3f, 0.3f, 0.3f, 0f, 0f };
                matrix[3] = new float[5] { 0f, 0f, 0f, 1f, 0f };
                matrix[4] = new float[5] { 0f, 0f, 0f, 0f, 1f };
                return matrix;
            }
        }

        /// <summary>
        /// 按颜色矩阵将图片转换为单色位图
        /// </summary>
        public static Image ToMonochromeBitmap(Image image, float[][] mm)
        {
            return WindowsPrinter.ToMonochromeBitmap(image, mm);
        }
    }
}
