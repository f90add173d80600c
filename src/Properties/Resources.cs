using System.Drawing;

namespace Selvaria.Properties
{
    /// <summary>
    /// The program's images. Their art is missing, so each one is a blank placeholder of the size
    /// its control uses.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap SELVARIA { get { return new Bitmap(400, 200); } }
        internal static Bitmap Statement24 { get { return new Bitmap(24, 24); } }
        internal static Bitmap GraphI { get { return new Bitmap(16, 16); } }
        internal static Bitmap cht2 { get { return new Bitmap(16, 16); } }
        internal static Bitmap cht4 { get { return new Bitmap(16, 16); } }
        internal static Bitmap PIN { get { return new Bitmap(16, 16); } }
        internal static Bitmap UNPIN { get { return new Bitmap(16, 16); } }
        internal static Bitmap file_pdf_pucaar { get { return new Bitmap(16, 16); } }
        internal static Bitmap file_img_pucaar { get { return new Bitmap(16, 16); } }
    }
}
