/*
 * A text box with a fixed single border that changes colour while focused and moves focus with the
 * Up, Down and Enter keys. It can also filter typed characters and select its whole text on focus.
 * Three enum-backed properties switch these behaviours: DataType chooses numeric filtering,
 * KeypressType turns Enter-to-Tab on, and SellectAllFocus turns select-all on focus and click on.
 * The constructor sets their defaults to free text, Enter-to-Tab on and no select-all.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace IxraVo
{
    public class us_textboxFixBorder : System.Windows.Forms.TextBox
    {

        private System.ComponentModel.IContainer components = null;

        #region DataType Enum
        /// <summary>
        /// TextNa lets any character through, while IntNa limits key presses to a numeric set in
        /// OnKeyPress.
        /// </summary>
        public enum TypeText : int
        {
            TextNa = 0,
            IntNa = 1
        }
        TypeText _DataType;
        public TypeText DataType
        {
            get { return this._DataType; }
            set { this._DataType = value; }
        }
        #endregion

        #region KeypressType Enum
        public enum TypeKeypress : int
        {
            use = 0,
            no = 1
        }
        TypeKeypress _KeypressType;
        public TypeKeypress KeypressType
        {
            get { return this._KeypressType; }
            set { this._KeypressType = value; }
        }
        #endregion

        #region TypeSellectAllFocus Enum
        public enum TypeSellectAllFocus : int
        {
            use = 0,
            no = 1
        }
        TypeSellectAllFocus _SellectAllTypeFocus;
        public TypeSellectAllFocus SellectAllFocus
        {
            get { return this._SellectAllTypeFocus; }
            set { this._SellectAllTypeFocus = value; }
        }
        #endregion

        public us_textboxFixBorder()
        {

            InitializeComponent();
            this.DataType = TypeText.TextNa;
            this.KeypressType = TypeKeypress.use;
            this.SellectAllFocus = TypeSellectAllFocus.no;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // A focused box shows sky blue; OnLeave then sets white, whatever BackColor was set
            // before.
            this.BackColor = Color.SkyBlue;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            this.BackColor = Color.White;
        }


        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // For Up, SendKeys queues a Shift+Tab, and for Down a Tab, so focus moves to the
            // previous or next control in tab order. The base call runs first, so KeyDown
            // subscribers see the arrow before focus moves.
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Up:
                    e.Handled = true;
                    SendKeys.Send("+{Tab}");
                    break;
                case System.Windows.Forms.Keys.Down:
                    e.Handled = true;
                    SendKeys.Send("{Tab}");
                    break;
                default:
                    break;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            switch (this.DataType)
            {
                case TypeText.TextNa:
                    break;
                case TypeText.IntNa:
                    // The allowed characters are Backspace (8), '-' (45), '.' (46) and the digits
                    // '0' to '9' (48-57); any other character is marked Handled and not inserted.
                    // Each key is checked alone, so the position and count of '-' and '.' are not
                    // checked.
                    switch (Convert.ToInt32(e.KeyChar))
                    {
                        case 8: //Backspace
                        case 45: //-
                        case 46: //.
                        case 48: //0
                        case 49: //1
                        case 50: //2
                        case 51: //3
                        case 52: //4
                        case 53: //5
                        case 54: //6
                        case 55: //7
                        case 56: //8
                        case 57: //9
                            break;
                        default:
                            e.Handled = true;
                            break;
                    }
                    break;
                default:
                    break;
            }
            // (char)ConsoleKey.Enter is '\r' (13). This check runs after the filter, so with IntNa
            // the Enter character is blocked from the text yet still sends a Tab.
            if (this.KeypressType == TypeKeypress.use)
            {
                if (e.KeyChar == (char)ConsoleKey.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (this.SellectAllFocus == TypeSellectAllFocus.use)
            {
                // Selecting from 0 for the whole length highlights all the text, so the next typed
                // character replaces it.
                this.SelectionStart = 0;
                this.SelectionLength = this.Text.Length;
            }
        }

        /// <summary>
        /// Repeats the selection on every mouse click, so a click in a box that already has focus
        /// also selects everything.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (this.SellectAllFocus == TypeSellectAllFocus.use)
            {
                this.SelectionStart = 0;
                this.SelectionLength = this.Text.Length;
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent creates components as an empty container, so disposing it here
            // pairs with that creation.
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
