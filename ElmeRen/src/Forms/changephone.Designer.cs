namespace ElmeRen.Forms
{
    partial class changephone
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
            this.label1 = new System.Windows.Forms.Label();
            this.abTextBox1 = new ElmeRen.ControlBase.ABTextBox();
            this.abButton2 = new ElmeRen.ControlBase.ABButton();
            this.SuspendLayout();
            // 
            // abButton1
            // 
            this.abButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.abButton1.Location = new System.Drawing.Point(251, 246);
            this.abButton1.Name = "abButton1";
            this.abButton1.Size = new System.Drawing.Size(75, 23);
            this.abButton1.TabIndex = 0;
            this.abButton1.Text = "abButton1";
            this.abButton1.UseVisualStyleBackColor = true;
            this.abButton1.Click += new System.EventHandler(this.abButton1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(210, 255, 0);
            this.label1.Location = new System.Drawing.Point(13, 246);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 12);
            this.label1.TabIndex = 1;
            // 
            // abTextBox1
            // 
            this.abTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.abTextBox1.BorderColor = System.Drawing.Color.Transparent;
            this.abTextBox1.ControlSize = new System.Drawing.Size(100, 20);
            this.abTextBox1.Location = new System.Drawing.Point(61, 246);
            this.abTextBox1.Name = "abTextBox1";
            this.abTextBox1.ShowIcon = false;
            this.abTextBox1.Size = new System.Drawing.Size(100, 20);
            this.abTextBox1.TabIndex = 2;
            this.abTextBox1.TextBackColor = System.Drawing.Color.Black;
            this.abTextBox1.TextForeColor = System.Drawing.Color.White;
            // 
            // abButton2
            // 
            this.abButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.abButton2.Location = new System.Drawing.Point(156, 246);
            this.abButton2.Name = "abButton2";
            this.abButton2.Size = new System.Drawing.Size(75, 23);
            this.abButton2.TabIndex = 3;
            this.abButton2.Text = "abButton2";
            this.abButton2.UseVisualStyleBackColor = true;
            this.abButton2.Click += new System.EventHandler(this.abButton2_Click);
            // 
            // changephone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.abButton2);
            this.Controls.Add(this.abTextBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.abButton1);
            this.Name = "changephone";
            this.Text = "binding";
            this.Load += new System.EventHandler(this.changephone_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ControlBase.ABButton abButton1;
        private System.Windows.Forms.Label label1;
        private ControlBase.ABTextBox abTextBox1;
        private ControlBase.ABButton abButton2;
    }
}
