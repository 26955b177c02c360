/*
 * Base form that the program's other forms build on. Its constructor opens the SQL, accessory and
 * weight helpers from the settings on Program, unless the designer is building the form. The Load*
 * methods then read the permission, indicator, project and company tables and copy the values into
 * static fields on cs_projct, so every form sees the same values. Other helpers show message
 * boxes, enable permission buttons by type, clear inputs, lay out settings rows, and write this
 * computer's number onto weight records. Any method that queries the database needs the
 * constructor to have run outside design mode, because cnn stays null in design mode.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using JallaRel;
using System.IO.Ports;

namespace TruckSTD_weight
{
    public class frm_temp : Form
    {
        /// <summary>
        /// True only while the designer is building the form; at run time UsageMode is Runtime. The
        /// constructor uses it to skip the database setup, which would fail inside the designer.
        /// </summary>
        private static bool IsDesignMode()
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }

        /// <summary>
        /// Shared SQL helper behind every query and update in this form. It is null in design mode,
        /// so LoadPermission, LoadSettingIndicator, LoadProject_setByUser, LoadCompany and the
        /// stamp methods must not run there.
        /// </summary>
        public JallaRel.cs_sql cnn;
        public JallaRel.css_accessoried cnnac;
        public JallaRel.cs_weight csw ;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each form gets its own instances of these three helpers. The settings themselves are
        /// read and written through static members of cs_projct.
        /// </summary>
        public cs_projct csp = new cs_projct();
        public cs_showreport csr = new cs_showreport();
        public cs_harddisk hdd = new cs_harddisk();

        public frm_temp()
        {
            // The designer part runs first so the form can be drawn even when the early return
            // below skips the connection setup.
            InitializeComponent();
            if (IsDesignMode())
            {
                return;
            }
            // Built from the connection string and PassDll value held on Program. cnnac and csw,
            // below, take only PassDll.
            cnn = new cs_sql(Program.SqlConnectionString, Program.PassDll);
            cnnac = new css_accessoried(Program.PassDll);
            csw = new JallaRel.cs_weight(Program.PassDll);
        }

        /// <summary>
        /// Wired to Load in InitializeComponent but does nothing, so subclasses do their own
        /// loading.
        /// </summary>
        private void frm_temp_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows exNa with an error icon and capNa as the caption. If that call throws, a second,
        /// plain box shows the exception text with the method name as its caption.
        /// </summary>
        public void ShowError(string exNa, string capNa)
        {
            try
            {
                MessageBox.Show(exNa, capNa, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ShowError");
            }
        }
        /// <summary>
        /// Same as ShowError, but with a warning icon.
        /// </summary>
        public void ShowWarning(string exNa, string capNa)
        {
            try
            {
                MessageBox.Show(exNa, capNa, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ShowWarning");
            }
        }
        /// <summary>
        /// Same as the two-argument overload, but the caption is the fixed text that the completion
        /// messages below also use.
        /// </summary>
        public void ShowWarning(string exNa)
        {
            try
            {
                MessageBox.Show(exNa, "โปรดทราบ...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ShowWarning");
            }
        }
        /// <summary>
        /// For the settings forms' InitializeComponent: puts a control on the row at rowTop, after its
        /// caption when there is one (at the left edge when there is none), and moves rowTop below it.
        /// </summary>
        protected int rowTop = 12;
        /// <summary>
        /// Worked example: with rowTop at 12 and the default height 24, the label goes at y 15 and
        /// the control at y 12 with size width by 24. rowTop then becomes 42, so the next row
        /// starts 6 pixels below this one.
        /// </summary>
        protected T AddRow<T>(string caption, T control, string name, int left, int width, int height = 24) where T : Control
        {
            if (caption != "")
            {
                Label lb = new Label();
                lb.AutoSize = true;
                lb.Location = new Point(12, rowTop + 3);
                lb.Text = caption;
                Controls.Add(lb);
            }
            else
            {
                // With no caption, the given left is ignored so the control lines up with where
                // labels would start.
                left = 12;
            }
            control.Name = name;
            control.Location = new Point(left, rowTop);
            control.Size = new Size(width, height);
            // Controls.Count is read before this control is added but after its label, so the tab
            // order follows the order of the AddRow calls.
            control.TabIndex = Controls.Count;
            Controls.Add(control);
            rowTop += height + 6;
            return control;
        }

        /// <summary>
        /// This and the next three methods show a fixed message under one shared caption, each with
        /// the information icon. Only the method name used as the fallback caption differs.
        /// </summary>
        public void ShowMessageSaveComplete()
        {
            try
            {
                MessageBox.Show("บันทึกข้อมูลเรียบร้อย", "โปรดทราบ...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ShowMessageSaveComplete");
            }
        }
        public void ShowMessageUpdateComplete()
        {
            try
            {
                MessageBox.Show("แก้ไขข้อมูลเรียบร้อย", "โปรดทราบ...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ShowMessageUpdateComplete");
            }
        }
        public void ShowMessageDeleteComplete()
        {
            try
            {
                MessageBox.Show("ลบข้อมูลเรียบร้อย", "โปรดทราบ...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ShowMessageDeleteComplete");
            }
        }
        /// <summary>
        /// Uses the information icon, not the error icon, even though it reports a failed query.
        /// </summary>
        public void ShowMessageErrorQuery()
        {
            try
            {
                MessageBox.Show("เกิดข้อผิดพลาด กรุณาลองใหม่ภายหลัง", "โปรดทราบ...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ShowMessageErrorQuery");
            }
        }
        /// <summary>
        /// Walks only the form's direct children, so a permission button inside a panel or group
        /// box is not reached; use setbuttonPanel for those. Each us_button_permission takes the
        /// flag that matches its UseTypebuttonNa, for example a Save button gets Bsave. A button
        /// whose type matches none of the nine checks keeps its current Enabled state.
        /// </summary>
        public void setbuttonForm(bool Bdel, bool Bsave, bool Bedit, 
            bool Bslip, bool Breport, bool Bweight, bool Bexit, bool Bnew, bool Bsearch)
        {
            foreach (var item in this.Controls)
            {
                if (item is IxraVo.us_button_permission)
                {
                    IxraVo.us_button_permission button = (IxraVo.us_button_permission)item;
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Delete) { button.Enabled = Bdel; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Edit) { button.Enabled = Bedit; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Exit) { button.Enabled = Bexit; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.New) { button.Enabled = Bnew; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Report) { button.Enabled = Breport; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Save) { button.Enabled = Bsave; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Search) { button.Enabled = Bsearch; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Slip) { button.Enabled = Bslip; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Weight) { button.Enabled = Bweight; }
                    
                }

            }
        }
        /// <summary>
        /// Same mapping as setbuttonForm, applied to the direct children of PN instead of the form.
        /// </summary>
        public void setbuttonPanel(bool Bdel, bool Bsave, bool Bedit,
        bool Bslip, bool Breport, bool Bweight, bool Bexit, bool Bnew, bool Bsearch, Panel PN)
        {
            foreach (var item in PN.Controls)
            {
                if (item is IxraVo.us_button_permission)
                {
                    IxraVo.us_button_permission button = (IxraVo.us_button_permission)item;
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Delete) { button.Enabled = Bdel; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Edit) { button.Enabled = Bedit; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Exit) { button.Enabled = Bexit; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.New) { button.Enabled = Bnew; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Report) { button.Enabled = Breport; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Save) { button.Enabled = Bsave; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Search) { button.Enabled = Bsearch; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Slip) { button.Enabled = Bslip; }
                    if (button.UseTypebuttonNa == IxraVo.us_button_permission.TypeButton.Weight) { button.Enabled = Bweight; }

                }

            }
        }
        /// <summary>
        /// For each direct child: a TextBox whose name starts with TXT in any case is emptied, and
        /// one starting with TXI is set to "0". For example, txtName becomes empty and txiQty
        /// becomes 0. Text boxes with other names are left alone, and every ComboBox has its Text
        /// blanked. Controls inside panels are not reached.
        /// </summary>
        public void ClearTextinForm()
        {
            try
            {
                foreach (var item in this.Controls)
                {
                    if (item is TextBox)
                    {
                        TextBox txt = (TextBox)item;
                        if (txt.Name.Substring(0, 3).ToUpper() == "TXT")
                        {
                            txt.Text = "";
                        }
                        if (txt.Name.Substring(0, 3).ToUpper() == "TXI")
                        {
                            txt.Text = "0";
                        }
                    }
                    if (item is ComboBox)
                    {
                        ComboBox cbox = (ComboBox)item;
                        cbox.Text = "";
                    }
                }
            }
            catch (Exception ex)
            { this.ShowError(ex.Message, "ClearTextBoxinFrom"); }


        }
        /// <summary>
        /// Applies the ClearTextinForm rules to PN's direct children, for inputs that sit in a
        /// panel.
        /// </summary>
        public void ClearTextinPanel(Panel PN)
        {
            try
            {
                foreach (var item in PN.Controls)
                {
                    if (item is TextBox)
                    {
                        TextBox txt = (TextBox)item;
                        // This has the same three-character rule as ClearTextinForm. A short name
                        // stops the loop through the catch.
                        if (txt.Name.Substring(0, 3).ToUpper() == "TXT")
                        {
                            txt.Text = "";
                        }
                        if (txt.Name.Substring(0, 3).ToUpper() == "TXI")
                        {
                            txt.Text = "0";
                        }
                    }
                    if (item is ComboBox)
                    {
                        ComboBox cbox = (ComboBox)item;
                        cbox.Text = "";
                    }
                }
            }
            catch (Exception ex)
            { this.ShowError(ex.Message, "ClearTextBoxinFrom"); }


        }

        /// <summary>
        /// Returns the bound value when the combo has one, otherwise the typed text. For example, a
        /// combo bound with a ValueMember whose selected item has value 5 gives "5", while an
        /// unbound combo showing ABC gives "ABC". A null combo gives an empty string.
        /// </summary>
        protected string GetComboKey(ComboBox combo)
        {
            if (combo == null)
            {
                return string.Empty;
            }

            // A DBNull SelectedValue is treated like no selection, so the method falls through to
            // the text instead of returning DBNull's empty string.
            if (combo.SelectedValue != null && combo.SelectedValue != DBNull.Value)
            {
                return combo.SelectedValue.ToString();
            }

            return combo.Text ?? string.Empty;
        }

        /// <summary>
        /// Sets the seven static use_* flags on cs_projct. When CanEditSystemConfig returns true,
        /// all seven are granted without a query. Otherwise the first tblPermission row for the
        /// logged-in user decides each flag. If there is no row, an ADMINISTRATOR level in any case
        /// gets every flag, and any other user keeps whatever the flags already held. Any exception
        /// is shown, and the flags set before it keep their new values.
        /// </summary>
        public void LoadPermission()
        {
            try
            {
                if (cs_projct.CanEditSystemConfig())
                {
                    cs_projct.use_save = true;
                    cs_projct.use_edit = true;
                    cs_projct.use_delete = true;
                    cs_projct.use_weight = true;
                    cs_projct.use_slip = true;
                    cs_projct.use_report = true;
                    cs_projct.use_vip = true;
                }
                else
                {
                    DataTable dt = new DataTable();
                    // Concatenating with "" turns a null ID into an empty string, and doubling
                    // single quotes keeps the value inside the SQL literal.
                    string userId = (cs_projct.UserLogin_ID + "").Replace("'", "''");
                    cnn.GetTable("SELECT * FROM tblPermission WHERE user_id = '" + userId + "'", ref dt);
                    if (dt.Rows.Count != 0)
                    {
                        string[] str;
                        str = new string[7];
                        // ToString on a bit column gives "True" or "False", and DBNull gives an
                        // empty string. The TRUE comparisons below therefore treat a null as
                        // false.
                        str[0] = dt.Rows[0]["use_save"].ToString();
                        str[1] = dt.Rows[0]["use_edit"].ToString();
                        str[2] = dt.Rows[0]["use_delete"].ToString();
                        str[3] = dt.Rows[0]["use_weight"].ToString();
                        str[4] = dt.Rows[0]["use_printSlip"].ToString();
                        str[5] = dt.Rows[0]["use_printReport"].ToString();
                        str[6] = dt.Rows[0]["use_vip"].ToString();

                        if (str[0].ToUpper() == "TRUE")
                        {
                            cs_projct.use_save = true;
                        }
                        else
                        {
                            cs_projct.use_save = false;
                        }
                        if (str[1].ToUpper() == "TRUE")
                        {
                            cs_projct.use_edit = true;
                        }
                        else
                        {
                            cs_projct.use_edit = false;
                        }
                        if (str[2].ToUpper() == "TRUE")
                        {
                            cs_projct.use_delete = true;
                        }
                        else
                        {
                            cs_projct.use_delete = false;
                        }
                        if (str[3].ToUpper() == "TRUE")
                        {
                            cs_projct.use_weight = true;
                        }
                        else
                        {
                            cs_projct.use_weight = false;
                        }
                        if (str[4].ToUpper() == "TRUE")
                        {
                            cs_projct.use_slip = true;
                        }
                        else
                        {
                            cs_projct.use_slip = false;
                        }
                        if (str[5].ToUpper() == "TRUE")
                        {
                            cs_projct.use_report = true;
                        }
                        else
                        {
                            cs_projct.use_report = false;
                        }
                        if (str[6].ToUpper() == "TRUE")
                        {
                            cs_projct.use_vip = true;
                        }
                        else
                        {
                            cs_projct.use_vip = false;
                        }
                    }
                    else
                    {
                        if (cs_projct.UserLogin_level.ToUpper() == "ADMINISTRATOR")
                        {
                            cs_projct.use_save = true;
                            cs_projct.use_edit = true;
                            cs_projct.use_delete = true;
                            cs_projct.use_weight = true;
                            cs_projct.use_slip = true;
                            cs_projct.use_report = true;
                            cs_projct.use_vip = true;
                        }

                    }
                }
            }
            catch (Exception ex)
            { ShowError(ex.Message, "LoadPermission"); }
        }

        /// <summary>
        /// Reads the tblSettingIndicator row for this computer's number and copies its serial-port
        /// and indicator settings into cs_projct. If there is no row, nothing changes.
        /// </summary>
        public void LoadSettingIndicator()
        {
            try
            {
                DataTable dt = new DataTable();
                string computerNo = (cs_projct.GetComputerNo() + "").Replace("'", "''");
                cnn.GetTable("SELECT * FROM tblSettingIndicator " +
                    "WHERE Computer_name = '" + computerNo + "'", ref dt);
                if (dt.Rows.Count != 0)
                {
                    cs_projct.Comname = dt.Rows[0]["Port_name"].ToString();
                    // The numeric columns are parsed from their string form. A blank or
                    // non-numeric value throws, and the catch shows the error. Fields assigned
                    // before that point keep the new values, and the later ones keep their old
                    // values.
                    cs_projct.Buadrate = Convert.ToInt32(dt.Rows[0]["Buadrate"].ToString());
                    cs_projct.databit = dt.Rows[0]["Databits"].ToString();
                    cs_projct.ParityBit = dt.Rows[0]["ParityBits"].ToString();
                    cs_projct.stopbit = dt.Rows[0]["Stopbits"].ToString();
                    cs_projct.Indicator_name = dt.Rows[0]["Indicator_name"].ToString();
                    cs_projct.Indicator_type = dt.Rows[0]["Indicator_type"].ToString();
                    cs_projct.code1 = Convert.ToInt32(dt.Rows[0]["code1"].ToString());
                    cs_projct.code2 = Convert.ToInt32(dt.Rows[0]["code2"].ToString());
                    cs_projct.point_tidlob = Convert.ToInt32(dt.Rows[0]["Point_tidlob"].ToString());
                    cs_projct.lob_ning = dt.Rows[0]["lob_ning"].ToString();
                    cs_projct.lob_maining = dt.Rows[0]["lob_mai_ning"].ToString();
                    cs_projct.capacity_weight = Convert.ToInt64(dt.Rows[0]["capacity_weight"].ToString());
                    cs_projct.stable_time = Convert.ToInt32(dt.Rows[0]["stable_time"].ToString());
                    cs_projct.time_sleep = Convert.ToInt32(dt.Rows[0]["time_sleep"].ToString());
                    cs_projct.NumArrayUseReadWeight = int.Parse(dt.Rows[0]["NumArrayUseReadWeight"].ToString());
                }
            }
            catch (Exception ex)
            { ShowError(ex.Message, "LoadSettingIndicator"); }
        }
        /// <summary>
        /// The memo settings are loaded entirely by cs_systemConfig.Load; this wrapper only shows
        /// an error if that call throws.
        /// </summary>
        public void LoadSystemMemo()
        {
            try
            {
                cs_systemConfig.Load();
            }
            catch (Exception ex)
            { this.ShowError(ex.Message, "LoadSystemMemo"); }

        }
        /// <summary>
        /// Returns true when Dtable returns a table for SELECT sFieldName FROM sTableName. It
        /// returns false when Dtable returns null or when anything throws, because the empty catch
        /// swallows the exception.
        /// </summary>
        public bool CheckField_Null(string sFieldName, string sTableName)
        {
            bool check = false;
            string sQr = "";
            try
            {
                sQr = "SELECT " + sFieldName + " FROM " + sTableName;
                if (this.cnn.Dtable(sQr) == null)
                {
                    check = false;
                }
                else
                {
                    check = true;
                }
            }
            catch (Exception)
            {
            }
            return check;
        }
        /// <summary>
        /// Reads the first tblProject row into the project settings on cs_projct. If the table is
        /// empty, nothing changes. Columns that may be missing are checked with Columns.Contains.
        /// Some then get defaults (pro_price_decimal, pro_buddhist_era, pro_weight_type_default),
        /// while others (pro_pass_HD, Line_OPEN, Line_TOKEN) simply keep their previous values.
        /// </summary>
        public void LoadProject_setByUser()
        {
            try
            {
                DataTable dt = new DataTable();
                cnn.GetTable("SELECT * FROM tblProject", ref dt);
                if (dt.Rows.Count != 0)
                {
                    string[] buff = new string[6];
                    buff[0] = dt.Rows[0]["pro_weightType"].ToString();
                    buff[1] = dt.Rows[0]["pro_print1"].ToString();
                    buff[2] = dt.Rows[0]["pro_print2"].ToString();
                    buff[3] = dt.Rows[0]["pro_printType"].ToString();
                    buff[4] = dt.Rows[0]["pro_tareWeight"].ToString();
                    buff[5] = dt.Rows[0]["pro_dateType"].ToString();
                    // Read as a string first, so an empty or DBNull value can be told apart before
                    // any date conversion.
                    string pro_datestart = dt.Rows[0]["pro_dateStartProgram"].ToString();
                    cs_projct.pro_pass_unlock = dt.Rows[0]["pro_pass_unlock"].ToString();
                    cs_projct.pro_slip_language = dt.Rows[0]["pro_slip_language"].ToString();
                    if (dt.Columns.Contains("pro_pass_HD"))
                    {
                        cs_projct.pro_HDD_SN_UNLOCK = dt.Rows[0]["pro_pass_HD"].ToString();
                    }
                    if (dt.Columns.Contains("Line_OPEN"))
                    {
                        cs_projct.Line_OPEN = dt.Rows[0]["Line_OPEN"].ToString().ToUpper() == "TRUE";
                    }
                    if (dt.Columns.Contains("Line_TOKEN"))
                    {
                        cs_projct.Line_TOKEN = dt.Rows[0]["Line_TOKEN"].ToString();
                    }
                    // The file columns go through ReadProjectString, which normalizes the path,
                    // and then through NormalizeSlipSelection. The second argument is false for
                    // the weigh-in slip and true for the weigh-out slip.
                    cs_projct.pro_slip_file_in = cs_slipPrintSettings.NormalizeSlipSelection(
                        ReadProjectString(dt, "pro_slip_file_in", cs_slipPrintSettings.DefaultSlipInPath), false);
                    cs_projct.pro_slip_file_out = cs_slipPrintSettings.NormalizeSlipSelection(
                        ReadProjectString(dt, "pro_slip_file_out", cs_slipPrintSettings.DefaultSlipOutPath), true);
                    cs_projct.pro_slip_printer_in = ReadProjectString(dt, "pro_slip_printer_in", "");
                    cs_projct.pro_slip_printer_out = ReadProjectString(dt, "pro_slip_printer_out", "");
                    cs_projct.pro_slip_paper_in = ReadProjectString(dt, "pro_slip_paper_in", cs_slipPrintSettings.DefaultPaperCode);
                    cs_projct.pro_slip_paper_out = ReadProjectString(dt, "pro_slip_paper_out", cs_slipPrintSettings.DefaultPaperCode);
                    // The general paper code starts as the weigh-in paper code.
                    cs_projct.pro_slip_paper = cs_projct.pro_slip_paper_in;
                    if (buff[0].ToUpper() == "TRUE")
                    {
                        cs_projct.pro_weightType = true;
                    }
                    else
                    {
                        cs_projct.pro_weightType = false;
                    }
                    if (buff[1].ToUpper() == "TRUE")
                    {
                        cs_projct.pro_print1 = true;
                    }
                    else
                    {
                        cs_projct.pro_print1 = false;
                    }
                    if (buff[2].ToUpper() == "TRUE")
                    {
                        cs_projct.pro_print2 = true;
                    }
                    else
                    {
                        cs_projct.pro_print2 = false;
                    }
                    if (buff[3].ToUpper() == "TRUE")
                    {
                        cs_projct.pro_printType = true;
                    }
                    else
                    {
                        cs_projct.pro_printType = false;
                    }
                    if (buff[4].ToUpper() == "TRUE")
                    {
                        cs_projct.pro_tareWeight = true;
                    }
                    else
                    {
                        cs_projct.pro_tareWeight = false;
                    }
                    if (buff[5].ToUpper() == "TRUE")
                    {
                        cs_projct.pro_dateType = true;
                    }
                    else
                    {
                        cs_projct.pro_dateType = false;
                    }
                    if (dt.Columns.Contains("pro_price_decimal"))
                    {
                        cs_projct.pro_price_decimal = dt.Rows[0]["pro_price_decimal"].ToString().ToUpper() == "TRUE";
                    }
                    else
                    {
                        cs_projct.pro_price_decimal = false;
                    }

                    if (dt.Columns.Contains("pro_buddhist_era"))
                    {
                        cs_projct.pro_buddhist_era = dt.Rows[0]["pro_buddhist_era"].ToString().ToUpper() == "TRUE";
                    }
                    else
                    {
                        cs_projct.pro_buddhist_era = false;
                    }
                    if (dt.Columns.Contains("pro_weight_type_default"))
                    {
                        // The fixed value passed here as the default is the same value assigned
                        // when the column is absent.
                        cs_projct.pro_weight_type_default = cs_weightTypeSettings.NormalizeDefault(
                            ReadProjectString(dt, "pro_weight_type_default", "ซื้อ"));
                    }
                    else
                    {
                        cs_projct.pro_weight_type_default = "ซื้อ";
                    }
                    // When no start date is stored, the current time is used and written back to
                    // tblProject, so later loads read that same date instead of a new one.
                    if (pro_datestart == "" || pro_datestart == null)
                    {
                        cs_projct.pro_dateStartProgram = DateTime.Now;
                        cnn.ExecuteParameterVerObrodex("tblProject", new object[] { cnn.CreateParameter("pro_dateStartProgram", DbType.DateTime, cs_projct.pro_dateStartProgram)
                        }, JallaRel.cs_sql.SelectTypeVerObrodex.Update, "");
                    }
                    else
                    {
                        // A stored value that does not parse as a date throws. The catch shows the
                        // error, and pro_dateStartProgram keeps its previous value.
                        cs_projct.pro_dateStartProgram = Convert.ToDateTime(pro_datestart);
                    }
                }
            }
            catch (Exception ex)
            { ShowError(ex.Message, "LoadProject_setByUser"); }
        }
        /// <summary>
        /// Refreshes the registration status and returns cs_projct.StatusRegis. If the refresh
        /// throws, the error is shown and whatever StatusRegis already held is returned.
        /// </summary>
        public string GetRegisterNa()
        {
            try
            {
                cs_license.RefreshRegistrationStatus();
            }

            catch (Exception ex)
            { ShowError(ex.Message, "GetRegisterNa"); }

            return cs_projct.StatusRegis;
        }

        /// <summary>
        /// Reads columnName from Rows[0], so the table must have at least one row;
        /// LoadProject_setByUser checks this first. A null table, a missing column or a blank value
        /// gives defaultValue, or an empty string when that is null. A column name containing
        /// "file" in any case returns the value through NormalizeReportPath. Any other value is
        /// trimmed, so " Printer1 " becomes "Printer1".
        /// </summary>
        private static string ReadProjectString(DataTable table, string columnName, string defaultValue)
        {
            if (table == null || !table.Columns.Contains(columnName))
            {
                return defaultValue ?? string.Empty;
            }

            string value = table.Rows[0][columnName].ToString();
            if (string.IsNullOrWhiteSpace(value))
            {
                return defaultValue ?? string.Empty;
            }

            if (columnName.IndexOf("file", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return cs_slipPrintSettings.NormalizeReportPath(value);
            }

            return value.Trim();
        }

        /// <summary>
        /// Copies the Thai and English company name, address, phone and fax from the first
        /// tblCompany row. If there is no row, nothing changes. There is no try here, so a query or
        /// column error reaches the caller.
        /// </summary>
        public void LoadCompany()
        {
            DataTable dt = new DataTable();
            cnn.GetTable("SELECT * FROM tblCompany ", ref dt);
            if (dt.Rows.Count != 0)
            {


                cs_projct.Company_name = dt.Rows[0]["company_name"].ToString();
                cs_projct.Company_address = dt.Rows[0]["company_add"].ToString();
                cs_projct.Company_phone = dt.Rows[0]["company_tel"].ToString();
                cs_projct.Company_fax = dt.Rows[0]["company_fax"].ToString();
                cs_projct.Company_name_en = dt.Rows[0]["company_name_en"].ToString();
                cs_projct.Company_address_en = dt.Rows[0]["company_add_en"].ToString();

            }

        }
        public void GetHarddiskNa()
        {

        }
        /// <summary>
        /// Runs only when WeightComputerNoEnabled is set. It writes this computer's number into
        /// computer_no for the rows with this weight_no, and only where computer_no is null or
        /// empty, so the first computer to stamp a record keeps it. tableName goes into the SQL as
        /// given. A null weightNo matches an empty weight_no.
        /// </summary>
        protected void StampWeightComputerNoIn(string tableName, string weightNo)
        {
            if (!cs_businessSchema.WeightComputerNoEnabled)
            {
                return;
            }

            string computerNo = cs_projct.GetComputerNo().Replace("'", "''");
            string safeWeightNo = (weightNo ?? "").Replace("'", "''");
            cnn.ExecuteData("UPDATE " + tableName + " SET computer_no = N'" + computerNo + "' " +
                "WHERE weight_no = N'" + safeWeightNo + "' AND (computer_no IS NULL OR computer_no = N'')");
        }

        /// <summary>
        /// Runs only when WeightComputerNoOutEnabled is set. Unlike the weigh-in stamp, it
        /// overwrites computer_no_out on every call, so the last computer to call it is the one
        /// recorded.
        /// </summary>
        protected void StampWeightComputerNoOut(string tableName, string weightNo)
        {
            if (!cs_businessSchema.WeightComputerNoOutEnabled)
            {
                return;
            }

            string computerNo = cs_projct.GetComputerNo().Replace("'", "''");
            string safeWeightNo = (weightNo ?? "").Replace("'", "''");
            cnn.ExecuteData("UPDATE " + tableName + " SET computer_no_out = N'" + computerNo + "' " +
                "WHERE weight_no = N'" + safeWeightNo + "'");
        }

        /// <summary>
        /// Refreshes the hardware status and returns cs_projct.HDD_Status. There is no try here, so
        /// an exception from the refresh reaches the caller.
        /// </summary>
        public string GetRegisterHDD()
        {
            cs_license.RefreshHardwareStatus();
            return cs_projct.HDD_Status;
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form
        /// releases its own resources.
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
        /// Designer layout: sets the base size and the icon from the form's resources, and wires
        /// frm_temp_Load to Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_temp));
            this.SuspendLayout();
            // 
            // frm_temp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 262);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_temp";
            this.Text = "frm_temp";
            this.Load += new System.EventHandler(this.frm_temp_Load);
            this.ResumeLayout(false);

        }

    }
}
