using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace IxraVo
{
    /// <summary>
    /// Text box that shows a grey "Please Enter" placeholder while empty. Text returns the
    /// placeholder itself in that state, so callers must compare against it.
    /// </summary>
    public class us_textWaterMark : System.Windows.Forms.TextBox
    {
        private System.ComponentModel.IContainer components = null;
        private string sdataShow;

        public us_textWaterMark()
        {

            InitializeComponent();
            this.ForeColor = SystemColors.GrayText;
            this.Text = "Please Enter";

        }

        /// <summary>
        /// The placeholder comes back only when the box is left with no text at all.
        /// </summary>
        protected override void OnLeave(EventArgs e)  //ออกจาก Textbox
        {
            base.OnLeave(e);
            if (this.Text.Length == 0)       //ถ้าไม่มีตัวหนังสือ
            {
                this.Text = "Please Enter"; //ส่งข้อความนี้ 
                this.ForeColor = SystemColors.GrayText;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            // A real entry equal to the placeholder is also treated as the placeholder and cleared
            // on entry.
            if (this.Text == "Please Enter") //ถ้าข้อความ = Please Enter ให้ text เป็นค่าว่าง
            {
                this.Text = "";
                this.ForeColor = SystemColors.WindowText;//เปิดให้เป็นปกติ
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
            this.components = new System.ComponentModel.Container();
        }

        #region SdataShow
        public string SdataShow
        {
            get { return sdataShow; }
            set { sdataShow = value; }
        }
        #endregion
        #endregion
    }
}
