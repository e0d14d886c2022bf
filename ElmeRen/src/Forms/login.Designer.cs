namespace ElmeRen.Forms
{
    partial class login
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.abButton1 = new ElmeRen.ControlBase.ABButton();
            this.abButton2 = new ElmeRen.ControlBase.ABButton();
            this.abTextBox1 = new ElmeRen.ControlBase.ABTextBox();
            this.abTextBox2 = new ElmeRen.ControlBase.ABTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // abButton1
            // 
            this.abButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.abButton1.Location = new System.Drawing.Point(-31, 245);
            this.abButton1.Name = "abButton1";
            this.abButton1.Size = new System.Drawing.Size(75, 23);
            this.abButton1.TabIndex = 0;
            this.abButton1.Text = "abButton1";
            this.abButton1.UseVisualStyleBackColor = true;
            this.abButton1.Click += new System.EventHandler(this.abButton1_Click);
            // 
            // abButton2
            // 
            this.abButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.abButton2.Location = new System.Drawing.Point(42, 245);
            this.abButton2.Name = "abButton2";
            this.abButton2.Size = new System.Drawing.Size(75, 23);
            this.abButton2.TabIndex = 3;
            this.abButton2.Text = "abButton2";
            this.abButton2.UseVisualStyleBackColor = true;
            this.abButton2.Click += new System.EventHandler(this.abButton2_Click);
            // 
            // abTextBox1
            // 
            this.abTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.abTextBox1.BorderColor = System.Drawing.Color.Transparent;
            this.abTextBox1.ControlSize = new System.Drawing.Size(100, 20);
            this.abTextBox1.Location = new System.Drawing.Point(123, 245);
            this.abTextBox1.Name = "abTextBox1";
            this.abTextBox1.ShowIcon = false;
            this.abTextBox1.Size = new System.Drawing.Size(100, 20);
            this.abTextBox1.TabIndex = 4;
            this.abTextBox1.TextBackColor = System.Drawing.Color.Black;
            this.abTextBox1.TextForeColor = System.Drawing.Color.White;
            // 
            // abTextBox2
            // 
            this.abTextBox2.BackColor = System.Drawing.Color.Transparent;
            this.abTextBox2.BorderColor = System.Drawing.Color.Transparent;
            this.abTextBox2.ControlSize = new System.Drawing.Size(100, 20);
            this.abTextBox2.Location = new System.Drawing.Point(165, 245);
            this.abTextBox2.Name = "abTextBox2";
            this.abTextBox2.ShowIcon = false;
            this.abTextBox2.Size = new System.Drawing.Size(100, 20);
            this.abTextBox2.TabIndex = 5;
            this.abTextBox2.TextBackColor = System.Drawing.Color.Black;
            this.abTextBox2.TextForeColor = System.Drawing.Color.White;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Location = new System.Drawing.Point(251, 245);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "label1";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Location = new System.Drawing.Point(57, 168);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 18);
            this.label2.TabIndex = 7;
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.abTextBox2);
            this.Controls.Add(this.abTextBox1);
            this.Controls.Add(this.abButton2);
            this.Controls.Add(this.abButton1);
            this.Name = "login";
            this.Text = "login";
            this.Load += new System.EventHandler(this.login_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ControlBase.ABButton abButton1;
        private ControlBase.ABButton abButton2;
        private ControlBase.ABTextBox abTextBox1;
        private ControlBase.ABTextBox abTextBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
