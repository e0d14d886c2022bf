/*
 * Form for entering a new phone number for the signed-in account. Load shapes the window from a
 * bitmap, lays out the controls, and fills in the account name and a prompt. The confirm button
 * passes the typed number to SubMain.ChangePhone and hides the form. The close button refreshes
 * the binding form's account details and then hides this form.
 */
using System;
using ElmeRen.ControlBase;
using System.Windows.Forms;
using System.Drawing;
using Zalderex.Product.Aldelor.Data;
using System.Resources;

namespace ElmeRen.Forms
{
    public partial class changephone : FormBase
    {
        public changephone()
        {
            InitializeComponent();
        }

        private void changephone_Load(object sender, EventArgs e)
        {

            try
            {
                // CreateControlRegion shapes the form to the bitmap; a missing or unreadable
                // resource file throws into the catch below.
                BitmapRegion.CreateControlRegion(this, new Bitmap("Resource/f_changephone.bmp"));

                abButton1.Size = new System.Drawing.Size(20, 20);
                abButton1.Location = new System.Drawing.Point(265, 16);
                abButton1.SetButtonFace("Resource/b_c_03.bmp", "Resource/b_c_03_h.bmp");

                abButton2.Size = new System.Drawing.Size(260, 42);
                abButton2.Location = new System.Drawing.Point(21, 188);
                abButton2.SetButtonFace("Resource/b_fc_01.bmp", "Resource/b_fc_01_h.bmp");


                label1.Location = new Point(42, 98);


                abTextBox1.ControlSize = new System.Drawing.Size(253, 34);
                abTextBox1.Location = new Point(42, 116);
                abTextBox1.BorderColor = Color.FromArgb(43, 43, 43);
                abTextBox1.TextForeColor = Color.FromArgb(88, 88, 88);
            }
            catch
            {
                MessageBox.Show("资源文件损坏,请重新安装应用程序.");
                // Application.Exit returns to this method, so the account lookup after the try
                // still runs.
                Application.Exit();
            }

            Zalderex.Product.Aldelor.Data.Account account = SubMain.GetAccount();
            label1.Text = account.FullName + ",输入新号码";
            // The prompt is placed in the box as text; abButton2_Click refuses this exact string.
            abTextBox1.Text = "输入新号码";
        }



        private void abButton1_Click(object sender, EventArgs e)
        {
            SubMain.frmBinding.refreshAccountMessage();
            SubMain.Hide(this);
        }


        private void abButton2_Click(object sender, EventArgs e)
        {
            // An empty box or the prompt is refused; there is no format check on the number here.
            if (!string.IsNullOrEmpty(abTextBox1.Text) && abTextBox1.Text != "输入新号码")
            {
                // The text goes through exactly as typed, with no trimming, so leading or trailing
                // spaces are part of the number.
                SubMain.ChangePhone(this, abTextBox1.Text);
                SubMain.Hide(this);
            }
        }
    }
}
