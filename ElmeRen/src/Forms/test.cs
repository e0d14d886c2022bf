/*
 * Shows a small form with one ABTextBox and a picture box; the constructor lets the designer code
 * build them, then overrides the box's size, text, error style and icon.
 */
using System.Windows.Forms;
using ElmeRen.ControlBase;
using System.Drawing;

namespace ElmeRen.Forms
{
    public class test : Form
    {
        public test()
        {
            // Must come first, since abTextBox1 stays null until this creates it.
            InitializeComponent();
            // Setting ControlSize before Text and SetErrorStyle, which shows the error style with
            // the text "err" on this box.
            abTextBox1.ControlSize = new System.Drawing.Size(200, 40);
            this.abTextBox1.Text = "hello";
            this.abTextBox1.SetErrorStyle("err");
            // Loads the icon from a fixed local path, so the constructor throws if that file is
            // absent.
            this.abTextBox1.ControlIcon = new Bitmap(@"e:\png.png");
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.abTextBox1 = new ElmeRen.ControlBase.ABTextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::ElmeRen.Properties.Resources.png;
            this.pictureBox1.Location = new System.Drawing.Point(24, 91);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(239, 135);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // abTextBox1
            // 
            this.abTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.abTextBox1.ControlSize = new System.Drawing.Size(100, 20);
            this.abTextBox1.Location = new System.Drawing.Point(12, 12);
            this.abTextBox1.Margin = new System.Windows.Forms.Padding(3, 3, 30, 3);
            this.abTextBox1.Name = "abTextBox1";
            this.abTextBox1.Padding = new System.Windows.Forms.Padding(0, 0, 30, 0);
            this.abTextBox1.Size = new System.Drawing.Size(100, 20);
            this.abTextBox1.TabIndex = 0;
            // 
            // test
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.abTextBox1);
            this.Name = "test";
            this.Text = "test";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ABTextBox abTextBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Holds the ErrorProvider made in InitializeComponent, so Dispose frees both together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ErrorProvider errorProvider1;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only when disposing is true and the container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
