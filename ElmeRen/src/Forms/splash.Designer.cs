namespace ElmeRen.Forms
{
    partial class splash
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
            this.abButton2 = new ElmeRen.ControlBase.ABButton();
            this.SuspendLayout();
            // 
            // abButton1
            // 
            this.abButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.abButton1.Location = new System.Drawing.Point(260, 234);
            this.abButton1.Name = "abButton1";
            this.abButton1.Size = new System.Drawing.Size(20, 20);
            this.abButton1.TabIndex = 0;
            this.abButton1.Text = "abButton1";
            this.abButton1.UseVisualStyleBackColor = true;
            this.abButton1.Click += new System.EventHandler(this.abButton1_Click);
            // 
            // abButton2
            // 
            this.abButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.abButton2.Location = new System.Drawing.Point(156, 231);
            this.abButton2.Name = "abButton2";
            this.abButton2.Size = new System.Drawing.Size(75, 23);
            this.abButton2.TabIndex = 1;
            this.abButton2.Text = "abButton2";
            this.abButton2.UseVisualStyleBackColor = true;
            this.abButton2.Click += new System.EventHandler(this.abButton2_Click);
            // 
            // splash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.abButton2);
            this.Controls.Add(this.abButton1);
            this.Name = "splash";
            this.Text = "splash";
            this.Load += new System.EventHandler(this.splash_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private ElmeRen.ControlBase.ABButton abButton1;
        private ElmeRen.ControlBase.ABButton abButton2;
    }
}
