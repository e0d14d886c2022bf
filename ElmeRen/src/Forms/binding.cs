/*
 * On load, the form shapes itself from a bitmap, places and skins its controls, then shows the
 * account name and phone and puts a prompt in the text box. The wide button passes the entered
 * text to SubMain.BindPhone and hides the form. The two labels call SubMain.SendValidationCode and
 * SubMain.ShowChangephone, and the small button hides the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElmeRen.ControlBase;
using Zalderex.Product.Aldelor.Data;

namespace ElmeRen.Forms
{
    public partial class binding : FormBase
    {
        public binding()
        {
            InitializeComponent();
        }

        private void binding_Load(object sender, EventArgs e)
        {
            try
            {
                // A missing or unreadable resource file lands in the catch, which shows an error
                // and exits the application.
                BitmapRegion.CreateControlRegion(this, new Bitmap("Resource/f_binding.bmp"));

                // These sizes and positions replace the ones set in the designer file.
                abButton1.Size = new Size(20, 20);
                abButton1.Location = new Point(265, 16);
                abButton1.SetButtonFace("Resource/b_c_03.bmp", "Resource/b_c_03_h.bmp");

                abButton2.Size = new Size(260, 42);
                abButton2.Location = new Point(21, 188);
                abButton2.SetButtonFace("Resource/b_fb_01.bmp", "Resource/b_fb_01_h.bmp");

                label1.Location = new Point(42, 98);
                label2.Location = new Point(61, 62);
                label3.Location = new Point(191, 62);

                abTextBox1.ControlSize = new Size(253, 34);
                abTextBox1.Location = new Point(42, 116);
                abTextBox1.BorderColor = Color.FromArgb(43, 43, 43);
                abTextBox1.TextForeColor = Color.FromArgb(88, 88, 88);
            }
            catch
            {
                MessageBox.Show("资源文件损坏,请重新安装应用程序.");
                Application.Exit();
            }
            refreshAccountMessage();
        }

        public void refreshAccountMessage()
        {
            Profile profile = (Profile)SubMain.GetProfile();
            // SubMain.ChangedPhone takes precedence, and the profile phone is shown only when it
            // is null.
            label1.Text = profile.Name + ",您的手机" + (SubMain.ChangedPhone ?? profile.Phone);
            abTextBox1.Text = "输入手机收到的验证码";
        }

        private void abButton1_Click(object sender, EventArgs e)
        {
            SubMain.Hide(this);
        }

        private void label3_Click(object sender, EventArgs e)
        {
            SubMain.SendValidationCode(this);
        }

        private void abButton2_Click(object sender, EventArgs e)
        {
            // The prompt text doubles as a placeholder, so pressing the button with the prompt
            // unchanged or with an empty box does nothing.
            if (!String.IsNullOrEmpty(abTextBox1.Text) && abTextBox1.Text != "输入手机收到的验证码")
            {
                SubMain.BindPhone(this, abTextBox1.Text);
                SubMain.Hide(this);
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {
            SubMain.ShowChangephone();
        }
    }
}
