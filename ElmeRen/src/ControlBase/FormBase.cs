using System.Windows.Forms;

namespace ElmeRen.ControlBase
{
    /// <summary>
    /// The common base of the skinned forms: borderless, shaped by BitmapRegion.
    /// </summary>
    public class FormBase : Form
    {
        public FormBase()
        {
            this.FormBorderStyle = FormBorderStyle.None;
        }
    }
}
