using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IxraVo
{
    /// <summary>
    /// Button clipped to a circle.
    /// </summary>
    public class us_buttonCircular : System.Windows.Forms.Button
    {
        private System.ComponentModel.IContainer components = null;

        public us_buttonCircular()
        {

            InitializeComponent();

        }

        protected override void OnPaint(PaintEventArgs pevent)
        {

            GraphicsPath gp = new GraphicsPath();
            // Both diameters use the width, so the shape is a circle as wide as the button. Any
            // height beyond the width is cut off.
            gp.AddEllipse(0, 0, this.ClientSize.Width, this.ClientSize.Width);
            // The region is rebuilt on every paint and set before base painting, so the clip
            // follows resizes.
            Region oldRegion = this.Region;
            this.Region = new Region(gp);
            if (oldRegion != null) oldRegion.Dispose();
            gp.Dispose();
            base.OnPaint(pevent);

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
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
