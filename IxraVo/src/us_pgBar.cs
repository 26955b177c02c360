/*
 * Draws a progress bar by hand. UserPaint routes painting to OnPaint, which lays down the themed
 * empty track when visual styles are available. It then fills a vertical gradient from ForeColor
 * to BackColor, sized to Value as a share of Maximum.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;

namespace IxraVo
{
    public class us_pgBar : System.Windows.Forms.ProgressBar
    {
        private System.ComponentModel.IContainer components = null;

        public us_pgBar()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint, true);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Any exception while painting is swallowed, so that paint leaves the bar unfilled
            // instead of breaking the form.
            try
            {
                LinearGradientBrush brush = null;
                Rectangle rec = new Rectangle(0, 0, this.Width, this.Height);

                // Vista or XP with Visual Styles.
                if (ProgressBarRenderer.IsSupported)
                    ProgressBarRenderer.DrawHorizontalBar(e.Graphics, rec);

                // The fill width is the bar's share of the full width less a 4-pixel inset. With
                // Width 150, Value 50 and Maximum 100 it is 75 - 4 = 71, and the height 46 becomes
                // 42.
                rec.Width = (int)(rec.Width * ((double)Value / Maximum)) - 4;
                rec.Height = rec.Height - 4;
                brush = new LinearGradientBrush(rec, this.ForeColor, this.BackColor, LinearGradientMode.Vertical);
                // The fill is drawn from (2, 2), so a 2-pixel margin of the track shows around it.
                e.Graphics.FillRectangle(brush, 2, 2, rec.Width, rec.Height);
                brush.Dispose();

            }
            catch (Exception)
            {
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // us_pgBar
            // 
            this.Name = "us_pgBar";
            this.Size = new System.Drawing.Size(150, 46);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
