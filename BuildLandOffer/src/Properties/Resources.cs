/*
 * Typed access to the bitmaps in the program's Resources.resx. The ResourceManager is created on
 * first use and then reused. Every property read fetches its image by name through Get.
 */
namespace BuildLandOffer.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// 程序的图片资源（Resources.resx）
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BuildLandOffer.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        private static Bitmap Get(string name)
        {
            // GetObject returns null for an unknown name, and the cast passes null through; an
            // object of another type makes the cast throw InvalidCastException.
            return (Bitmap)ResourceManager.GetObject(name);
        }

        internal static Bitmap 默认状态 { get { return Get("默认状态"); } }
        internal static Bitmap 点击状态 { get { return Get("点击状态"); } }
        internal static Bitmap 悬空状态 { get { return Get("悬空状态"); } }
        internal static Bitmap 地块预览 { get { return Get("地块预览"); } }
        internal static Bitmap d { get { return Get("d"); } }
        internal static Bitmap e { get { return Get("e"); } }
        internal static Bitmap x { get { return Get("x"); } }
        internal static Bitmap s { get { return Get("s"); } }
    }
}
