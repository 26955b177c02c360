/*
 * Loads the scale indicator's serial-port and parsing settings for this computer into editable
 * fields and writes them back to tblSettingIndicator. On load the combos get their choices,
 * LoadSettingIndicator fills cs_projct from the table, and every field is copied from cs_projct.
 * Saving checks the port, the baud rate and the number fields, asks the table whether this
 * computer already has a row, and then inserts or updates it with the same parameter list.
 * Afterwards it reloads cs_projct, so the stored values become the ones in memory.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    /// <summary>
    /// Edits this computer's tblSettingIndicator row (keyed by cs_projct.GetComputerNo()): the serial
    /// port and the indicator format that LoadSettingIndicator reads. Opened through
    /// frm_password("frm_setindicator").
    /// </summary>
    public class frm_setIndicator : frm_temp
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbo_port_name;
        private System.Windows.Forms.ComboBox cbo_buadrate;
        private System.Windows.Forms.ComboBox cbo_databits;
        private System.Windows.Forms.ComboBox cbo_paritybits;
        private System.Windows.Forms.ComboBox cbo_stopbits;
        private System.Windows.Forms.ComboBox cbo_indicator_name;
        private System.Windows.Forms.ComboBox cbo_indicator_type;
        private System.Windows.Forms.TextBox txi_code1;
        private System.Windows.Forms.TextBox txi_code2;
        private System.Windows.Forms.TextBox txi_point_tidlob;
        private System.Windows.Forms.TextBox txt_lob_ning;
        private System.Windows.Forms.TextBox txt_lob_mai_ning;
        private System.Windows.Forms.TextBox txi_capacity_weight;
        private System.Windows.Forms.TextBox txi_stable_time;
        private System.Windows.Forms.TextBox txi_time_sleep;
        private System.Windows.Forms.TextBox txi_num_array;
        private System.Windows.Forms.Label lb_computer;
        private System.Windows.Forms.Button bt_save;
        private System.Windows.Forms.Button bt_exit;

        public frm_setIndicator()
        {
            InitializeComponent();
        }

        private void frm_setIndicator_Load(object sender, EventArgs e)
        {
            try
            {
                // csw from frm_temp is built with Program.PassDll, which cs_weight does not accept,
                // so its fillers would leave the combos empty; this one carries the key cs_weight
                // checks.
                JallaRel.cs_weight filler = new JallaRel.cs_weight("WEadmin");
                // These fill only the lists of choices; each current value is assigned as Text
                // further down, so a stored value missing from a list is still shown.
                filler.GetPortnameToCombobox(cbo_port_name);
                filler.GetBaudRateToCombobox(cbo_buadrate);
                filler.GetDatabitToCombobox(cbo_databits);
                filler.GetParityToCombobox(cbo_paritybits);
                filler.GetStopbitToCombobox(cbo_stopbits);
                // Offered as their text, so the saved Indicator_name is one of these two unless
                // something else is typed in.
                cbo_indicator_name.Items.AddRange(new object[] { cs_indicatorParser.Auto1Name, cs_indicatorParser.Auto2Name });
                // "13" splits the indicator's lines on CR, anything else on LF (cs_indicatorParser).
                cbo_indicator_type.Items.AddRange(new object[] { "13", "10" });

                // With no row for this computer, cs_projct keeps its defaults and those are shown.
                LoadSettingIndicator();
                // The same call supplies the key when the row is saved, so the label names the row
                // being edited.
                lb_computer.Text = "เครื่องที่ (Computer_name): " + cs_projct.GetComputerNo();
                cbo_port_name.Text = cs_projct.Comname;
                // The numbers are turned into text for editing, and the save checks that they
                // convert back.
                cbo_buadrate.Text = cs_projct.Buadrate.ToString();
                cbo_databits.Text = cs_projct.databit;
                cbo_paritybits.Text = cs_projct.ParityBit;
                cbo_stopbits.Text = cs_projct.stopbit;
                cbo_indicator_name.Text = cs_projct.Indicator_name;
                cbo_indicator_type.Text = cs_projct.Indicator_type;
                txi_code1.Text = cs_projct.code1.ToString();
                txi_code2.Text = cs_projct.code2.ToString();
                txi_point_tidlob.Text = cs_projct.point_tidlob.ToString();
                txt_lob_ning.Text = cs_projct.lob_ning;
                txt_lob_mai_ning.Text = cs_projct.lob_maining;
                txi_capacity_weight.Text = cs_projct.capacity_weight.ToString();
                txi_stable_time.Text = cs_projct.stable_time.ToString();
                txi_time_sleep.Text = cs_projct.time_sleep.ToString();
                txi_num_array.Text = cs_projct.NumArrayUseReadWeight.ToString();
            }
            catch (Exception ex)
            {
                // A failure partway through leaves the fields filled only up to the failing step.
                ShowError(ex.Message, "frm_setIndicator_Load");
            }
        }

        private void bt_save_Click(object sender, EventArgs e)
        {
            try
            {
                // All checks run before any database work and stop at the first bad field, putting
                // focus on it.
                if (cbo_port_name.Text.Trim() == "")
                {
                    ShowWarning("กรุณาเลือกพอร์ต");
                    cbo_port_name.Focus();
                    return;
                }
                int n;
                long capacity;
                // Example: "9600" passes, while "9600 bps" stops here.
                if (!int.TryParse(cbo_buadrate.Text.Trim(), out n))
                {
                    ShowWarning("กรุณาระบุ Baud rate เป็นตัวเลข");
                    cbo_buadrate.Focus();
                    return;
                }
                // LoadSettingIndicator converts every one of these, so each must be a whole number.
                foreach (TextBox txt in new TextBox[] { txi_code1, txi_code2, txi_point_tidlob, txi_capacity_weight, txi_stable_time, txi_time_sleep, txi_num_array })
                {
                    // Capacity is checked as a long because it is saved as Int64, and the others
                    // are checked as int; n and capacity only receive the parsed values and are
                    // not used. Example: "3000000000" passes for capacity but would fail as an
                    // int.
                    bool ok = txt == txi_capacity_weight ? long.TryParse(txt.Text.Trim(), out capacity) : int.TryParse(txt.Text.Trim(), out n);
                    if (!ok)
                    {
                        ShowWarning("กรุณากรอกตัวเลขจำนวนเต็ม");
                        txt.Focus();
                        return;
                    }
                }

                // Concatenating with "" gives a string whatever GetComputerNo returns, and a null
                // result becomes an empty string.
                string computerNo = cs_projct.GetComputerNo() + "";
                // Computer_name has to stay first in the list. The numeric columns are given
                // trimmed text, and the checks above make sure each is a whole number.
                object[] parameters = new object[]
                {
                    cnn.CreateParameter("Computer_name", DbType.String, computerNo),
                    cnn.CreateParameter("Port_name", DbType.String, cbo_port_name.Text.Trim()),
                    cnn.CreateParameter("Buadrate", DbType.Int32, cbo_buadrate.Text.Trim()),
                    cnn.CreateParameter("Databits", DbType.String, cbo_databits.Text.Trim()),
                    cnn.CreateParameter("ParityBits", DbType.String, cbo_paritybits.Text.Trim()),
                    cnn.CreateParameter("Stopbits", DbType.String, cbo_stopbits.Text.Trim()),
                    cnn.CreateParameter("Indicator_name", DbType.String, cbo_indicator_name.Text.Trim()),
                    cnn.CreateParameter("Indicator_type", DbType.String, cbo_indicator_type.Text.Trim()),
                    cnn.CreateParameter("code1", DbType.Int32, txi_code1.Text.Trim()),
                    cnn.CreateParameter("code2", DbType.Int32, txi_code2.Text.Trim()),
                    cnn.CreateParameter("Point_tidlob", DbType.Int32, txi_point_tidlob.Text.Trim()),
                    // The sign characters are kept as typed: a space can be one of them.
                    cnn.CreateParameter("lob_ning", DbType.String, txt_lob_ning.Text),
                    cnn.CreateParameter("lob_mai_ning", DbType.String, txt_lob_mai_ning.Text),
                    cnn.CreateParameter("capacity_weight", DbType.Int64, txi_capacity_weight.Text.Trim()),
                    cnn.CreateParameter("stable_time", DbType.Int32, txi_stable_time.Text.Trim()),
                    cnn.CreateParameter("time_sleep", DbType.Int32, txi_time_sleep.Text.Trim()),
                    cnn.CreateParameter("NumArrayUseReadWeight", DbType.Int32, txi_num_array.Text.Trim())
                };
                DataTable dt = new DataTable();
                // The existence check opens its own connection and closes it at once, separately
                // from cnn.
                using (SqlConnection conn = new SqlConnection(Program.SqlConnectionString))
                using (SqlDataAdapter adp = new SqlDataAdapter("SELECT Computer_name FROM tblSettingIndicator WHERE Computer_name = @Computer_name", conn))
                {
                    // This is the same computer name that the insert or update below uses as the
                    // key.
                    adp.SelectCommand.Parameters.Add("@Computer_name", SqlDbType.NVarChar, 50).Value = computerNo;
                    adp.Fill(dt);
                }
                // With no row yet this is the first save on this computer, so it inserts;
                // otherwise it updates only this computer's row.
                if (dt.Rows.Count == 0)
                {
                    cnn.ExecuteParameterVerObrodex("tblSettingIndicator", parameters, JallaRel.cs_sql.SelectTypeVerObrodex.Insert, "");
                }
                else
                {
                    // ExecuteParameterVerObrodex names the parameters @p0, @p1, ... in order, so @p0 is
                    // the computer name above.
                    cnn.ExecuteParameterVerObrodex("tblSettingIndicator", parameters, JallaRel.cs_sql.SelectTypeVerObrodex.UpdateHaveWHERE, "Computer_name = @p0");
                }
                // The weighing screens read cs_projct when they open, so the next one uses these.
                LoadSettingIndicator();
                ShowMessageSaveComplete();
            }
            catch (Exception ex)
            {
                // If the insert or update fails, the reload is skipped and cs_projct keeps its
                // earlier values.
                ShowError(ex.Message, "บันทึกการตั้งค่าเครื่องชั่ง");
            }
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AddRow stacks each labelled field below the one before and moves rowTop on, so the
        /// buttons and the window height placed from the final rowTop shift down when a row is
        /// added.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // lb_computer
            // 
            this.lb_computer = new System.Windows.Forms.Label();
            this.lb_computer.AutoSize = true;
            this.lb_computer.ForeColor = System.Drawing.Color.DimGray;
            this.lb_computer.Location = new System.Drawing.Point(12, 12);
            this.lb_computer.Name = "lb_computer";
            this.lb_computer.Text = "เครื่องที่";
            this.Controls.Add(this.lb_computer);
            this.rowTop = 40;
            this.cbo_port_name = AddRow("พอร์ต (Port)", new ComboBox(), "cbo_port_name", 250, 200);
            this.cbo_buadrate = AddRow("ความเร็ว (Baud rate)", new ComboBox(), "cbo_buadrate", 250, 200);
            this.cbo_databits = AddRow("Data bits", new ComboBox(), "cbo_databits", 250, 200);
            this.cbo_paritybits = AddRow("Parity", new ComboBox(), "cbo_paritybits", 250, 200);
            this.cbo_stopbits = AddRow("Stop bits", new ComboBox(), "cbo_stopbits", 250, 200);
            this.cbo_indicator_name = AddRow("ชื่อหน้าจอ (Indicator)", new ComboBox(), "cbo_indicator_name", 250, 200);
            this.cbo_indicator_type = AddRow("ตัวจบบรรทัด (13 = CR, 10 = LF)", new ComboBox(), "cbo_indicator_type", 250, 200);
            this.txi_code1 = AddRow("ตำแหน่งเริ่มอ่าน (code1)", new TextBox(), "txi_code1", 250, 200);
            this.txi_code2 = AddRow("จำนวนตัวอักษร (code2)", new TextBox(), "txi_code2", 250, 200);
            this.txi_point_tidlob = AddRow("ตำแหน่งเครื่องหมายลบ", new TextBox(), "txi_point_tidlob", 250, 200);
            this.txt_lob_ning = AddRow("เครื่องหมายลบ (นิ่ง)", new TextBox(), "txt_lob_ning", 250, 200);
            this.txt_lob_mai_ning = AddRow("เครื่องหมายลบ (ไม่นิ่ง)", new TextBox(), "txt_lob_mai_ning", 250, 200);
            this.txi_capacity_weight = AddRow("พิกัดเครื่องชั่ง (กก.)", new TextBox(), "txi_capacity_weight", 250, 200);
            this.txi_stable_time = AddRow("เวลานิ่ง (stable_time)", new TextBox(), "txi_stable_time", 250, 200);
            this.txi_time_sleep = AddRow("หน่วงเวลาอ่าน (มิลลิวินาที)", new TextBox(), "txi_time_sleep", 250, 200);
            this.txi_num_array = AddRow("บรรทัดที่ใช้อ่าน (-1 = ล่าสุด)", new TextBox(), "txi_num_array", 250, 200);
            // 
            // bt_save
            // 
            this.bt_save = new System.Windows.Forms.Button();
            this.bt_save.Location = new System.Drawing.Point(264, rowTop + 6);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new System.Drawing.Size(90, 32);
            this.bt_save.TabIndex = 40;
            this.bt_save.Text = "บันทึก";
            this.bt_save.UseVisualStyleBackColor = true;
            this.bt_save.Click += new System.EventHandler(this.bt_save_Click);
            // 
            // bt_exit
            // 
            this.bt_exit = new System.Windows.Forms.Button();
            this.bt_exit.Location = new System.Drawing.Point(360, rowTop + 6);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(90, 32);
            this.bt_exit.TabIndex = 41;
            this.bt_exit.Text = "ปิด";
            this.bt_exit.UseVisualStyleBackColor = true;
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // frm_setIndicator
            // 
            this.ClientSize = new System.Drawing.Size(464, rowTop + 50);
            this.Controls.Add(this.bt_save);
            this.Controls.Add(this.bt_exit);
            this.Font = new System.Drawing.Font("Tahoma", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frm_setIndicator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ตั้งค่าเครื่องชั่ง";
            this.Load += new System.EventHandler(this.frm_setIndicator_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
