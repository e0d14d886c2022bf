using System.Drawing;

namespace ElmeRen.Properties
{
    /// <summary>
    /// The images embedded in ElmeRen.
    /// </summary>
    internal static class Resources
    {
        /// <summary>A blank placeholder image.</summary>
        internal static Bitmap png
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("ElmeRen.Properties.png.png")); }
        }
    }
}
