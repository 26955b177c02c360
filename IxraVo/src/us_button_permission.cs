using System.Windows.Forms;
using System.ComponentModel;

namespace IxraVo
{
    /// <summary>
    /// Button tagged with the right it needs. frm_temp.setbuttonForm enables or disables it by
    /// UseTypebuttonNa.
    /// </summary>
    public class us_button_permission : System.Windows.Forms.Button
    {
        private System.ComponentModel.IContainer components = null;

        #region TypeButton Enum
        /// <summary>
        /// The nine rights setbuttonForm tests. The other names are the ones the forms use for the
        /// same buttons, so they carry the same value: test is the weigh button, clear the new
        /// button, eject the exit button, PrintButton the report button.
        /// </summary>
        public enum TypeButton : int
        {
            Delete = 0,
            Edit = 1,
            Exit = 2,
            New = 3,
            Report = 4,
            Save = 5,
            Search = 6,
            Slip = 7,
            Weight = 8,
            DELETE = Delete,
            EDIT = Edit,
            EXIT = Exit,
            NEW = New,
            REPORT = Report,
            SAVE = Save,
            test = Weight,
            clear = New,
            eject = Exit,
            save = Save,
            ExitButton = Exit,
            PrintButton = Report,
            DeleteButton = Delete
        }
        TypeButton _UseTypebuttonNa;
        public TypeButton UseTypebuttonNa
        {
            get { return this._UseTypebuttonNa; }
            set { this._UseTypebuttonNa = value; }
        }
        #endregion

        public us_button_permission()
        {

            InitializeComponent();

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
