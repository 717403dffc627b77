namespace Snail.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找本地化的字符串等（进度框的占位图）。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        /// <summary>
        /// 返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Snail.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 查找 System.Drawing.Bitmap 类型的本地化资源（加载图像）。
        /// </summary>
        internal static global::System.Drawing.Bitmap SUF_LoadingImage
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("SUF_LoadingImage")));
            }
        }

        /// <summary>
        /// 查找 System.Drawing.Bitmap 类型的本地化资源（左边框）。
        /// </summary>
        internal static global::System.Drawing.Bitmap SUF_bgLeft
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("SUF_bgLeft")));
            }
        }

        /// <summary>
        /// 查找 System.Drawing.Bitmap 类型的本地化资源（右边框）。
        /// </summary>
        internal static global::System.Drawing.Bitmap SUF_bgRight
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("SUF_bgRight")));
            }
        }

        /// <summary>
        /// 查找 System.Drawing.Bitmap 类型的本地化资源（背景）。
        /// </summary>
        internal static global::System.Drawing.Bitmap SUF_bgCenter
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("SUF_bgCenter")));
            }
        }
    }
}
