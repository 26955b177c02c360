/*
 * Maintains the product table tblProduct_6 through a Windows form: a read-only grid lists the
 * rows, a panel of text boxes holds one product, and buttons insert, update, delete or print a
 * report. LoadData fills dtLoad and binds its default view dvLoad to the grid. The search box only
 * sets a row filter on that view, so LoadData must run first; the Load handler makes sure of this
 * by calling the clear handler. A record reaches the panel by clicking a grid row or by typing a
 * code and pressing Enter. Either path disables save and enables edit, and clearing does the
 * opposite. Save, edit and delete each end, when the database call succeeds, by calling the clear
 * handler, which empties the panel and search box and reloads the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using K_APIs;
using IxraVo;
using JallaRel;

namespace TruckSTD_weight
{
    public class frm_product_6 : frm_temp
    {
        /// <summary>
        /// The whole product table as last read by LoadData; each reload replaces it with a new
        /// table.
        /// </summary>
        private DataTable dtLoad;

        /// <summary>
        /// Default view of dtLoad, bound to the grid; the search handler filters through it, so the
        /// grid rows and the shown count follow the filter.
        /// </summary>
        private DataView dvLoad;

        private IContainer components;

        private Panel panel1;

        private us_textbox txt_product_desc;

        private Label label6;

        private us_textbox txi_product_cost;

        private Label label5;

        private us_textbox txi_product_amount;

        private us_textbox txt_product_unit;

        private us_textbox txt_product_name;

        private us_textbox txt_product_id;

        private Label label4;

        private Label label3;

        private Label label2;

        private ToolStrip toolStrip1;

        private ToolStripLabel toolStripLabel1;

        private Label label1;

        private us_button_permission bt_exit;

        private us_button_permission bt_delete;

        private us_button_permission bt_edit;

        private us_button_permission bt_save;

        private us_button_permission bt_new;

        private DataGridView dataGridView1;

        private us_button_permission bt_report;

        /// <summary>
        /// Shows the full table's row count after a reload, and the filtered row count while
        /// searching.
        /// </summary>
        private ToolStripLabel tool_count;

        private Label label8;

        private Label label7;

        private ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// Typing here only filters the loaded rows by code or name; the shown code never sends
        /// this text to the database.
        /// </summary>
        private ToolStripTextBox txt_search;

        private ToolStripLabel toolStripLabel2;

        /// <summary>
        /// These grid columns use the table's column names as Name and DataPropertyName; CellClick
        /// reads cells by these names, so renaming one breaks that lookup.
        /// </summary>
        private DataGridViewTextBoxColumn product_id;

        private DataGridViewTextBoxColumn product_name;

        private DataGridViewTextBoxColumn product_cost;

        private DataGridViewTextBoxColumn product_unit;

        private DataGridViewTextBoxColumn product_amount;

        private DataGridViewTextBoxColumn product_desc;

        public frm_product_6()
        {
            InitializeComponent();
        }

        private void frm_product_6_Load(object sender, EventArgs e)
        {
            try
            {
                // Reuses the clear handler to empty the fields, set the save and edit buttons and
                // load the grid, before the permission flags are passed to setbuttonForm.
                bt_new_Click(sender, e);
                setbuttonForm(cs_projct.use_delete, cs_projct.use_save, cs_projct.use_edit, cs_projct.use_slip, cs_projct.use_report, cs_projct.use_weight, true, true, true);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "FRM LOAD");
            }
        }

        private void bt_new_Click(object sender, EventArgs e)
        {
            try
            {
                ClearTextinPanel(panel1);
                // If a search was typed, clearing it first runs the filter against the old view;
                // LoadData then binds a fresh, unfiltered view, so the count ends at the full
                // total.
                txt_search.Text = "";
                // New-entry mode: save follows the user's save permission, and edit stays off
                // until a record is loaded.
                bt_save.Enabled = cs_projct.use_save;
                bt_edit.Enabled = false;
                LoadData();
                txt_product_id.Focus();
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "BT NEW");
            }
        }

        private void bt_save_Click(object sender, EventArgs e)
        {
            try
            {
                // Required fields are checked in this order, and only the first empty one is
                // reported and focused; unit and description may stay empty.
                if (txt_product_id.Text == "")
                {
                    ShowWarning("กรุณากรอก รหัสสินค้า ก่อน!!!");
                    txt_product_id.Focus();
                }
                else if (txt_product_name.Text == "")
                {
                    ShowWarning("กรุณากรอก ชื่อสินค้า ก่อน!!!");
                    txt_product_name.Focus();
                }
                else if (txi_product_cost.Text == "")
                {
                    ShowWarning("กรุณากรอก ราคา/หน่วย ก่อน!!!");
                    txi_product_cost.Focus();
                }
                else if (txi_product_amount.Text == "")
                {
                    ShowWarning("กรุณากรอก นน./หน่วย ก่อน!!!");
                    txi_product_amount.Focus();
                }
                else
                {
                    // The values go in as the text box strings, tagged with the column types; edit
                    // builds the same six parameters.
                    object[] parameters = new object[6] {
                        cnn.CreateParameter("product_id", DbType.String, txt_product_id.Text),
                        cnn.CreateParameter("product_name", DbType.String, txt_product_name.Text),
                        cnn.CreateParameter("product_cost", DbType.Double, txi_product_cost.Text),
                        cnn.CreateParameter("product_unit", DbType.String, txt_product_unit.Text),
                        cnn.CreateParameter("product_amount", DbType.Int32, txi_product_amount.Text),
                        cnn.CreateParameter("product_desc", DbType.String, txt_product_desc.Text)
                    };
                    DataTable tb = new DataTable();
                    // The code is looked up first, with single quotes doubled, so a code typed as
                    // A'1 is matched as 'A''1' in the SQL literal.
                    cnn.GetTable("select * from tblProduct_6 WHERE product_id = '" + txt_product_id.Text.Replace("'", "''") + "'", ref tb);
                    if (tb.Rows.Count == 0)
                    {
                        // Inserts only when no row has this code; on success the clear handler
                        // resets the form and reloads the grid, so the new row appears.
                        if (cnn.ExecuteParameterVerObrodex("tblProduct_6", parameters, cs_sql.SelectTypeVerObrodex.INSERT, ""))
                        {
                            ShowMessageSaveComplete();
                            bt_new_Click(sender, e);
                        }
                        else
                        {
                            ShowMessageErrorQuery();
                        }
                    }
                    else
                    {
                        // Save never overwrites an existing code; changes must go through edit.
                        ShowWarning("ข้อมูลนี้มีอยู่ในระบบอยู่แล้ว \r หากต้องการแก้ไขข้อมูลกรุณาคลิกปุ่มแก้ไขข้อมูล...");
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "BT SAVE");
            }
        }

        private void bt_edit_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation is in the same order as in save.
                if (txt_product_id.Text == "")
                {
                    ShowWarning("กรุณากรอก รหัสสินค้า ก่อน!!!");
                    txt_product_id.Focus();
                }
                else if (txt_product_name.Text == "")
                {
                    ShowWarning("กรุณากรอก ชื่อสินค้า ก่อน!!!");
                    txt_product_name.Focus();
                }
                else if (txi_product_cost.Text == "")
                {
                    ShowWarning("กรุณากรอก ราคา/หน่วย ก่อน!!!");
                    txi_product_cost.Focus();
                }
                else if (txi_product_amount.Text == "")
                {
                    ShowWarning("กรุณากรอก นน./หน่วย ก่อน!!!");
                    txi_product_amount.Focus();
                }
                else
                {
                    object[] parameters = new object[6] {
                        cnn.CreateParameter("product_id", DbType.String, txt_product_id.Text),
                        cnn.CreateParameter("product_name", DbType.String, txt_product_name.Text),
                        cnn.CreateParameter("product_cost", DbType.Double, txi_product_cost.Text),
                        cnn.CreateParameter("product_unit", DbType.String, txt_product_unit.Text),
                        cnn.CreateParameter("product_amount", DbType.Int32, txi_product_amount.Text),
                        cnn.CreateParameter("product_desc", DbType.String, txt_product_desc.Text)
                    };
                    // The update below uses the same quote-doubled code as its WHERE condition.
                    DataTable tb = new DataTable();
                    cnn.GetTable("select * from tblProduct_6 WHERE product_id = '" + txt_product_id.Text.Replace("'", "''") + "'", ref tb);
                    // Edit refuses a code that is not yet stored, just as save refuses one that
                    // is.
                    if (tb.Rows.Count == 0)
                    {
                        ShowWarning("ไม่พบข้อมูลในระบบ \r หากต้องการสร้างข้อมูลใหม่กรุณาคลิกปุ่มบันทึก");
                    }
                    else if (cnn.ExecuteParameterVerObrodex("tblProduct_6", parameters, cs_sql.SelectTypeVerObrodex.UPDATE, "product_id = '" + txt_product_id.Text.Replace("'", "''") + "'"))
                    {
                        ShowMessageSaveComplete();
                        bt_new_Click(sender, e);
                    }
                    else
                    {
                        ShowMessageErrorQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "BT EDIT");
            }
        }

        private void bt_delete_Click(object sender, EventArgs e)
        {
            try
            {
                // Delete needs only the code, with no check on the other fields, and nothing runs
                // unless the user answers Yes.
                if (txt_product_id.Text == "")
                {
                    ShowWarning("กรุณาเลือกรหัสสินค้า ที่ต้องการลบก่อน!!!");
                    txt_product_id.Focus();
                }
                else if (MessageBox.Show("ต้องการลบรายการ " + txt_product_id.Text + " ใช่หรีอไม่?", "คำเตือน !!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // On success the form is reset and the grid reloaded; on failure the panel
                    // keeps its values.
                    if (cnn.ExecuteData("DELETE FROM tblProduct_6 WHERE product_id = '" + txt_product_id.Text.Replace("'", "''") + "'"))
                    {
                        ShowMessageDeleteComplete();
                        bt_new_Click(sender, e);
                    }
                    else
                    {
                        ShowMessageErrorQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "BT DELETE");
            }
        }

        private void bt_report_Click(object sender, EventArgs e)
        {
            try
            {
                // Producing the report is left to csr; any exception it throws is shown under the
                // PRINT REPORT tag instead of escaping the handler.
                csr.report_product_ver2();
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "PRINT REPORT");
            }
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LoadData()
        {
            try
            {
                dtLoad = new DataTable();
                // The grid first shows the rows in ascending code order.
                cnn.GetTable("SELECT * FROM tblProduct_6 ORDER BY product_id ASC", ref dtLoad);
                // Keeping the view in dvLoad lets the search handler filter the very object the
                // grid is bound to.
                dvLoad = dtLoad.DefaultView;
                dataGridView1.DataSource = dvLoad;
                // This counts every loaded row, because the new view has no filter.
                tool_count.Text = "จำนวน  " + dtLoad.Rows.Count.ToString() + "  รายการ";
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "LoadData");
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A click on the header reports row -1 and is ignored.
                if (e.RowIndex >= 0)
                {
                    // Convert.ToString turns a null cell into an empty string rather than
                    // throwing, so the empty check below catches it.
                    txt_product_id.Text = Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells["product_id"].Value);
                    // A row with no code clears the fields instead of loading empty values.
                    if (txt_product_id.Text == "")
                    {
                        ClearTextinPanel(panel1);
                        return;
                    }

                    txt_product_name.Text = dataGridView1.Rows[e.RowIndex].Cells["product_name"].Value.ToString();
                    txi_product_cost.Text = dataGridView1.Rows[e.RowIndex].Cells["product_cost"].Value.ToString();
                    txt_product_unit.Text = dataGridView1.Rows[e.RowIndex].Cells["product_unit"].Value.ToString();
                    txi_product_amount.Text = dataGridView1.Rows[e.RowIndex].Cells["product_amount"].Value.ToString();
                    txt_product_desc.Text = dataGridView1.Rows[e.RowIndex].Cells["product_desc"].Value.ToString();
                    // A loaded record can only be updated, not inserted again; edit is still gated
                    // by the user's permission.
                    bt_save.Enabled = false;
                    bt_edit.Enabled = cs_projct.use_edit;
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "DataGridView1 CellClick");
            }
        }

        private void txt_search_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Each keystroke replaces the whole filter, built from the code and name columns,
                // and the grid redraws from the filtered view.
                dvLoad.RowFilter = cs_searchFilter.BuildLikeFilter("product_id", "product_name", txt_search.Text);
                // dvLoad.Count counts only the rows that pass the filter, for example 3 of 40
                // loaded rows.
                tool_count.Text = "จำนวน  " + dvLoad.Count.ToString() + "  รายการ";
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "TEXT SEARCH");
            }
        }

        private void txt_product_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the Enter key triggers the lookup; other keys reach the text box as usual.
                if (e.KeyChar == '\r')
                {
                    GetDataWhereID(txt_product_id.Text);
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "SEARCH ID KEYPRESS");
            }
        }

        private void GetDataWhereID(string ID)
        {
            try
            {
                DataTable dt = new DataTable();
                // A null ID is treated as empty, and quotes are doubled as in save and edit.
                cnn.GetTable("SELECT * FROM tblProduct_6 WHERE product_id = '" + (ID ?? "").Replace("'", "''") + "' ", ref dt);
                // Only the first matching row fills the panel.
                if (dt.Rows.Count > 0)
                {
                    txt_product_id.Text = dt.Rows[0]["product_id"].ToString();
                    txt_product_name.Text = dt.Rows[0]["product_name"].ToString();
                    txi_product_cost.Text = dt.Rows[0]["product_cost"].ToString();
                    txt_product_unit.Text = dt.Rows[0]["product_unit"].ToString();
                    txi_product_amount.Text = dt.Rows[0]["product_amount"].ToString();
                    txt_product_desc.Text = dt.Rows[0]["product_desc"].ToString();
                    bt_save.Enabled = false;
                    bt_edit.Enabled = cs_projct.use_edit;
                }
                else
                {
                    // No match: the other fields are cleared but the typed code is kept, so the
                    // user can continue straight into saving a new product, as the clear button
                    // leaves the buttons.
                    ClearTextinPanel(panel1);
                    txt_product_id.Text = ID;
                    bt_save.Enabled = cs_projct.use_save;
                    bt_edit.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "GetDataWhereID");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base form's disposal runs whether or not disposing is true.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, sets the layout and wires the handlers: grid clicks, Enter in the
        /// code box, search text changes, the six buttons and the form's Load. The tab order runs
        /// through code, name, unit, weight per unit, cost and description, and both number boxes
        /// use the INTERGER data type.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_product_6));
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            bt_report = new IxraVo.us_button_permission();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            bt_exit = new IxraVo.us_button_permission();
            bt_delete = new IxraVo.us_button_permission();
            bt_edit = new IxraVo.us_button_permission();
            bt_save = new IxraVo.us_button_permission();
            bt_new = new IxraVo.us_button_permission();
            panel1 = new System.Windows.Forms.Panel();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            txt_product_desc = new JallaRel.us_textbox();
            label6 = new System.Windows.Forms.Label();
            txi_product_cost = new JallaRel.us_textbox();
            label5 = new System.Windows.Forms.Label();
            txi_product_amount = new JallaRel.us_textbox();
            txt_product_unit = new JallaRel.us_textbox();
            txt_product_name = new JallaRel.us_textbox();
            txt_product_id = new JallaRel.us_textbox();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            tool_count = new System.Windows.Forms.ToolStripLabel();
            txt_search = new System.Windows.Forms.ToolStripTextBox();
            toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            label1 = new System.Windows.Forms.Label();
            product_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            product_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            product_cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            product_unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            product_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            product_desc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            panel1.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            bt_report.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            bt_report.BackColor = System.Drawing.SystemColors.Control;
            bt_report.Cursor = System.Windows.Forms.Cursors.Hand;
            bt_report.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            bt_report.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            bt_report.Image = (System.Drawing.Image)resources.GetObject("bt_report.Image");
            bt_report.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            bt_report.Location = new System.Drawing.Point(824, 288);
            bt_report.Name = "bt_report";
            bt_report.Size = new System.Drawing.Size(121, 61);
            bt_report.TabIndex = 10;
            bt_report.Text = "รายงาน";
            bt_report.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            bt_report.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.REPORT;
            bt_report.UseVisualStyleBackColor = true;
            bt_report.Click += new System.EventHandler(bt_report_Click);
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle.BackColor = System.Drawing.Color.White;
            dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
            dataGridView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 222);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[6] { product_id, product_name, product_cost, product_unit, product_amount, product_desc });
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.Location = new System.Drawing.Point(12, 150);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new System.Drawing.Size(803, 331);
            dataGridView1.TabIndex = 12;
            dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellClick);
            bt_exit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            bt_exit.BackColor = System.Drawing.SystemColors.Control;
            bt_exit.Cursor = System.Windows.Forms.Cursors.Hand;
            bt_exit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            bt_exit.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            bt_exit.Image = (System.Drawing.Image)resources.GetObject("bt_exit.Image");
            bt_exit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            bt_exit.Location = new System.Drawing.Point(824, 357);
            bt_exit.Name = "bt_exit";
            bt_exit.Size = new System.Drawing.Size(121, 61);
            bt_exit.TabIndex = 11;
            bt_exit.Text = "ออกจากเมนู";
            bt_exit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            bt_exit.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.EXIT;
            bt_exit.UseVisualStyleBackColor = true;
            bt_exit.Click += new System.EventHandler(bt_exit_Click);
            bt_delete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            bt_delete.BackColor = System.Drawing.SystemColors.Control;
            bt_delete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            bt_delete.Cursor = System.Windows.Forms.Cursors.Hand;
            bt_delete.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            bt_delete.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            bt_delete.Image = (System.Drawing.Image)resources.GetObject("bt_delete.Image");
            bt_delete.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            bt_delete.Location = new System.Drawing.Point(824, 219);
            bt_delete.Name = "bt_delete";
            bt_delete.Size = new System.Drawing.Size(121, 61);
            bt_delete.TabIndex = 9;
            bt_delete.Text = "ลบรายการ";
            bt_delete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            bt_delete.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.DELETE;
            bt_delete.UseVisualStyleBackColor = true;
            bt_delete.Click += new System.EventHandler(bt_delete_Click);
            bt_edit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            bt_edit.BackColor = System.Drawing.SystemColors.Control;
            bt_edit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            bt_edit.Cursor = System.Windows.Forms.Cursors.Hand;
            bt_edit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            bt_edit.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            bt_edit.Image = (System.Drawing.Image)resources.GetObject("bt_edit.Image");
            bt_edit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            bt_edit.Location = new System.Drawing.Point(824, 150);
            bt_edit.Name = "bt_edit";
            bt_edit.Size = new System.Drawing.Size(121, 61);
            bt_edit.TabIndex = 7;
            bt_edit.Text = "แก้ไขข้อมูล";
            bt_edit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            bt_edit.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.EDIT;
            bt_edit.UseVisualStyleBackColor = true;
            bt_edit.Click += new System.EventHandler(bt_edit_Click);
            bt_save.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            bt_save.BackColor = System.Drawing.SystemColors.Control;
            bt_save.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            bt_save.Cursor = System.Windows.Forms.Cursors.Hand;
            bt_save.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            bt_save.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            bt_save.Image = (System.Drawing.Image)resources.GetObject("bt_save.Image");
            bt_save.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            bt_save.Location = new System.Drawing.Point(824, 81);
            bt_save.Name = "bt_save";
            bt_save.Size = new System.Drawing.Size(121, 61);
            bt_save.TabIndex = 6;
            bt_save.Text = "บันทึกข้อมูล";
            bt_save.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            bt_save.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.SAVE;
            bt_save.UseVisualStyleBackColor = true;
            bt_save.Click += new System.EventHandler(bt_save_Click);
            bt_new.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            bt_new.BackColor = System.Drawing.SystemColors.Control;
            bt_new.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            bt_new.Cursor = System.Windows.Forms.Cursors.Hand;
            bt_new.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            bt_new.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            bt_new.Image = (System.Drawing.Image)resources.GetObject("bt_new.Image");
            bt_new.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            bt_new.Location = new System.Drawing.Point(824, 12);
            bt_new.Name = "bt_new";
            bt_new.Size = new System.Drawing.Size(121, 61);
            bt_new.TabIndex = 8;
            bt_new.Text = "เคลียร์ข้อมูล";
            bt_new.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            bt_new.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.NEW;
            bt_new.UseVisualStyleBackColor = true;
            bt_new.Click += new System.EventHandler(bt_new_Click);
            panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(label8);
            panel1.Controls.Add(label7);
            panel1.Controls.Add(txt_product_desc);
            panel1.Controls.Add(label6);
            panel1.Controls.Add(txi_product_cost);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(txi_product_amount);
            panel1.Controls.Add(txt_product_unit);
            panel1.Controls.Add(txt_product_name);
            panel1.Controls.Add(txt_product_id);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(toolStrip1);
            panel1.Controls.Add(label1);
            panel1.Location = new System.Drawing.Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(803, 130);
            panel1.TabIndex = 1;
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            label8.Location = new System.Drawing.Point(635, 68);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(32, 18);
            label8.TabIndex = 11;
            label8.Text = "บาท";
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            label7.Location = new System.Drawing.Point(635, 40);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(53, 18);
            label7.TabIndex = 10;
            label7.Text = "กิโลกรัม";
            txt_product_desc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txt_product_desc.DataType = JallaRel.us_textbox.TypeText.NORMAL;
            txt_product_desc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            txt_product_desc.KeypressType = JallaRel.us_textbox.TypeKeypress.ANY;
            txt_product_desc.Location = new System.Drawing.Point(508, 96);
            txt_product_desc.Name = "txt_product_desc";
            txt_product_desc.Size = new System.Drawing.Size(275, 22);
            txt_product_desc.TabIndex = 5;
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            label6.Location = new System.Drawing.Point(443, 96);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(61, 18);
            label6.TabIndex = 9;
            label6.Text = "หมายเหตุ";
            txi_product_cost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txi_product_cost.DataType = JallaRel.us_textbox.TypeText.INTERGER;
            txi_product_cost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            txi_product_cost.KeypressType = JallaRel.us_textbox.TypeKeypress.ANY;
            txi_product_cost.Location = new System.Drawing.Point(508, 68);
            txi_product_cost.Name = "txi_product_cost";
            txi_product_cost.Size = new System.Drawing.Size(121, 22);
            txi_product_cost.TabIndex = 4;
            txi_product_cost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            label5.Location = new System.Drawing.Point(420, 68);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(84, 18);
            label5.TabIndex = 7;
            label5.Text = "ราคาต่อหน่วย";
            txi_product_amount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txi_product_amount.DataType = JallaRel.us_textbox.TypeText.INTERGER;
            txi_product_amount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            txi_product_amount.KeypressType = JallaRel.us_textbox.TypeKeypress.ANY;
            txi_product_amount.Location = new System.Drawing.Point(508, 40);
            txi_product_amount.Name = "txi_product_amount";
            txi_product_amount.Size = new System.Drawing.Size(121, 22);
            txi_product_amount.TabIndex = 3;
            txi_product_amount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txt_product_unit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txt_product_unit.DataType = JallaRel.us_textbox.TypeText.NORMAL;
            txt_product_unit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            txt_product_unit.KeypressType = JallaRel.us_textbox.TypeKeypress.ANY;
            txt_product_unit.Location = new System.Drawing.Point(105, 96);
            txt_product_unit.Name = "txt_product_unit";
            txt_product_unit.Size = new System.Drawing.Size(142, 22);
            txt_product_unit.TabIndex = 2;
            txt_product_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txt_product_name.DataType = JallaRel.us_textbox.TypeText.NORMAL;
            txt_product_name.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            txt_product_name.KeypressType = JallaRel.us_textbox.TypeKeypress.ANY;
            txt_product_name.Location = new System.Drawing.Point(105, 68);
            txt_product_name.Name = "txt_product_name";
            txt_product_name.Size = new System.Drawing.Size(242, 22);
            txt_product_name.TabIndex = 1;
            txt_product_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txt_product_id.DataType = JallaRel.us_textbox.TypeText.NORMAL;
            txt_product_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            txt_product_id.KeypressType = JallaRel.us_textbox.TypeKeypress.ANY;
            txt_product_id.Location = new System.Drawing.Point(105, 40);
            txt_product_id.Name = "txt_product_id";
            txt_product_id.Size = new System.Drawing.Size(142, 22);
            txt_product_id.TabIndex = 0;
            txt_product_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txt_product_id_KeyPress);
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            label4.Location = new System.Drawing.Point(406, 40);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(98, 18);
            label4.TabIndex = 5;
            label4.Text = "น้ำหนักต่อหน่วย";
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            label3.Location = new System.Drawing.Point(60, 96);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(41, 18);
            label3.TabIndex = 4;
            label3.Text = "หน่วย";
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            label2.Location = new System.Drawing.Point(38, 40);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(63, 18);
            label2.TabIndex = 3;
            label2.Text = "รหัสสินค้า";
            toolStrip1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[5] { toolStripLabel1, toolStripSeparator1, tool_count, txt_search, toolStripLabel2 });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(801, 25);
            toolStrip1.TabIndex = 2;
            toolStrip1.Text = "toolStrip1";
            toolStripLabel1.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            toolStripLabel1.ForeColor = System.Drawing.Color.Yellow;
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new System.Drawing.Size(75, 22);
            toolStripLabel1.Text = "ข้อมูลสินค้า";
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            tool_count.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tool_count.ForeColor = System.Drawing.Color.Yellow;
            tool_count.Name = "tool_count";
            tool_count.Size = new System.Drawing.Size(108, 22);
            tool_count.Text = "จำนวน 0 รายการ";
            txt_search.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            txt_search.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txt_search.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txt_search.Name = "txt_search";
            txt_search.Size = new System.Drawing.Size(200, 25);
            // Mono lays a ToolStripTextBox out with no width whatever its Size, which hides the
            // search box; the hosted box's minimum width keeps it 200 wide there too.
            txt_search.TextBox.MinimumSize = new System.Drawing.Size(200, 0);
            txt_search.TextChanged += new System.EventHandler(txt_search_TextChanged);
            toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripLabel2.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            toolStripLabel2.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            toolStripLabel2.Name = "toolStripLabel2";
            toolStripLabel2.Size = new System.Drawing.Size(113, 22);
            toolStripLabel2.Text = "ค้นหาตามรหัส/ชื่อ";
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            label1.Location = new System.Drawing.Point(46, 68);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(55, 18);
            label1.TabIndex = 1;
            label1.Text = "ชื่อสินค้า";
            product_id.DataPropertyName = "product_id";
            product_id.HeaderText = "รหัสสินค้า";
            product_id.Name = "product_id";
            product_id.ReadOnly = true;
            product_name.DataPropertyName = "product_name";
            product_name.HeaderText = "ชื่อสินค้า";
            product_name.Name = "product_name";
            product_name.ReadOnly = true;
            product_name.Width = 250;
            product_cost.DataPropertyName = "product_cost";
            product_cost.HeaderText = "ราคา/หน่วย";
            product_cost.Name = "product_cost";
            product_cost.ReadOnly = true;
            product_unit.DataPropertyName = "product_unit";
            product_unit.HeaderText = "หน่วย";
            product_unit.Name = "product_unit";
            product_unit.ReadOnly = true;
            product_amount.DataPropertyName = "product_amount";
            product_amount.HeaderText = "นน./หน่วย";
            product_amount.Name = "product_amount";
            product_amount.ReadOnly = true;
            product_desc.DataPropertyName = "product_desc";
            product_desc.HeaderText = "หมายเหตุ";
            product_desc.Name = "product_desc";
            product_desc.ReadOnly = true;
            product_desc.Width = 150;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(954, 493);
            base.Controls.Add(bt_report);
            base.Controls.Add(dataGridView1);
            base.Controls.Add(bt_exit);
            base.Controls.Add(bt_delete);
            base.Controls.Add(bt_edit);
            base.Controls.Add(bt_save);
            base.Controls.Add(bt_new);
            base.Controls.Add(panel1);
            base.Name = "frm_product_6";
            base.Text = "ข้อมูลสินค้า";
            base.Load += new System.EventHandler(frm_product_6_Load);
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
