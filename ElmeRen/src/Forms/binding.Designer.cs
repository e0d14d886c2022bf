namespace ElmeRen.Forms
{
    partial class binding
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.abButton1 = new ElmeRen.ControlBase.ABButton();
            this.label1 = new System.Windows.Forms.Label();
            this.abTextBox1 = new ElmeRen.ControlBase.ABTextBox();
            this.abButton2 = new ElmeRen.ControlBase.ABButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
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
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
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
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Location = new System.Drawing.Point(19, 251);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 12);
            this.label2.TabIndex = 4;
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label3.Location = new System.Drawing.Point(59, 251);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 12);
            this.label3.TabIndex = 5;
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // binding
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.abButton2);
            this.Controls.Add(this.abTextBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.abButton1);
            this.Name = "binding";
            this.Text = "binding";
            this.Load += new System.EventHandler(this.binding_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ControlBase.ABButton abButton1;
        private System.Windows.Forms.Label label1;
        private ControlBase.ABTextBox abTextBox1;
        private ControlBase.ABButton abButton2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
