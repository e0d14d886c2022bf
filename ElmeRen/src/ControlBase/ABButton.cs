/*
 * A Button that draws itself from two bitmaps: a background drawn as is, and a foreground laid
 * over it whose opacity fades in while the mouse is over the button and fades out when it leaves.
 * Mouse enter and leave set a direction. A 10 ms timer then steps currentFrame by that direction
 * and repaints, and DrawBtnFace turns the frame into the foreground's opacity. SetButtonFace
 * supplies the bitmaps; until it is called, 1×1 placeholders let painting proceed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace ElmeRen.ControlBase
{
    [ToolboxBitmap(typeof(ABButton)),
    ToolboxItemFilter("System.Windows.Forms"),
    Description("Raises an event when the user clicks it."),
    ToolboxItem(true)]
    public class ABButton : System.Windows.Forms.Button
    {
        #region 动画相关变量和函数
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// currentFrame runs from 0 (foreground invisible) to 10 (fully opaque); direction is +1,
        /// -1, or 0 when idle.
        /// </summary>
        int direction, currentFrame;

        private void timer_Tick(object sender, EventArgs e)
        {
            if (!timer.Enabled)
                return;

            currentFrame += direction;
            Refresh();
            // Stops at either end. Fading in draws frames 1 to 10 and stops at 10; fading out from
            // 10 draws frames 9 to 0 and stops at 0, so the last frame drawn is fully opaque or
            // fully clear.
            if (currentFrame < 1 || currentFrame > 9)
            {
                timer.Enabled = false;
                direction = 0;
            }
        }

        private void FadeIn()
        {
            direction = 1;
            currentFrame = 0;
            timer.Enabled = true;
        }

        private void FadeOut()
        {
            // The frame is not reset, so leaving mid-fade fades out from the current opacity.
            direction = -1;
            timer.Enabled = true;
        }
        #endregion

        private Bitmap foreground;
        private Bitmap background;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                foreground.Dispose();
                background.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;

        public ABButton()
        {
            InitializeComponent();
            //设置动画时间间隔
            timer.Interval = 10;
            this.Cursor = Cursors.Hand;
            //防止控件显示时出错
            if (background == null || foreground == null)
            {
                background = new Bitmap(1, 1);
                foreground = new Bitmap(1, 1);
            }
        }

        /// <summary>
        /// 指定作为按钮背景和前景的位图。
        /// </summary>
        public void SetButtonFace(string backgroundfilename, string foregroundfilename)
        {
            try
            {
                background = new Bitmap(backgroundfilename);
                foreground = new Bitmap(foregroundfilename);
            }
            catch
            {
                MessageBox.Show("资源文件损坏,请重新安装应用程序.");
                Application.Exit();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            FadeIn();
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            FadeOut();
            Invalidate();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// base.OnPaint is not called, so the standard button drawing is replaced. The class's own
        /// Paint event is raised after the face is drawn, so handlers draw on top of it.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            DrawBtnFace(e.Graphics);
            if (Paint != null)
            {
                Paint(this, e);
            }
        }

        //增加开发者自定义绘图的能力
        public new event PaintEventHandler Paint;

        /// <summary>
        /// 绘制按钮外观
        /// </summary>
        private void DrawBtnFace(Graphics g)
        {
            g.Clear(BackColor);

            // For example, frame 4 gives an alpha of 0.4, and the matrix's fourth diagonal entry
            // scales each foreground pixel's alpha by that amount while leaving its colour
            // unchanged.
            float alpha = currentFrame / 10F;
            float[][] ptsArray ={ 
                new float[] {1, 0, 0, 0, 0},
                new float[] {0, 1, 0, 0, 0},
                new float[] {0, 0, 1, 0, 0},
                new float[] {0, 0, 0, alpha, 0},
			    new float[] {0, 0, 0, 0, 1}
            };
            ColorMatrix clrMatrix = new ColorMatrix(ptsArray);
            ImageAttributes imgAttributes = new ImageAttributes();
            imgAttributes.SetColorMatrix(clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            // Both bitmaps are drawn at their own pixel size from the top-left corner and are not
            // scaled to the button.
            g.DrawImage(background, 0, 0, background.Width, background.Height);
            g.DrawImage(foreground, new Rectangle(0, 0, foreground.Width, foreground.Height),
                0, 0, foreground.Width, foreground.Height, GraphicsUnit.Pixel, imgAttributes);
            imgAttributes.Dispose();
        }
    }
}
