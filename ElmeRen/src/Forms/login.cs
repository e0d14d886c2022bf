/*
 * Sign-in form. Load shapes the window from a bitmap and styles two text boxes, masking the second
 * as a password. The sign-in button checks both boxes and passes them, together with this form, to
 * SubMain.Login. The close button hides the form, one label opens the register form through
 * SubMain, and the other opens a web page.
 */
using System;
using System.Windows.Forms;
using Zalderex.Product.Aldelor.Data;
using ElmeRen.ControlBase;
using System.Drawing;

namespace ElmeRen.Forms
{
    public partial class login : FormBase
    {

        public login()
        {
            InitializeComponent();
        }

        private void login_Load(object sender, EventArgs e)
        {
            try
            {
                // Any failure loading a resource bitmap lands in the catch, which shows a message
                // and asks the application to exit.
                BitmapRegion.CreateControlRegion(this, new Bitmap("Resource/f_login.bmp"));

                abButton1.Size = new System.Drawing.Size(20,20);
                abButton1.Location = new System.Drawing.Point(265,17);
                abButton1.SetButtonFace("Resource/b_c_02.bmp", "Resource/b_c_02_h.bmp");

                abButton2.Size = new System.Drawing.Size(262, 42);
                abButton2.Location = new System.Drawing.Point(20, 188);
                abButton2.SetButtonFace("Resource/b_fs_01.bmp", "Resource/b_fs_01_h.bmp");

                abTextBox1.ControlSize = new System.Drawing.Size(209, 26);
                abTextBox1.Location = new Point(59, 83);
                abTextBox1.TextBackColor = Color.FromArgb(55, 55, 55);
                abTextBox1.TextForeColor = Color.FromArgb(112, 215, 0);
                abTextBox1.ControlIcon = new Bitmap("Resource/i_l_01.bmp");

                abTextBox2.ControlSize = new System.Drawing.Size(209, 26);
                abTextBox2.Location = new Point(59, 133);
                abTextBox2.TextBackColor = Color.FromArgb(55, 55, 55);
                abTextBox2.TextForeColor = Color.FromArgb(112, 215, 0);
                abTextBox2.ControlIcon = new Bitmap("Resource/i_l_02.bmp");
                // Masking is switched on here at load, not in the designer, so the password box is
                // masked only after Load runs.
                abTextBox2.IsPasswordBox = true;


                label1.Location = new Point(230, 60);
                label1.Size = new Size(100, 20);
            }
            catch
            {
                MessageBox.Show("资源文件损坏,请重新安装应用程序.");
                Application.Exit();
            }
        }

        private void abButton1_Click(object sender, EventArgs e)
        {
            SubMain.Hide(this);
        }

        private void abButton2_Click(object sender, EventArgs e)
        {
            string _username = abTextBox1.Text;
            string _password = abTextBox2.Text;
            // The user name is checked first, so with both boxes empty only the user name box
            // shows an error. No trimming is done, so spaces count as input.
            if (string.IsNullOrEmpty(_username))
            {
                abTextBox1.SetErrorStyle("请填写用户名");
            }
            else if (string.IsNullOrEmpty(_password))
            {
                abTextBox2.SetErrorStyle("请填写密码");
            }
            else
            {
                // Only non-empty values reach this call. This handler does not hide the form.
                SubMain.Login(this, _username, _password);
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {
            SubMain.ShowRegister();
        }

        private void label2_Click(object sender, EventArgs e)
        {
            // Starts the browser as a separate process with a fixed address; this form stays open.
            System.Diagnostics.Process.Start("IEXPLORE.EXE", "http://www.portal.example");
        }
    }
}
