/*
 * Gathers WinForms helpers: ODBC data source registration through the installer API, MDI child
 * display, an integer check, fixed message boxes and clearing of text boxes. The constructor
 * compares passDll with a fixed string and stores the result. Only ShowForm consults it, returning
 * silently on a mismatch; every other method works regardless.
 */
namespace JallaRel
{
  using System;
  using System.Windows.Forms;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Class สำหรับ เครื่องมือเสริมในโปรแกรม เพื่อการดูแลง่าย
  /// </summary>
  public class css_accessoried
  {
    #region API เพิ่ม Driver
    /// <summary>
    /// Imports the ODBC installer function that adds a data source. It returns false when the
    /// driver or attributes are rejected.
    /// </summary>
    [DllImport("ODBCCP32.dll")]
    private static extern bool SQLConfigDataSource(IntPtr parent, int request, string driver, string attributes); 
    #endregion

    #region Variable
    private bool chk_passDll = false;
    private string errorDll = "PASS DLL ไม่ถูกสินะ !!!"; 
    #endregion

    #region Function
    /// <summary>ตรวจเช็ค Password Dll ตอนเรียก Class
    /// </summary> 
    public css_accessoried(string passDll)
    {
      if(passDll != "DLL_PASS_PLACEHOLDER") {
        chk_passDll = false;
      } else {
        chk_passDll = true;
      }
    }

    /// <summary>Add DSN ;System Permission  // ต้องเรียกใช้เป็น administrator
    /// </summary> 
    public bool AddSystemDSN(string DSName,string DBPath,string ID,string Pass)
    {
      // Request 4 is ODBC_ADD_SYS_DSN, which writes a machine-wide entry and so needs
      // administrator rights. The driver name and each key=value attribute end in a null
      // character, and the final one closes the list.
      return SQLConfigDataSource(IntPtr.Zero, 4, "Microsoft Access Driver (*.MDB)\0", "DSN=" + DSName + "\0" + "Uid=" + ID + "\0" + "pwd=" + Pass + "\0" + "DBQ=" + DBPath + "\0");
    } 
    
    /// <summary>Add DSN ;User Permission
    /// </summary> 
    public bool AddUserDSN(string DSName, string DBPath, string ID, string Pass)
    {
      // Request 1 is ODBC_ADD_DSN, which adds the entry for the current user only. The attribute
      // string has the same null-separated layout as in AddSystemDSN.
      return SQLConfigDataSource(IntPtr.Zero, 1, "Microsoft Access Driver (*.MDB)\0", "DSN=" + DSName + "\0" + "Uid=" + ID + "\0" + "pwd=" + Pass + "\0" + "DBQ=" + DBPath + "\0");
    } 

    /// <summary>หา Path ของ Application
    /// </summary>
    public string AppPath
    {
      get { return System.AppDomain.CurrentDomain.BaseDirectory; }
    }

    /// <summary>เรียก Form เป็นหน้าต่างลูกของ Form หลัก
    /// </summary>
    public void ShowForm(Form frm, TypeForm type, Form frmMain)
    {
      try
      {
        if (chk_passDll == false) return;

        bool frmopen = false;
        // Matches open children by Name, not by instance. A second form with the same name only
        // activates the one already open, and the new instance is never shown.
        foreach (Form f in frmMain.MdiChildren)
        {
          if (f.Name == frm.Name)
          {
            f.Activate();
            frmopen = true;
            break;
          }
        }

        if (frmopen == false)
        {
          // frmMain must be an MDI container, or setting MdiParent throws and the error is shown
          // in the dialog below.
          frm.MdiParent = frmMain;
          frm.StartPosition = FormStartPosition.CenterScreen;

          switch (type)
          {
            case TypeForm.STD:
              frm.WindowState = FormWindowState.Normal;
              break;
            // Full mode maximises the child and removes its control box, so the title bar offers
            // no minimise, restore or close buttons.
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
          // Only the local reference is cleared; the caller's form object is unaffected.
          frm = null;
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message,"Showfrom");
      }
    }
    public enum TypeForm
    {
      STD = 0,
      Full = 1
    }

    /// <summary>
    /// เสริมการใช้คำสั่ง integer
    /// </summary>
    /// <param name="strtext">พิมพ์ค่าที่ต้องการเช็ค integer = true , not integer = false</param>
    /// <returns></returns>
    public bool chkINT(string strtext)
    {
      bool chk = false;
      try
      {
        // Parsing uses the current culture. Empty or non-numeric text, or a value outside Int32
        // range such as 2147483648, throws and gives false. A null string converts to 0 and so
        // gives true.
        Convert.ToInt32(strtext);
        chk = true;
      }
      catch (Exception)
      {
        chk = false;
      }
      return chk;
    }

    /// <summary>
    /// ฟังชั่น ของการ Send ค่าออกหา User
    /// </summary>
    /// <param name="ex">ค่าที่ต้องการส่ง ex.Message , 'Test'</param>
    /// <param name="cap">หัวเรื่อง</param>
    public void ShowError(string ex, string cap)
    {
      // ShowError and ShowWarning differ only in their icon. The Show methods below display fixed
      // text under a fixed caption.
      MessageBox.Show(ex, cap, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// ฟังชั่น ของการ Send ค่าออกหา User [Warning]
    /// </summary>
    /// <param name="ex">ค่าที่ต้องการส่ง ex.Message , 'Test'</param>
    /// <param name="cap">หัวเรื่อง</param>
    public void ShowWarning(string ex, string cap)
    {
      MessageBox.Show(ex, cap, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// ฟังชั่น บันทึกข้อมูลแล้ว
    /// </summary>
    public void ShowSaveOK()
    {
      MessageBox.Show("บันทึกข้อมูลเรียบร้อย...", "สถานะ", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// ฟังชั่น บันทึกข้อมูล Errer
    /// </summary>
    public void ShowSaveError()
    {
      MessageBox.Show("ผิดพลาดในการบันทึกข้อมูล !!!", "สถานะ", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// ฟังชั่น แก้ไขข้อมูลแล้ว
    /// </summary>
    public void ShowUpdateOK()
    {
      MessageBox.Show("แก้ไขข้อมูลเรียบร้อย...", "สถานะ", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// ฟังชั่น แก้ไขข้อมูล Errer
    /// </summary>
    public void ShowUpdateError()
    {
      MessageBox.Show("ผิดพลาดในการแก้ไขข้อมูล !!!", "สถานะ", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// ฟังชั่น ลบข้อมูลแล้ว
    /// </summary>
    public void ShowDeleteOK()
    {
      MessageBox.Show("ลบข้อมูลเรียบร้อย...", "สถานะ", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// ฟังชั่น ลบข้อมูล Errer
    /// </summary>
    public void ShowDeleteError()
    {
      MessageBox.Show("ผิดพลาดในการลบข้อมูล !!!", "สถานะ", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// ฟังชั่น เคลียร์ TextBox ในหน้าจอ
    /// </summary>
    public void ClearTextBoxInPanel(Panel PN)
    {
      try
      {
        // Only direct children of the panel are visited, so text boxes inside nested containers
        // keep their text.
        foreach (Control cs in PN.Controls)
        {
          if (cs is TextBox)
          {
            TextBox mytext = (TextBox)cs;
            // Names starting with TXI, in any letter case, are set to 0; every other text box is
            // emptied.
            if (mytext.Name.ToUpper().StartsWith("TXI"))
            {
              mytext.Text = "0";
            }
            else
            {
              mytext.Text = "";
            }
          }
        }
      }
      catch (Exception ex)
      {
        ShowError(ex.Message, "ClearTextBoxInPanel");
      }
    }

    /// <summary>
    /// ฟังชั่น เคลียร์ TextBox ในหน้าจอ
    /// </summary>
    public void ClearTextBoxInForm(Form PN)
    {
      try
      {
        // Applies the same rules as ClearTextBoxInPanel, to the form's direct children only.
        foreach (Control cs in PN.Controls)
        {
          if (cs is TextBox)
          {
            TextBox mytext = (TextBox)cs;
            if (mytext.Name.ToUpper().StartsWith("TXI"))
            {
              mytext.Text = "0";
            }
            else
            {
              mytext.Text = "";
            }
          }
        }
      }
      catch (Exception ex)
      {
        ShowError(ex.Message, "ClearTextBoxInFrom");
      }
    } 
    #endregion
  } // Main Class
}
