/*
 * Bundles Windows Forms helpers with ODBC data source registration. The constructor compares
 * passDll with a fixed value and records the result in chk_passDll, which only ShowForm consults;
 * every other method works regardless of it. AddSystemDSN and AddUserDSN call SQLConfigDataSource
 * from the ODBC installer library to register an Access database file under a DSN. The remaining
 * methods open MDI child forms without duplicates, test integer text, show fixed message boxes and
 * reset the text boxes in a container.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Runtime.InteropServices;

namespace JallaRel
{
    public class css_accessoried
    {
        /// <summary>
        /// True only when the constructor received the matching passDll; ShowForm does nothing
        /// while it is false.
        /// </summary>
        bool chk_passDll=false;
        public css_accessoried(string  passDll)
        {
            if (passDll!="WEadmin"){

                chk_passDll = false;
            }
            else
            {
                chk_passDll=true;
            }
            
        }
        /// <summary>
        /// ODBC installer API: request 1 adds a user data source and 4 a system one, for the named
        /// driver and attribute list.
        /// </summary>
        [DllImport("ODBCCP32.DLL")]
        static extern bool SQLConfigDataSource(IntPtr parent, int request, string driver, string attributes);

        const int ODBC_ADD_DSN = 1;
        const int ODBC_ADD_SYS_DSN = 4;
      
        string errorDll = "PASS DLL ไม่ถูกสินะ !!!";

        /// <summary>
        /// Registers DBPath as a system data source named DSName for the Access driver and returns
        /// whether registration succeeded. The attributes are key=value pairs separated and ended
        /// by null characters, the form SQLConfigDataSource expects.
        /// </summary>
        public bool AddSystemDSN(string DSName, string DBPath, string ID, string Pass)
        {
            return SQLConfigDataSource(IntPtr.Zero, ODBC_ADD_SYS_DSN, "Microsoft Access Driver (*.MDB)\0", "DSN=" + DSName + "\0Uid=" + ID + "\0pwd=" + Pass + "\0DBQ=" + DBPath + "\0");
        }
        /// <summary>
        /// Same as AddSystemDSN, but registers the data source for the current user only.
        /// </summary>
        public bool AddUserDSN(string DSName, string DBPath, string ID, string Pass)
        {
            return SQLConfigDataSource(IntPtr.Zero, ODBC_ADD_DSN, "Microsoft Access Driver (*.MDB)\0", "DSN=" + DSName + "\0Uid=" + ID + "\0pwd=" + Pass + "\0DBQ=" + DBPath + "\0");
        }

        public string AppPath
        {
            get
            {
                 return AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        /// <summary>
        /// Window style ShowForm applies: Normal, or maximized with no control box.
        /// </summary>
        public enum TypeForm
        {
            STD = 0,
            Full = 1
        }

        /// <summary>
        /// Shows frm as an MDI child of frmMain unless a child with the same Name is already open,
        /// in which case that child is activated and frm is not shown. Does nothing when
        /// chk_passDll is false; errors show a message box.
        /// </summary>
        public void ShowForm(Form frm, TypeForm type, Form frmMain)
        {
            try
            {
                if (chk_passDll == false)
                {
                    return;
                }

                bool CHK = false;


                // Matching is by Name, so a new instance whose Name equals an open child's brings
                // that child forward instead of opening a second copy.
                foreach (Form F in frmMain.MdiChildren)
                {
                    if (F.Name == frm.Name)
                    {
                        F.Activate();
                        CHK = true;
                        break;
                    }
                }

                if (CHK == false)
                {
                    frm.MdiParent = frmMain;
                    frm.StartPosition = FormStartPosition.CenterScreen;

                    switch (type)
                    {
                        case TypeForm.STD:
                            frm.WindowState = FormWindowState.Normal;
                            break;
                        // Full maximizes the form and hides its control box, so the title bar
                        // offers no minimize, maximize or close buttons.
                        case TypeForm.Full:
                            frm.WindowState = FormWindowState.Maximized;
                            frm.ControlBox = false;
                            frm.AutoScaleMode = AutoScaleMode.Inherit;
                            break;
                    }

                    frm.Show();
                }
                else
                {
                    // This only clears the local parameter; the caller's reference to the form is
                    // unchanged.
                    frm = null;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Showfrom");
            }

        }

        /// <summary>
        /// Returns true when strtext converts to an Int32 and false on a format or overflow error.
        /// For example, "12" and " 12 " give true, "1.5" and "3000000000" give false, and null
        /// gives true because Convert.ToInt32 turns it into 0.
        /// </summary>
        public bool chkINT(string strtext)
        {
            bool chkint = false;

            try
            {
                Convert.ToInt32(strtext);
                chkint = true;
            }
            catch (Exception)
            {

                chkint = false;
            }

            return chkint;
        }

        /// <summary>
        /// Error dialog with an OK button and the error icon; ShowWarning below differs only in its
        /// icon.
        /// </summary>
        public void ShowError(string ex, string cap)
        {
            MessageBox.Show(ex, cap, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowWarning(string ex, string cap)
        {
            MessageBox.Show(ex, cap, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
       
        /// <summary>
        /// These six helpers show fixed status texts under one fixed caption; the OK variants use
        /// the information icon and the Error variants the error icon.
        /// </summary>
        public void ShowSaveOK()
        {
            MessageBox.Show("บันทึกข้อมูลเรียบร้อย...", "สถานะ", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public void ShowSaveError()
        {
            MessageBox.Show("ผิดพลาดในการบันทึกข้อมูล !!!", "สถานะ", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowUpdateOK()
        {
            MessageBox.Show("แก้ไขข้อมูลเรียบร้อย...", "สถานะ", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public void ShowUpdateError()
        {
            MessageBox.Show("ผิดพลาดในการแก้ไขข้อมูล !!!", "สถานะ", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowDeleteOK()
        {
            MessageBox.Show("ลบข้อมูลเรียบร้อย...", "สถานะ", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public void ShowDeleteError()
        {
            MessageBox.Show("ผิดพลาดในการลบข้อมูล !!!", "สถานะ", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Resets the text boxes that are direct children of PN. Names starting with TXI in any
        /// letter case get "0" and all others an empty string, so txiQty becomes "0" and txtName
        /// becomes empty. Text boxes inside nested containers are not reached.
        /// </summary>
        public void ClearTextBoxInPanel(Panel PN)
        {
            try
            {
                foreach (Control ctr in PN.Controls)
                {
                    if (ctr is TextBox)
                    {
                        TextBox ctl = (TextBox)ctr;
                        if (ctl.Name.ToUpper().StartsWith("TXI"))
                        {
                            ctl.Text = "0";
                        }
                        else
                        {
                            ctl.Text = "";
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message,"ClearTextBoxInPanel");
            }

        }

        /// <summary>
        /// Same reset as ClearTextBoxInPanel, applied to the form's direct child controls.
        /// </summary>
        public void ClearTextBoxInForm(Form PN)
        {
            try
            {
                foreach (Control ctr in PN.Controls)
                {
                    if (ctr is TextBox)
                    {
                        TextBox ctl = (TextBox)ctr;
                        if (ctl.Name.ToUpper().StartsWith("TXI"))
                        {
                            ctl.Text = "0";
                        }
                        else
                        {
                            ctl.Text = "";
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "ClearTextBoxInFrom");
            }

        }

    }
}
