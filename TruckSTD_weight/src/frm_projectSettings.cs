/*
 * Shows the values already held in cs_projct in checkboxes, radio buttons and combos, and passes
 * them all to cs_projectSettings.Save in one call. The load handler fills each printer combo
 * before its paper combo, because the paper list is built from the printer text. Only then does it
 * hook the printer change handler that rebuilds the paper list. Save checks the Telegram field
 * first and reports a false result from Save as a query error.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    /// <summary>
    /// Edits the tblProject settings through cs_projectSettings.Save: weighing mode, print options,
    /// tare, date type, price decimals, Buddhist era, default weight type, slip language, Telegram,
    /// and the in/out slip template, printer and paper. Shows the values in cs_projct, which
    /// frm_main loaded with LoadProject_setByUser.
    /// </summary>
    public class frm_projectSettings : frm_temp
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chk_weightType;
        private System.Windows.Forms.CheckBox chk_print1;
        private System.Windows.Forms.CheckBox chk_print2;
        private System.Windows.Forms.CheckBox chk_printType;
        private System.Windows.Forms.CheckBox chk_tareWeight;
        private System.Windows.Forms.CheckBox chk_dateType;
        private System.Windows.Forms.CheckBox chk_price_decimal;
        private System.Windows.Forms.CheckBox chk_buddhist_era;
        private System.Windows.Forms.RadioButton rdo_buy;
        private System.Windows.Forms.RadioButton rdo_sale;
        private System.Windows.Forms.RadioButton rdo_other;
        private System.Windows.Forms.ComboBox cbo_slip_language;
        private System.Windows.Forms.CheckBox chk_line_open;
        private System.Windows.Forms.TextBox txt_line_token;
        private System.Windows.Forms.ComboBox cbo_slip_in;
        private System.Windows.Forms.ComboBox cbo_printer_in;
        private System.Windows.Forms.ComboBox cbo_paper_in;
        private System.Windows.Forms.ComboBox cbo_slip_out;
        private System.Windows.Forms.ComboBox cbo_printer_out;
        private System.Windows.Forms.ComboBox cbo_paper_out;
        private System.Windows.Forms.Button bt_save;
        private System.Windows.Forms.Button bt_exit;

        public frm_projectSettings()
        {
            InitializeComponent();
        }

        private void frm_projectSettings_Load(object sender, EventArgs e)
        {
            try
            {
                chk_weightType.Checked = cs_projct.pro_weightType;
                chk_print1.Checked = cs_projct.pro_print1;
                chk_print2.Checked = cs_projct.pro_print2;
                chk_printType.Checked = cs_projct.pro_printType;
                chk_tareWeight.Checked = cs_projct.pro_tareWeight;
                chk_dateType.Checked = cs_projct.pro_dateType;
                chk_price_decimal.Checked = cs_projct.pro_price_decimal;
                chk_buddhist_era.Checked = cs_projct.pro_buddhist_era;
                cs_weightTypeSettings.ApplyProjectDefault(rdo_buy, rdo_sale, rdo_other);
                // cs_showreport tests for "EN" and "TH-EN"; anything else prints Thai.
                cbo_slip_language.Items.AddRange(new object[] { "TH", "EN", "TH-EN" });
                // SelectedItem matches by string equality. A stored value not among the three,
                // such as "th" or empty, leaves SelectedIndex at -1 and falls back to index 0,
                // "TH".
                cbo_slip_language.SelectedItem = cs_projct.pro_slip_language;
                if (cbo_slip_language.SelectedIndex < 0)
                {
                    cbo_slip_language.SelectedIndex = 0;
                }
                // The Telegram switch and the token|chat_id text come from Line_OPEN and
                // Line_TOKEN.
                chk_line_open.Checked = cs_projct.Line_OPEN;
                txt_line_token.Text = cs_projct.Line_TOKEN;
                cs_slipPrintSettings.FillReportCombo(cbo_slip_in, cs_projct.pro_slip_file_in, false);
                cs_slipPrintSettings.FillReportCombo(cbo_slip_out, cs_projct.pro_slip_file_out, true);
                cs_slipPrintSettings.FillPrinterCombo(cbo_printer_in, cs_projct.pro_slip_printer_in);
                cs_slipPrintSettings.FillPrinterCombo(cbo_printer_out, cs_projct.pro_slip_printer_out);
                // This uses the printer combo's text, so it must follow FillPrinterCombo for the
                // same side.
                cs_slipPrintSettings.FillPaperCombo(cbo_paper_in, cbo_printer_in.Text, cs_projct.pro_slip_paper_in);
                cs_slipPrintSettings.FillPaperCombo(cbo_paper_out, cbo_printer_out.Text, cs_projct.pro_slip_paper_out);
                // Wired after the first fill, so the saved paper is the one selected.
                cbo_printer_in.SelectedIndexChanged += new System.EventHandler(this.cbo_printer_SelectedIndexChanged);
                cbo_printer_out.SelectedIndexChanged += new System.EventHandler(this.cbo_printer_SelectedIndexChanged);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "frm_projectSettings_Load");
            }
        }

        /// <summary>
        /// Another printer offers its own paper sizes; the chosen paper is kept when it has it.
        /// </summary>
        private void cbo_printer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // One handler serves both printers, and the sender decides which paper combo is
            // rebuilt.
            ComboBox paper = sender == cbo_printer_in ? cbo_paper_in : cbo_paper_out;
            // The current paper code is read before the list is rebuilt, so it can be selected
            // again when the new printer offers it.
            cs_slipPrintSettings.FillPaperCombo(paper, ((ComboBox)sender).Text, cs_slipPrintSettings.GetPaperCodeFromCombo(paper));
        }

        private void bt_save_Click(object sender, EventArgs e)
        {
            try
            {
                // cs_telegram splits the token on '|' into the bot token and the chat id.
                if (chk_line_open.Checked && txt_line_token.Text.Trim().Split('|').Length < 2)
                {
                    // The check runs only when Telegram is on. "abc" splits into 1 part and is
                    // refused, while "abc|" gives 2 parts and passes with an empty chat id.
                    ShowWarning("กรุณากรอก Telegram เป็น token|chat_id");
                    txt_line_token.Focus();
                    return;
                }
                // Arguments are positional in Save's order. pro_pass_unlock is passed back
                // unchanged because this form has no field for it, and the token is stored
                // trimmed.
                bool ok = cs_projectSettings.Save(chk_weightType.Checked, chk_print1.Checked, chk_print2.Checked,
                    chk_printType.Checked, chk_tareWeight.Checked, chk_dateType.Checked, chk_price_decimal.Checked,
                    chk_buddhist_era.Checked, cs_weightTypeSettings.ResolveSelectedType(rdo_buy, rdo_sale, rdo_other),
                    cbo_slip_language.Text, chk_line_open.Checked, txt_line_token.Text.Trim(), cs_projct.pro_pass_unlock,
                    cs_slipPrintSettings.GetReportPathFromCombo(cbo_slip_in), cs_slipPrintSettings.GetReportPathFromCombo(cbo_slip_out),
                    cbo_printer_in.Text, cbo_printer_out.Text,
                    cs_slipPrintSettings.GetPaperCodeFromCombo(cbo_paper_in), cs_slipPrintSettings.GetPaperCodeFromCombo(cbo_paper_out));
                // A false result from Save is shown as a query error, while an exception from it
                // is caught below instead.
                if (ok)
                {
                    ShowMessageSaveComplete();
                }
                else
                {
                    ShowMessageErrorQuery();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "บันทึกการตั้งค่าโปรแกรม");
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

        private CheckBox NewCheck(string text)
        {
            CheckBox chk = new CheckBox();
            chk.Text = text;
            return chk;
        }

        private ComboBox NewCombo()
        {
            ComboBox cbo = new ComboBox();
            // DropDownList lets the user pick only listed items, so Text is either one of them or
            // empty.
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            return cbo;
        }

        /// <summary>
        /// The buttons are 90 wide at left 0, 95 and 190, so they span 0 to 280 with 5-pixel gaps
        /// between them.
        /// </summary>
        private RadioButton NewRadio(string name, string text, int left)
        {
            RadioButton rdo = new RadioButton();
            rdo.Name = name;
            rdo.Text = text;
            rdo.Location = new Point(left, 0);
            rdo.Size = new Size(90, 24);
            return rdo;
        }

        /// <summary>
        /// Rows are laid out in the order of the AddRow calls, and checkbox rows pass an empty
        /// label. The buttons and client height use rowTop as read after the last row.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.chk_weightType = AddRow("", NewCheck("ชั่งครั้งเดียว (ชั่งเข้า-ออกในครั้งเดียว)"), "chk_weightType", 200, 560);
            this.chk_print1 = AddRow("", NewCheck("ถามพิมพ์สลิปเมื่อชั่งครั้งที่ 1"), "chk_print1", 200, 560);
            this.chk_print2 = AddRow("", NewCheck("ถามพิมพ์สลิปเมื่อชั่งเสร็จ (ครั้งที่ 2)"), "chk_print2", 200, 560);
            this.chk_printType = AddRow("", NewCheck("พิมพ์สลิปทันที (ไม่แสดงตัวอย่างก่อนพิมพ์)"), "chk_printType", 200, 560);
            this.chk_tareWeight = AddRow("", NewCheck("กรอกน้ำหนักภาชนะ (หักภาชนะ) เองได้"), "chk_tareWeight", 200, 560);
            this.chk_dateType = AddRow("", NewCheck("รายงานใช้วันที่ชั่งเข้า (ไม่เลือก = วันที่ชั่งออก)"), "chk_dateType", 200, 560);
            this.chk_price_decimal = AddRow("", NewCheck("ราคามีทศนิยม"), "chk_price_decimal", 200, 560);
            this.chk_buddhist_era = AddRow("", NewCheck("แสดงปีเป็น พ.ศ."), "chk_buddhist_era", 200, 560);
            // The three buttons sit in their own panel, so they form one group; their texts are the
            // values cs_weightTypeSettings stores.
            Panel pn_weight_type = AddRow("ประเภทการชั่งเริ่มต้น", new Panel(), "pn_weight_type", 200, 300);
            this.rdo_buy = NewRadio("rdo_buy", cs_weightTypeSettings.TypeBuy, 0);
            this.rdo_sale = NewRadio("rdo_sale", cs_weightTypeSettings.TypeSale, 95);
            this.rdo_other = NewRadio("rdo_other", cs_weightTypeSettings.TypeOther, 190);
            pn_weight_type.Controls.Add(this.rdo_buy);
            pn_weight_type.Controls.Add(this.rdo_sale);
            pn_weight_type.Controls.Add(this.rdo_other);
            this.cbo_slip_language = AddRow("ภาษาสลิป", NewCombo(), "cbo_slip_language", 200, 120);
            this.chk_line_open = AddRow("", NewCheck("ส่งแจ้งเตือน Telegram เมื่อชั่งเสร็จ"), "chk_line_open", 200, 560);
            this.txt_line_token = AddRow("Telegram (token|chat_id)", new TextBox(), "txt_line_token", 200, 370);
            this.cbo_slip_in = AddRow("แบบสลิปชั่งเข้า", NewCombo(), "cbo_slip_in", 200, 370);
            this.cbo_printer_in = AddRow("เครื่องพิมพ์สลิปชั่งเข้า", NewCombo(), "cbo_printer_in", 200, 370);
            this.cbo_paper_in = AddRow("กระดาษสลิปชั่งเข้า", NewCombo(), "cbo_paper_in", 200, 370);
            this.cbo_slip_out = AddRow("แบบสลิปชั่งออก", NewCombo(), "cbo_slip_out", 200, 370);
            this.cbo_printer_out = AddRow("เครื่องพิมพ์สลิปชั่งออก", NewCombo(), "cbo_printer_out", 200, 370);
            this.cbo_paper_out = AddRow("กระดาษสลิปชั่งออก", NewCombo(), "cbo_paper_out", 200, 370);
            // 
            // bt_save
            // 
            this.bt_save = new System.Windows.Forms.Button();
            this.bt_save.Location = new System.Drawing.Point(384, rowTop + 6);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new System.Drawing.Size(90, 32);
            this.bt_save.TabIndex = 60;
            this.bt_save.Text = "บันทึก";
            this.bt_save.UseVisualStyleBackColor = true;
            this.bt_save.Click += new System.EventHandler(this.bt_save_Click);
            // 
            // bt_exit
            // 
            this.bt_exit = new System.Windows.Forms.Button();
            this.bt_exit.Location = new System.Drawing.Point(480, rowTop + 6);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(90, 32);
            this.bt_exit.TabIndex = 61;
            this.bt_exit.Text = "ปิด";
            this.bt_exit.UseVisualStyleBackColor = true;
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // frm_projectSettings
            // 
            this.ClientSize = new System.Drawing.Size(584, rowTop + 50);
            this.Controls.Add(this.bt_save);
            this.Controls.Add(this.bt_exit);
            this.Font = new System.Drawing.Font("Tahoma", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frm_projectSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ตั้งค่าโปรแกรม";
            this.Load += new System.EventHandler(this.frm_projectSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
