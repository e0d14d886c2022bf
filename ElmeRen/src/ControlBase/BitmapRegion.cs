using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElmeRen.ControlBase
{
    /// <summary>
    /// Shapes controls after bitmaps.
    /// </summary>
    public static class BitmapRegion
    {
        /// <summary>
        /// Sizes the control to the bitmap, makes the bitmap its background, and cuts its Region
        /// to the pixels that are not the key colour magenta (255, 0, 255).
        /// </summary>
        public static void CreateControlRegion(Control control, Bitmap bitmap)
        {
            control.Size = bitmap.Size;
            control.BackgroundImage = bitmap;

            GraphicsPath path = new GraphicsPath();
            int keyColor = Color.FromArgb(255, 0, 255).ToArgb();
            for (int y = 0; y < bitmap.Height; y++)
            {
                int x = 0;
                while (x < bitmap.Width)
                {
                    // Each run of non-key pixels in the row becomes one rectangle of the region.
                    while (x < bitmap.Width && bitmap.GetPixel(x, y).ToArgb() == keyColor)
                        x++;
                    int start = x;
                    while (x < bitmap.Width && bitmap.GetPixel(x, y).ToArgb() != keyColor)
                        x++;
                    if (x > start)
                        path.AddRectangle(new Rectangle(start, y, x - start, 1));
                }
            }
            control.Region = new Region(path);
        }
    }
}
