/*
 * On load, the start form shapes itself from a bitmap and skins two buttons; the small button
 * calls SubMain.Exit and the wide one calls SubMain.ShowLogin. A missing or unreadable resource
 * file shows an error and exits the application.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElmeRen.ControlBase;
using Zalderex.Product.Aldelor.Data;
using Zalderex.Product.Aldelor.Robotservice;

using Zalderex.Product.Aldelor.Data.Robot;

namespace ElmeRen.Forms
{
    public partial class splash : FormBase
    {
        public splash()
        {
            InitializeComponent();
        }

        private void splash_Load(object sender, EventArgs e)
        {
            try
            {
                BitmapRegion.CreateControlRegion(this, new Bitmap("Resource/f_splash.bmp"));

                // These sizes and positions replace the ones set in the designer file.
                abButton1.Size = new Size(20, 20);
                abButton1.Location = new Point(265, 17);
                abButton1.SetButtonFace("Resource/b_c_01.bmp", "Resource/b_c_01_h.bmp");

                abButton2.Size = new Size(262, 42);
                abButton2.Location = new Point(20, 188);
                abButton2.SetButtonFace("Resource/b_fs_01.bmp", "Resource/b_fs_01_h.bmp");
            }
            catch
            {
                MessageBox.Show("资源文件损坏,请重新安装应用程序.");
                Application.Exit();
            }
        }

        private void abButton1_Click(object sender, EventArgs e)
        {
            SubMain.Exit();
        }

        private void abButton2_Click(object sender, EventArgs e)
        {
            SubMain.ShowLogin();
        }
    }
}
