/*
 * Lists completed weighings from tblWeight_4 in a grid, and from that list prints reports, exports
 * to Excel or deletes the listed rows. Load fills the pick lists. Loaddata then queries by weight
 * type (buy, sale or other radio), by a datetime_in range, and by at most one of car register,
 * customer, product or place, whichever filter panel is visible. Loaddata stores its result in
 * dtload and dvLoad and builds sqlForDelete from the same filter. The report, delete and Excel
 * handlers read that stored state, so they act on the last search rather than on the controls'
 * current values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    /// <summary>
    /// A form for one weighing table, built on frm_temp, which supplies cnn, csr, setbuttonForm and
    /// the ShowError/ShowWarning/ShowMessage helpers used below.
    /// </summary>
    public class frm_weight_4_report_all : frm_temp
    {
        /// <summary>
        /// Rows of the last search; null until Loaddata runs, and passed as is to the Excel export.
        /// </summary>
        private DataTable dtload;
        /// <summary>
        /// Default view of dtload, reset by every search; each report gets a ToTable copy of it, so
        /// before the first search bt_report_Click ends in its catch block.
        /// </summary>
        private DataView dvLoad;
        private IContainer components;
        private Button txt_find_place;
        private Button bt_find_customer;
        private Label label4;
        private Label label2;
        private Panel panel3;
        private DateTimePicker dtp_time_stop;
        private ComboBox cbo_customer_name;
        private DateTimePicker dtp_time_start;
        private Panel panel2;
        private Panel panel_type;
        private RadioButton rdo_sale;
        private RadioButton rdo_buy;
        private RadioButton rdo_other;
        private Button bt_search;
        private Label label33;
        private Label label32;
        private DateTimePicker dtp_stop;
        private DateTimePicker dtp_start;
        private Panel panel_customer;
        private ComboBox cbo_place_name;
        private Panel panel_carregister;
        private ComboBox cbo_car_register;
        private Button bt_find_car;
        private Label label1;
        private Panel panel_place;
        private Button txt_find_product;
        private Label label3;
        private ComboBox cbo_product_name;
        private IxraVo.us_button_permission bt_exit;
        private Panel panel_product;
        private IxraVo.us_button_permission bt_delete;
        private IxraVo.us_button_permission bt_report;
        private ToolStripLabel tool_count;
        private ToolStripLabel toolStripLabel3;
        private ToolStrip toolStrip3;
        private Label label5;
        private Panel panel4;
        private ToolStripButton tool_car_register;
        private ToolStripButton tool_customer;
        private ToolStrip toolStrip1;
        private ToolStripButton tool_product;
        private ToolStripButton tool_place;
        private ToolStripButton tool_datetime;
        private Panel panel1;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn weight_no;
        private DataGridViewTextBoxColumn sequence;
        private DataGridViewTextBoxColumn car_register;
        private DataGridViewTextBoxColumn customer_id;
        private DataGridViewTextBoxColumn customer_name;
        private DataGridViewTextBoxColumn datetime_in;
        private DataGridViewTextBoxColumn weight_in;
        private DataGridViewTextBoxColumn datetime_out;
        private DataGridViewTextBoxColumn weight_out;
        private DataGridViewTextBoxColumn weight_net;
        private DataGridViewTextBoxColumn weight_tare;
        private DataGridViewTextBoxColumn weight_tare_total;
        private DataGridViewTextBoxColumn weight_total;
        private DataGridViewTextBoxColumn price_prodcut;
        private DataGridViewTextBoxColumn price_remove;
        private DataGridViewTextBoxColumn price;
        private DataGridViewTextBoxColumn weight_type;
        private DataGridViewTextBoxColumn user_in;
        private DataGridViewTextBoxColumn user_out;
        private DataGridViewTextBoxColumn product_id;
        private DataGridViewTextBoxColumn product_name;
        private DataGridViewTextBoxColumn product_unit;
        private DataGridViewTextBoxColumn product_amount;
        private DataGridViewTextBoxColumn product_cost;
        private DataGridViewTextBoxColumn product_humidity_per;
        private DataGridViewTextBoxColumn product_humidity_kg;
        private DataGridViewTextBoxColumn product_adulteration_per;
        private DataGridViewTextBoxColumn product_adulteration_kg;
        private DataGridViewTextBoxColumn place_id;
        private DataGridViewTextBoxColumn place_name;
        private DataGridViewTextBoxColumn weight_desc;
        private DataGridViewTextBoxColumn DateOA_In;
        private DataGridViewTextBoxColumn DAteOA_Out;
        private DataGridViewTextBoxColumn Timetext_in;
        private DataGridViewTextBoxColumn Timetext_out;
        private DataGridViewTextBoxColumn chk_humidity;
        private DataGridViewTextBoxColumn chk_adulteration;
        private CheckBox chk_report_5;
        private CheckBox chk_report_4;
        private CheckBox chk_report_3;
        private CheckBox chk_report_2;
        private CheckBox chk_report_1;
        private IxraVo.us_button_permission us_button_exportExcel;
        /// <summary>
        /// Delete statement for the rows of the last search. It is written in the same Loaddata
        /// call that binds the grid, so whenever the grid has rows this string matches them.
        /// </summary>
        private string sqlForDelete = "";

        public frm_weight_4_report_all()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form loads; any failure is shown by ShowError and the form stays open
        /// with whatever lists were filled before the error.
        /// </summary>
        private void frm_weight_4_report_all_Load(object sender, EventArgs e)
        {
            try
            {
                setbuttonForm(
                    cs_projct.use_delete,
                    cs_projct.use_save,
                    cs_projct.use_edit,
                    cs_projct.use_slip,
                    cs_projct.use_report,
                    cs_projct.use_weight,
                    true,
                    true,
                    true);
                // The radio default is applied before the car list is bound, so the first car
                // register list matches the selected weight type.
                cs_weightTypeSettings.ApplyProjectDefault(
                    rdo_buy,
                    rdo_sale,
                    rdo_other);
                BindCarRegisterCombo();
                // Customer, place and product lists take every distinct value in the table, with
                // no weight type or weight_out filter, unlike the car register list.
                cnn.AddDataToCombobox(cbo_customer_name, "SELECT Distinct(customer_name) FROM tblWeight_4", "customer_name", "customer_name");
                cnn.AddDataToCombobox(cbo_place_name, "SELECT Distinct(place_name) FROM tblWeight_4", "place_name", "place_name");
                cnn.AddDataToCombobox(cbo_product_name, "SELECT Distinct(product_name) FROM tblWeight_4", "product_name", "product_name");
            }
            catch (Exception x)
            {
                ShowError(x.Message, "FRM LOAD");
            }
        }

        /// <summary>
        /// Rebuilds the car register list from plates that have a weight_out other than 0 under the
        /// currently selected weight type, so it follows the radio buttons.
        /// </summary>
        private void BindCarRegisterCombo()
        {
            string weightTypeFilter = cs_weightTypeSettings.GetWhereType(rdo_buy, rdo_sale, rdo_other);
            cnn.AddDataToCombobox(
                cbo_car_register,
                "SELECT Distinct(car_register) FROM tblWeight_4 WHERE (weight_out <> 0) AND weight_type = '" + weightTypeFilter + "' ",
                "car_register",
                "car_register");
        }

        /// <summary>
        /// Runs the search and refreshes all state that the report, delete and export handlers
        /// depend on; errors go to ShowError and leave the previous results in place.
        /// </summary>
        private void Loaddata()
        {
            try
            {
                // Each bound joins a date picker's date with a time picker's time as "<date>
                // <time>", and the query compares datetime_in against both bounds inclusively with
                // >= and <=.
                string start = cs_dateHelper.ToSqlDate(this.dtp_start.Value);
                string stop = cs_dateHelper.ToSqlDate(this.dtp_stop.Value);
                string startTime = cs_dateHelper.ToSqlTime(this.dtp_time_start.Value);
                string stopTime = cs_dateHelper.ToSqlTime(this.dtp_time_stop.Value);
                string subSQL = "";
                string whereType = cs_weightTypeSettings.GetWhereType(rdo_buy, rdo_sale, rdo_other);

                // Only the first visible panel adds a condition. The toolbar handlers keep at most
                // one panel visible, so the order of these checks only matters if that changes.
                // With every panel hidden (date mode), subSQL stays empty and only type and date
                // range filter.
                if (panel_carregister.Visible)
                {
                    // Single quotes are doubled so the text stays one SQL literal, e.g. A'B
                    // becomes 'A''B'.
                    subSQL = " AND (car_register = '" + cbo_car_register.Text.Replace("'", "''") + "')";
                }
                else if (panel_customer.Visible)
                {
                    subSQL = " AND (customer_name = '" + cbo_customer_name.Text.Replace("'", "''") + "')";
                }
                else if (panel_product.Visible)
                {
                    subSQL = " AND (product_name = '" + cbo_product_name.Text.Replace("'", "''") + "')";
                }
                else if (panel_place.Visible)
                {
                    subSQL = " AND (place_name = '" + cbo_place_name.Text.Replace("'", "''") + "')";
                }
                // weight_out <> 0 limits the list to weighings that have an outgoing weight;
                // GetTable fills dtload through the ref argument.
                cnn.GetTable("select * from tblWeight_4 WHERE (weight_out <> 0) AND (weight_type = '" + whereType + "') AND (datetime_in >= '" + start + " " + startTime + "' and datetime_in <= '" + stop + " " + stopTime + "') " + subSQL, ref this.dtload);
                // Display formatting is applied to the filled table before the delete list and the
                // grid read it.
                cs_dateHelper.ApplyDisplayFormatToTable(this.dtload);

                // The delete statement is built from the same filter pieces as the select above
                // and is limited to the weight numbers that query returned, so it removes exactly
                // the rows listed at the time of the last search, not those another station
                // completes later.
                sqlForDelete = "DELETE from tblWeight_4 WHERE (weight_out <> 0) AND (weight_type = '" + whereType + "') AND (datetime_in >= '" + start + " " + startTime + "' and datetime_in <= '" + stop + " " + stopTime + "') " + subSQL
                    + " AND weight_no IN (" + string.Join(",", this.dtload.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["weight_no"]))) + ")";

                // The view is taken from the new table, so reports always follow the latest
                // search.
                this.dvLoad = this.dtload.DefaultView;
                // The grid is bound to the table itself; its designer columns match table columns
                // through DataPropertyName.
                this.dataGridView1.DataSource = this.dtload;
                // The row count label is refreshed together with the grid, so it always shows the
                // size of the last result.
                this.tool_count.Text = "จำนวน  " + this.dtload.Rows.Count.ToString() + "  รายการ";
            }
            catch (Exception x)
            {
                this.ShowError(x.Message, "loaddata");
            }
        }

        private void bt_search_Click(object sender, EventArgs e)
        {
            this.Loaddata();
        }

        /// <summary>
        /// Each ticked box prints its own report, so several can come out of one click; for
        /// example, ticking boxes 2 and 4 gives the customer report and then the place report. The
        /// range text uses only the two date pickers, not the time pickers.
        /// </summary>
        private void bt_report_Click(object sender, EventArgs e)
        {
            try
            {
                // The type is read from the radios at click time, so changing a radio after
                // searching labels the report with the new type while the rows still come from the
                // old search.
                string whereType = cs_weightTypeSettings.GetWhereType(rdo_buy, rdo_sale, rdo_other);
                if (this.chk_report_1.Checked)
                {
                    this.csr.report_weight_out_ver1(this.dvLoad.ToTable(), whereType, cs_dateHelper.FormatReportDateRange(dtp_start.Value, dtp_stop.Value));
                }
                if (this.chk_report_2.Checked)
                {
                    this.csr.report_weight_out_bycustomer_ver1(
                        this.dvLoad.ToTable(),
                        whereType,
                        cs_dateHelper.FormatReportDateRange(dtp_start.Value, dtp_stop.Value));
                }
                if (this.chk_report_3.Checked)
                {
                    this.csr.report_weight_out_byproduct_ver1(this.dvLoad.ToTable(), whereType, cs_dateHelper.FormatReportDateRange(dtp_start.Value, dtp_stop.Value));
                }
                if (this.chk_report_4.Checked)
                {
                    this.csr.report_weight_out_byplace_ver1(this.dvLoad.ToTable(), whereType, cs_dateHelper.FormatReportDateRange(dtp_start.Value, dtp_stop.Value));
                }
                if (this.chk_report_5.Checked)
                {
                    this.csr.report_weight_out_bydate_customer_ver1(this.dvLoad.ToTable(), whereType, cs_dateHelper.FormatReportDateRange(dtp_start.Value, dtp_stop.Value));
                }
                // With no box ticked the sequence report of box 1 is printed, so the button always
                // produces at least one report.
                if ((!this.chk_report_1.Checked && !this.chk_report_2.Checked) && (!this.chk_report_3.Checked && !this.chk_report_4.Checked) && !this.chk_report_5.Checked)
                {
                    this.csr.report_weight_out_ver1(this.dvLoad.ToTable(), whereType, cs_dateHelper.FormatReportDateRange(dtp_start.Value, dtp_stop.Value));
                }
            }
            catch (Exception x)
            {
                this.ShowError(x.Message, "BT REPORT");
            }
        }

        /// <summary>
        /// Deletes everything the last search listed, after a yes/no confirmation. Filters changed
        /// after that search have no effect, because sqlForDelete was built when the search ran.
        /// </summary>
        private void bt_delete_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid only has rows after a successful Loaddata, which also set sqlForDelete,
                // so this check keeps the empty initial statement from running.
                if (this.dataGridView1.Rows.Count <= 0)
                {
                    this.ShowWarning("ไม่พบรายการที่จะลบ!!!");
                }
                else if (MessageBox.Show("ต้องการลบรายการชั่ง ที่แสดงในตารางขณะนี้ ใช่หรีอไม่?", "คำเตือน !!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // ExecuteData reports success as a bool; on false an error message is shown
                    // and the grid keeps the old rows.
                    if (cnn.ExecuteData(this.sqlForDelete))
                    {
                        this.ShowMessageDeleteComplete();
                        // Searching again shows what remains and rebuilds sqlForDelete, so a
                        // second delete cannot target rows that were already removed.
                        this.Loaddata();
                    }
                    else
                    {
                        this.ShowMessageErrorQuery();
                    }
                }
            }
            catch (Exception x)
            {
                this.ShowError(x.Message, "BT DELETE");
            }
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the lookup dialog on distinct plates with an outgoing weight for the current
        /// weight type, the same set the combo holds. On OK the first selected row is copied into
        /// the combo text, which Loaddata then reads.
        /// </summary>
        private void bt_find_car_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                frm_search search = new frm_search();
                string whereTypeCar = cs_weightTypeSettings.GetWhereType(rdo_buy, rdo_sale, rdo_other);
                // The type filter is read when the button is clicked, so the dialog follows the
                // radios even if the combo has not been rebound.
                cnn.GetTable("select Distinct(car_register) from tblWeight_4 WHERE (weight_out <> 0) AND weight_type = '" + whereTypeCar + "'", ref dt);
                search.AddColumn("car_register", "ทะเบียนรถ", 330);
                search.Text = "ค้นหาทะเบียนรถ";
                search.DataSource = dt;
                search.datasort = "car_register ASC";
                search.DataMember = "car_register";
                search.Search1 = "car_register";
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection rows = search.RowSelect;
                    this.cbo_car_register.Text = rows[0].Cells["car_register"].Value.ToString();
                }
            }
            catch (Exception x)
            {
                this.ShowError(x.Message, "bt_find_customer_Click");
            }
        }

        /// <summary>
        /// Customer lookup over every distinct name in the table; the chosen name goes into the
        /// combo text that Loaddata uses when the customer panel is visible.
        /// </summary>
        private void bt_find_customer_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                frm_search search = new frm_search();
                cnn.GetTable("select Distinct(customer_name) from tblWeight_4", ref dt);
                search.AddColumn("customer_name", "ชื่อลูกค้า/ผู้ขาย", 330);
                search.Text = "ค้นหารายการลูกค้า/ผู้ขาย";
                search.DataSource = dt;
                search.datasort = "customer_name ASC";
                search.DataMember = "customer_name";
                search.Search1 = "customer_name";
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection rows = search.RowSelect;
                    this.cbo_customer_name.Text = rows[0].Cells["customer_name"].Value.ToString();
                }
            }
            catch (Exception x)
            {
                this.ShowError(x.Message, "bt_find_customer_Click");
            }
        }

        /// <summary>
        /// Product lookup over all distinct product names; the chosen value becomes the combo text
        /// used when the product panel is visible.
        /// </summary>
        private void txt_find_product_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                frm_search search = new frm_search();
                cnn.GetTable("select Distinct(product_name) from tblWeight_4", ref dt);
                search.AddColumn("product_name", "ชื่อสินค้า", 330);
                search.Text = "ค้นหารายการสินค้า";
                search.DataSource = dt;
                search.datasort = "product_name ASC";
                search.DataMember = "product_name";
                search.Search1 = "product_name";
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection rows = search.RowSelect;
                    this.cbo_product_name.Text = rows[0].Cells["product_name"].Value.ToString();
                }
            }
            catch (Exception x)
            {
                this.ShowError(x.Message, "txt_find_product_Click");
            }
        }

        /// <summary>
        /// Place lookup over all distinct place names; the chosen value becomes the combo text used
        /// when the place panel is visible.
        /// </summary>
        private void txt_find_place_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                frm_search search = new frm_search();
                cnn.GetTable("select Distinct(place_name) from tblWeight_4", ref dt);
                search.AddColumn("place_name", "ชื่อสถานที่ส่ง", 330);
                search.Text = "ค้นหารายการสถานที่ส่ง";
                search.DataSource = dt;
                search.datasort = "place_name ASC";
                search.DataMember = "place_name";
                search.Search1 = "place_name";
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection rows = search.RowSelect;
                    this.cbo_place_name.Text = rows[0].Cells["place_name"].Value.ToString();
                }
            }
            catch (Exception x)
            {
                this.ShowError(x.Message, "txt_find_place_Click");
            }
        }

        /// <summary>
        /// Wired to rdo_buy and rdo_other. CheckedChanged fires on both checking and unchecking, so
        /// any switch among the three grouped radios reaches this handler at least once (twice when
        /// moving between buy and other). The car list is rebound for the new type each time.
        /// </summary>
        private void rdo_buy_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                BindCarRegisterCombo();
            }
            catch (Exception x)
            {
                this.ShowError(x.Message, "rdo_buy_CheckedChanged");
            }
        }

        /// <summary>
        /// Shows only the car register panel and highlights its button; this is also the designer's
        /// starting state, so car register is the default filter.
        /// </summary>
        private void tool_car_register_Click(object sender, EventArgs e)
        {
            try
            {
                this.tool_car_register.BackColor = System.Drawing.Color.PowderBlue;
                this.tool_customer.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_product.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_place.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_datetime.BackColor = System.Drawing.SystemColors.ControlLight;
                this.panel_carregister.Visible = true;
                this.panel_customer.Visible = false;
                this.panel_place.Visible = false;
                this.panel_product.Visible = false;
            }
            catch (Exception x)
            {
                this.ShowError(x.Message, "tool_car_register_Click");
            }
        }

        /// <summary>
        /// Shows only the customer panel, so Loaddata filters by the customer combo text.
        /// </summary>
        private void tool_customer_Click(object sender, EventArgs e)
        {
            try
            {
                this.tool_car_register.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_customer.BackColor = System.Drawing.Color.PowderBlue;
                this.tool_product.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_place.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_datetime.BackColor = System.Drawing.SystemColors.ControlLight;
                this.panel_carregister.Visible = false;
                this.panel_customer.Visible = true;
                this.panel_place.Visible = false;
                this.panel_product.Visible = false;
            }
            catch (Exception x)
            {
                this.ShowError(x.Message, "tool_customer_Click");
            }
        }

        /// <summary>
        /// Shows only the product panel, so Loaddata filters by the product combo text.
        /// </summary>
        private void tool_product_Click(object sender, EventArgs e)
        {
            try
            {
                this.tool_car_register.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_customer.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_product.BackColor = System.Drawing.Color.PowderBlue;
                this.tool_place.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_datetime.BackColor = System.Drawing.SystemColors.ControlLight;
                this.panel_carregister.Visible = false;
                this.panel_customer.Visible = false;
                this.panel_product.Visible = true;
                this.panel_place.Visible = false;
            }
            catch (Exception x)
            {
                this.ShowError(x.Message, "tool_product_Click");
            }
        }

        /// <summary>
        /// Shows only the place panel, so Loaddata filters by the place combo text.
        /// </summary>
        private void tool_place_Click(object sender, EventArgs e)
        {
            try
            {
                this.tool_car_register.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_customer.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_product.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_place.BackColor = System.Drawing.Color.PowderBlue;
                this.tool_datetime.BackColor = System.Drawing.SystemColors.ControlLight;
                this.panel_carregister.Visible = false;
                this.panel_customer.Visible = false;
                this.panel_product.Visible = false;
                this.panel_place.Visible = true;
            }
            catch (Exception x)
            {
                this.ShowError(x.Message, "tool_place_Click");
            }
        }

        /// <summary>
        /// Hides all four filter panels, so Loaddata falls through every branch and filters by
        /// weight type and date range only.
        /// </summary>
        private void tool_datetime_Click(object sender, EventArgs e)
        {
            try
            {
                this.tool_car_register.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_customer.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_product.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_place.BackColor = System.Drawing.SystemColors.ControlLight;
                this.tool_datetime.BackColor = System.Drawing.Color.PowderBlue;
                this.panel_carregister.Visible = false;
                this.panel_customer.Visible = false;
                this.panel_place.Visible = false;
                this.panel_product.Visible = false;
            }
            catch (Exception x)
            {
                this.ShowError(x.Message, "tool_place_Click");
            }
        }

        /// <summary>
        /// Exports dtload directly, meaning the rows of the last search as formatted in Loaddata,
        /// not the report view copy.
        /// </summary>
        private void us_button_exportExcel_Click(object sender, EventArgs e)
        {
            cs_weightOutExcelExport.ExportDetail(dtload, cs_weightOutExcelExport.WeightTableKind.Weight4);
        }

        /// <summary>
        /// Releases designer components when present, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the layout. The four filter panels share one position inside panel4, so
        /// their Visible flags alone decide which one shows. Only panel_carregister starts visible.
        /// Grid columns bind to table columns by DataPropertyName, and several of them are hidden.
        /// Event handlers are attached here; rdo_sale has none.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_weight_4_report_all));
            DataGridViewCellStyle alternatingRowStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle weightInStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle weightOutStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle weightNetStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle weightTareStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle weightTareTotalStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle weightTotalStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle priceProductStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle priceRemoveStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle priceStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle productAmountStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle productCostStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle humidityPerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle humidityKgStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle adulterationPerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle adulterationKgStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle chkHumidityStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle chkAdulterationStyle = new DataGridViewCellStyle();
            this.txt_find_place = new Button();
            this.bt_find_customer = new Button();
            this.label4 = new Label();
            this.label2 = new Label();
            this.panel3 = new Panel();
            this.dtp_time_stop = new DateTimePicker();
            this.cbo_customer_name = new ComboBox();
            this.dtp_time_start = new DateTimePicker();
            this.panel2 = new Panel();
            this.panel_type = new Panel();
            this.rdo_other = new RadioButton();
            this.rdo_sale = new RadioButton();
            this.rdo_buy = new RadioButton();
            this.bt_search = new Button();
            this.label33 = new Label();
            this.label32 = new Label();
            this.dtp_stop = new DateTimePicker();
            this.dtp_start = new DateTimePicker();
            this.panel_customer = new Panel();
            this.cbo_place_name = new ComboBox();
            this.panel_carregister = new Panel();
            this.cbo_car_register = new ComboBox();
            this.bt_find_car = new Button();
            this.label1 = new Label();
            this.panel_place = new Panel();
            this.txt_find_product = new Button();
            this.label3 = new Label();
            this.cbo_product_name = new ComboBox();
            this.bt_exit = new IxraVo.us_button_permission();
            this.panel_product = new Panel();
            this.bt_delete = new IxraVo.us_button_permission();
            this.bt_report = new IxraVo.us_button_permission();
            this.tool_count = new ToolStripLabel();
            this.toolStripLabel3 = new ToolStripLabel();
            this.toolStrip3 = new ToolStrip();
            this.label5 = new Label();
            this.panel4 = new Panel();
            this.tool_car_register = new ToolStripButton();
            this.tool_customer = new ToolStripButton();
            this.toolStrip1 = new ToolStrip();
            this.tool_product = new ToolStripButton();
            this.tool_place = new ToolStripButton();
            this.tool_datetime = new ToolStripButton();
            this.panel1 = new Panel();
            this.dataGridView1 = new DataGridView();
            this.weight_no = new DataGridViewTextBoxColumn();
            this.sequence = new DataGridViewTextBoxColumn();
            this.car_register = new DataGridViewTextBoxColumn();
            this.customer_id = new DataGridViewTextBoxColumn();
            this.customer_name = new DataGridViewTextBoxColumn();
            this.datetime_in = new DataGridViewTextBoxColumn();
            this.weight_in = new DataGridViewTextBoxColumn();
            this.datetime_out = new DataGridViewTextBoxColumn();
            this.weight_out = new DataGridViewTextBoxColumn();
            this.weight_net = new DataGridViewTextBoxColumn();
            this.weight_tare = new DataGridViewTextBoxColumn();
            this.weight_tare_total = new DataGridViewTextBoxColumn();
            this.weight_total = new DataGridViewTextBoxColumn();
            this.price_prodcut = new DataGridViewTextBoxColumn();
            this.price_remove = new DataGridViewTextBoxColumn();
            this.price = new DataGridViewTextBoxColumn();
            this.weight_type = new DataGridViewTextBoxColumn();
            this.user_in = new DataGridViewTextBoxColumn();
            this.user_out = new DataGridViewTextBoxColumn();
            this.product_id = new DataGridViewTextBoxColumn();
            this.product_name = new DataGridViewTextBoxColumn();
            this.product_unit = new DataGridViewTextBoxColumn();
            this.product_amount = new DataGridViewTextBoxColumn();
            this.product_cost = new DataGridViewTextBoxColumn();
            this.product_humidity_per = new DataGridViewTextBoxColumn();
            this.product_humidity_kg = new DataGridViewTextBoxColumn();
            this.product_adulteration_per = new DataGridViewTextBoxColumn();
            this.product_adulteration_kg = new DataGridViewTextBoxColumn();
            this.place_id = new DataGridViewTextBoxColumn();
            this.place_name = new DataGridViewTextBoxColumn();
            this.weight_desc = new DataGridViewTextBoxColumn();
            this.DateOA_In = new DataGridViewTextBoxColumn();
            this.DAteOA_Out = new DataGridViewTextBoxColumn();
            this.Timetext_in = new DataGridViewTextBoxColumn();
            this.Timetext_out = new DataGridViewTextBoxColumn();
            this.chk_humidity = new DataGridViewTextBoxColumn();
            this.chk_adulteration = new DataGridViewTextBoxColumn();
            this.chk_report_5 = new CheckBox();
            this.chk_report_4 = new CheckBox();
            this.chk_report_3 = new CheckBox();
            this.chk_report_2 = new CheckBox();
            this.chk_report_1 = new CheckBox();
            this.us_button_exportExcel = new IxraVo.us_button_permission();
            this.panel2.SuspendLayout();
            this.panel_type.SuspendLayout();
            this.panel_customer.SuspendLayout();
            this.panel_carregister.SuspendLayout();
            this.panel_place.SuspendLayout();
            this.panel_product.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.SuspendLayout();
            // txt_find_place
            this.txt_find_place.Image = (System.Drawing.Image)resources.GetObject("txt_find_place.Image");
            this.txt_find_place.Location = new System.Drawing.Point(286, 19);
            this.txt_find_place.Name = "txt_find_place";
            this.txt_find_place.Size = new System.Drawing.Size(31, 23);
            this.txt_find_place.TabIndex = 34;
            this.txt_find_place.TabStop = false;
            this.txt_find_place.UseVisualStyleBackColor = true;
            this.txt_find_place.Click += new EventHandler(this.txt_find_place_Click);
            // bt_find_customer
            this.bt_find_customer.Image = (System.Drawing.Image)resources.GetObject("bt_find_customer.Image");
            this.bt_find_customer.Location = new System.Drawing.Point(286, 19);
            this.bt_find_customer.Name = "bt_find_customer";
            this.bt_find_customer.Size = new System.Drawing.Size(31, 23);
            this.bt_find_customer.TabIndex = 34;
            this.bt_find_customer.TabStop = false;
            this.bt_find_customer.UseVisualStyleBackColor = true;
            this.bt_find_customer.Click += new EventHandler(this.bt_find_customer_Click);
            // label4
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.label4.Location = new System.Drawing.Point(11, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 20);
            this.label4.TabIndex = 33;
            this.label4.Text = "ชื่อสถานที่ส่ง";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // label2
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.label2.Location = new System.Drawing.Point(11, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 20);
            this.label2.TabIndex = 33;
            this.label2.Text = "ชื่อลูกค้า";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // panel3
            this.panel3.BackgroundImage = (System.Drawing.Image)resources.GetObject("panel3.BackgroundImage");
            this.panel3.BackgroundImageLayout = ImageLayout.Center;
            this.panel3.Location = new System.Drawing.Point(12, 311);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(199, 18);
            this.panel3.TabIndex = 68;
            // dtp_time_stop
            this.dtp_time_stop.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.dtp_time_stop.Format = DateTimePickerFormat.Time;
            this.dtp_time_stop.Location = new System.Drawing.Point(363, 32);
            this.dtp_time_stop.Name = "dtp_time_stop";
            this.dtp_time_stop.ShowUpDown = true;
            this.dtp_time_stop.Size = new System.Drawing.Size(70, 20);
            this.dtp_time_stop.TabIndex = 40;
            this.dtp_time_stop.Value = new DateTime(2015, 10, 24, 23, 59, 59, 0);
            // cbo_customer_name
            this.cbo_customer_name.FormattingEnabled = true;
            this.cbo_customer_name.Location = new System.Drawing.Point(100, 20);
            this.cbo_customer_name.Name = "cbo_customer_name";
            this.cbo_customer_name.Size = new System.Drawing.Size(180, 21);
            this.cbo_customer_name.TabIndex = 13;
            // dtp_time_start
            this.dtp_time_start.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.dtp_time_start.Format = DateTimePickerFormat.Time;
            this.dtp_time_start.Location = new System.Drawing.Point(363, 5);
            this.dtp_time_start.Name = "dtp_time_start";
            this.dtp_time_start.ShowUpDown = true;
            this.dtp_time_start.Size = new System.Drawing.Size(70, 20);
            this.dtp_time_start.TabIndex = 39;
            this.dtp_time_start.Value = new DateTime(2015, 10, 24, 0, 0, 1, 0);
            // panel2
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.dtp_time_stop);
            this.panel2.Controls.Add(this.dtp_time_start);
            this.panel2.Controls.Add(this.panel_type);
            this.panel2.Controls.Add(this.bt_search);
            this.panel2.Controls.Add(this.label33);
            this.panel2.Controls.Add(this.label32);
            this.panel2.Controls.Add(this.dtp_stop);
            this.panel2.Controls.Add(this.dtp_start);
            this.panel2.Location = new System.Drawing.Point(362, 35);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(580, 61);
            this.panel2.TabIndex = 35;
            // panel_type
            this.panel_type.BackColor = System.Drawing.SystemColors.Control;
            this.panel_type.BorderStyle = BorderStyle.FixedSingle;
            this.panel_type.Controls.Add(this.rdo_other);
            this.panel_type.Controls.Add(this.rdo_sale);
            this.panel_type.Controls.Add(this.rdo_buy);
            this.panel_type.Location = new System.Drawing.Point(3, 3);
            this.panel_type.Name = "panel_type";
            this.panel_type.Size = new System.Drawing.Size(142, 53);
            this.panel_type.TabIndex = 38;
            // rdo_other
            this.rdo_other.AutoSize = true;
            this.rdo_other.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 222);
            this.rdo_other.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.rdo_other.Location = new System.Drawing.Point(23, 26);
            this.rdo_other.Name = "rdo_other";
            this.rdo_other.Size = new System.Drawing.Size(62, 22);
            this.rdo_other.TabIndex = 11;
            this.rdo_other.Text = "ทั่วไป";
            this.rdo_other.UseVisualStyleBackColor = true;
            this.rdo_other.CheckedChanged += new EventHandler(this.rdo_buy_CheckedChanged);
            // rdo_sale
            this.rdo_sale.AutoSize = true;
            this.rdo_sale.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 222);
            this.rdo_sale.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.rdo_sale.Location = new System.Drawing.Point(74, 4);
            this.rdo_sale.Name = "rdo_sale";
            this.rdo_sale.Size = new System.Drawing.Size(51, 22);
            this.rdo_sale.TabIndex = 9;
            this.rdo_sale.Text = "ขาย";
            this.rdo_sale.UseVisualStyleBackColor = true;
            // rdo_buy
            this.rdo_buy.AutoSize = true;
            this.rdo_buy.Checked = true;
            this.rdo_buy.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 222);
            this.rdo_buy.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.rdo_buy.Location = new System.Drawing.Point(23, 4);
            this.rdo_buy.Name = "rdo_buy";
            this.rdo_buy.Size = new System.Drawing.Size(45, 22);
            this.rdo_buy.TabIndex = 8;
            this.rdo_buy.TabStop = true;
            this.rdo_buy.Text = "ซื้อ";
            this.rdo_buy.UseVisualStyleBackColor = true;
            this.rdo_buy.CheckedChanged += new EventHandler(this.rdo_buy_CheckedChanged);
            // bt_search
            this.bt_search.FlatStyle = FlatStyle.Popup;
            this.bt_search.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.bt_search.Image = (System.Drawing.Image)resources.GetObject("bt_search.Image");
            this.bt_search.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.bt_search.Location = new System.Drawing.Point(449, 6);
            this.bt_search.Name = "bt_search";
            this.bt_search.Size = new System.Drawing.Size(126, 48);
            this.bt_search.TabIndex = 34;
            this.bt_search.Text = "SEARCH";
            this.bt_search.UseVisualStyleBackColor = true;
            this.bt_search.Click += new EventHandler(this.bt_search_Click);
            // label33
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.label33.Location = new System.Drawing.Point(149, 32);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(83, 20);
            this.label33.TabIndex = 32;
            this.label33.Text = "วันที่สิ้นสุด";
            // label32
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.label32.Location = new System.Drawing.Point(149, 5);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(83, 20);
            this.label32.TabIndex = 31;
            this.label32.Text = "วันที่เริ่มต้น";
            // dtp_stop
            this.dtp_stop.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.dtp_stop.Location = new System.Drawing.Point(234, 32);
            this.dtp_stop.Name = "dtp_stop";
            this.dtp_stop.Size = new System.Drawing.Size(123, 20);
            this.dtp_stop.TabIndex = 30;
            // dtp_start
            this.dtp_start.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.dtp_start.Location = new System.Drawing.Point(234, 5);
            this.dtp_start.Name = "dtp_start";
            this.dtp_start.Size = new System.Drawing.Size(123, 20);
            this.dtp_start.TabIndex = 29;
            // panel_customer
            this.panel_customer.BorderStyle = BorderStyle.FixedSingle;
            this.panel_customer.Controls.Add(this.bt_find_customer);
            this.panel_customer.Controls.Add(this.label2);
            this.panel_customer.Controls.Add(this.cbo_customer_name);
            this.panel_customer.Location = new System.Drawing.Point(12, 35);
            this.panel_customer.Name = "panel_customer";
            this.panel_customer.Size = new System.Drawing.Size(344, 61);
            this.panel_customer.TabIndex = 55;
            this.panel_customer.Visible = false;
            // cbo_place_name
            this.cbo_place_name.FormattingEnabled = true;
            this.cbo_place_name.Location = new System.Drawing.Point(100, 20);
            this.cbo_place_name.Name = "cbo_place_name";
            this.cbo_place_name.Size = new System.Drawing.Size(180, 21);
            this.cbo_place_name.TabIndex = 13;
            // panel_carregister
            this.panel_carregister.BorderStyle = BorderStyle.FixedSingle;
            this.panel_carregister.Controls.Add(this.cbo_car_register);
            this.panel_carregister.Controls.Add(this.bt_find_car);
            this.panel_carregister.Controls.Add(this.label1);
            this.panel_carregister.Location = new System.Drawing.Point(12, 35);
            this.panel_carregister.Name = "panel_carregister";
            this.panel_carregister.Size = new System.Drawing.Size(344, 61);
            this.panel_carregister.TabIndex = 34;
            // cbo_car_register
            this.cbo_car_register.FormattingEnabled = true;
            this.cbo_car_register.Location = new System.Drawing.Point(100, 20);
            this.cbo_car_register.Name = "cbo_car_register";
            this.cbo_car_register.Size = new System.Drawing.Size(180, 21);
            this.cbo_car_register.TabIndex = 35;
            // bt_find_car
            this.bt_find_car.Image = (System.Drawing.Image)resources.GetObject("bt_find_car.Image");
            this.bt_find_car.Location = new System.Drawing.Point(286, 19);
            this.bt_find_car.Name = "bt_find_car";
            this.bt_find_car.Size = new System.Drawing.Size(31, 23);
            this.bt_find_car.TabIndex = 34;
            this.bt_find_car.TabStop = false;
            this.bt_find_car.UseVisualStyleBackColor = true;
            this.bt_find_car.Click += new EventHandler(this.bt_find_car_Click);
            // label1
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.label1.Location = new System.Drawing.Point(11, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 20);
            this.label1.TabIndex = 33;
            this.label1.Text = "ทะเบียนรถ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // panel_place
            this.panel_place.BorderStyle = BorderStyle.FixedSingle;
            this.panel_place.Controls.Add(this.txt_find_place);
            this.panel_place.Controls.Add(this.label4);
            this.panel_place.Controls.Add(this.cbo_place_name);
            this.panel_place.Location = new System.Drawing.Point(12, 35);
            this.panel_place.Name = "panel_place";
            this.panel_place.Size = new System.Drawing.Size(344, 61);
            this.panel_place.TabIndex = 57;
            this.panel_place.Visible = false;
            // txt_find_product
            this.txt_find_product.Image = (System.Drawing.Image)resources.GetObject("txt_find_product.Image");
            this.txt_find_product.Location = new System.Drawing.Point(286, 19);
            this.txt_find_product.Name = "txt_find_product";
            this.txt_find_product.Size = new System.Drawing.Size(31, 23);
            this.txt_find_product.TabIndex = 34;
            this.txt_find_product.TabStop = false;
            this.txt_find_product.UseVisualStyleBackColor = true;
            this.txt_find_product.Click += new EventHandler(this.txt_find_product_Click);
            // label3
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.label3.Location = new System.Drawing.Point(11, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 20);
            this.label3.TabIndex = 33;
            this.label3.Text = "ชื่อสินค้า";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // cbo_product_name
            this.cbo_product_name.FormattingEnabled = true;
            this.cbo_product_name.Location = new System.Drawing.Point(100, 20);
            this.cbo_product_name.Name = "cbo_product_name";
            this.cbo_product_name.Size = new System.Drawing.Size(180, 21);
            this.cbo_product_name.TabIndex = 13;
            // bt_exit
            this.bt_exit.Anchor = AnchorStyles.Bottom;
            this.bt_exit.BackColor = System.Drawing.SystemColors.Control;
            this.bt_exit.Cursor = Cursors.Hand;
            this.bt_exit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.bt_exit.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.bt_exit.Image = (System.Drawing.Image)resources.GetObject("bt_exit.Image");
            this.bt_exit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bt_exit.Location = new System.Drawing.Point(868, 515);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(138, 61);
            this.bt_exit.TabIndex = 67;
            this.bt_exit.Text = "ออกจากเมนู";
            this.bt_exit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bt_exit.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.Exit;
            this.bt_exit.UseVisualStyleBackColor = true;
            this.bt_exit.Click += new EventHandler(this.bt_exit_Click);
            // panel_product
            this.panel_product.BorderStyle = BorderStyle.FixedSingle;
            this.panel_product.Controls.Add(this.txt_find_product);
            this.panel_product.Controls.Add(this.label3);
            this.panel_product.Controls.Add(this.cbo_product_name);
            this.panel_product.Location = new System.Drawing.Point(12, 35);
            this.panel_product.Name = "panel_product";
            this.panel_product.Size = new System.Drawing.Size(344, 61);
            this.panel_product.TabIndex = 56;
            this.panel_product.Visible = false;
            // bt_delete
            this.bt_delete.Anchor = AnchorStyles.Bottom;
            this.bt_delete.BackColor = System.Drawing.SystemColors.Control;
            this.bt_delete.BackgroundImageLayout = ImageLayout.Stretch;
            this.bt_delete.Cursor = Cursors.Hand;
            this.bt_delete.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.bt_delete.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.bt_delete.Image = (System.Drawing.Image)resources.GetObject("bt_delete.Image");
            this.bt_delete.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bt_delete.Location = new System.Drawing.Point(724, 515);
            this.bt_delete.Name = "bt_delete";
            this.bt_delete.Size = new System.Drawing.Size(138, 61);
            this.bt_delete.TabIndex = 65;
            this.bt_delete.Text = "ลบรายการ";
            this.bt_delete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bt_delete.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.Delete;
            this.bt_delete.UseVisualStyleBackColor = true;
            this.bt_delete.Click += new EventHandler(this.bt_delete_Click);
            // bt_report
            this.bt_report.Anchor = AnchorStyles.Bottom;
            this.bt_report.BackColor = System.Drawing.SystemColors.Control;
            this.bt_report.Cursor = Cursors.Hand;
            this.bt_report.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.bt_report.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.bt_report.Image = (System.Drawing.Image)resources.GetObject("bt_report.Image");
            this.bt_report.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bt_report.Location = new System.Drawing.Point(436, 515);
            this.bt_report.Name = "bt_report";
            this.bt_report.Size = new System.Drawing.Size(138, 61);
            this.bt_report.TabIndex = 66;
            this.bt_report.Text = "รายงาน";
            this.bt_report.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bt_report.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.Report;
            this.bt_report.UseVisualStyleBackColor = true;
            this.bt_report.Click += new EventHandler(this.bt_report_Click);
            // tool_count
            this.tool_count.Alignment = ToolStripItemAlignment.Right;
            this.tool_count.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tool_count.ForeColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.tool_count.Name = "tool_count";
            this.tool_count.Size = new System.Drawing.Size(108, 22);
            this.tool_count.Text = "จำนวน 0 รายการ";
            // toolStripLabel3
            this.toolStripLabel3.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.toolStripLabel3.ForeColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(76, 22);
            this.toolStripLabel3.Text = "ค้นหาข้อมูล";
            // toolStrip3
            this.toolStrip3.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.toolStrip3.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new ToolStripItem[] { this.toolStripLabel3, this.tool_count });
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(1119, 25);
            this.toolStrip3.TabIndex = 2;
            this.toolStrip3.Text = "toolStrip3";
            // label5
            this.label5.Font = new System.Drawing.Font("Segoe UI", 14.25f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            this.label5.ForeColor = System.Drawing.Color.Teal;
            this.label5.Location = new System.Drawing.Point(948, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(168, 38);
            this.label5.TabIndex = 37;
            this.label5.Text = "รายงานการชั่งน้ำหนัก";
            // panel4
            this.panel4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel4.BorderStyle = BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.panel_place);
            this.panel4.Controls.Add(this.panel_customer);
            this.panel4.Controls.Add(this.panel_carregister);
            this.panel4.Controls.Add(this.panel2);
            this.panel4.Controls.Add(this.toolStrip3);
            this.panel4.Controls.Add(this.panel_product);
            this.panel4.Location = new System.Drawing.Point(217, 8);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1121, 106);
            this.panel4.TabIndex = 64;
            // tool_car_register
            this.tool_car_register.BackColor = System.Drawing.Color.PowderBlue;
            this.tool_car_register.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tool_car_register.Image = (System.Drawing.Image)resources.GetObject("tool_car_register.Image");
            this.tool_car_register.ImageScaling = ToolStripItemImageScaling.None;
            this.tool_car_register.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_car_register.Name = "tool_car_register";
            this.tool_car_register.Size = new System.Drawing.Size(197, 52);
            this.tool_car_register.Text = "ค้นหาตามทะเบียนรถ";
            this.tool_car_register.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tool_car_register.Click += new EventHandler(this.tool_car_register_Click);
            // tool_customer
            this.tool_customer.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tool_customer.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tool_customer.Image = (System.Drawing.Image)resources.GetObject("tool_customer.Image");
            this.tool_customer.ImageScaling = ToolStripItemImageScaling.None;
            this.tool_customer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_customer.Name = "tool_customer";
            this.tool_customer.Size = new System.Drawing.Size(197, 52);
            this.tool_customer.Text = "ค้นหาตามลูกค้า";
            this.tool_customer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tool_customer.Click += new EventHandler(this.tool_customer_Click);
            // toolStrip1
            this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tool_car_register, this.tool_customer, this.tool_product, this.tool_place, this.tool_datetime });
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(199, 277);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // tool_product
            this.tool_product.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tool_product.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tool_product.Image = (System.Drawing.Image)resources.GetObject("tool_product.Image");
            this.tool_product.ImageScaling = ToolStripItemImageScaling.None;
            this.tool_product.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_product.Name = "tool_product";
            this.tool_product.Size = new System.Drawing.Size(197, 52);
            this.tool_product.Text = "ค้นหาตามสินค้า";
            this.tool_product.Click += new EventHandler(this.tool_product_Click);
            // tool_place
            this.tool_place.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tool_place.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tool_place.Image = (System.Drawing.Image)resources.GetObject("tool_place.Image");
            this.tool_place.ImageScaling = ToolStripItemImageScaling.None;
            this.tool_place.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_place.Name = "tool_place";
            this.tool_place.Size = new System.Drawing.Size(197, 52);
            this.tool_place.Text = "ค้นหาตามสถานที่ส่ง";
            this.tool_place.Click += new EventHandler(this.tool_place_Click);
            // tool_datetime
            this.tool_datetime.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tool_datetime.Font = new System.Drawing.Font("Segoe UI", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tool_datetime.Image = (System.Drawing.Image)resources.GetObject("tool_datetime.Image");
            this.tool_datetime.ImageScaling = ToolStripItemImageScaling.None;
            this.tool_datetime.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_datetime.Name = "tool_datetime";
            this.tool_datetime.Size = new System.Drawing.Size(197, 52);
            this.tool_datetime.Text = "ค้นหาตามวันที่ชั่งเข้า";
            this.tool_datetime.Click += new EventHandler(this.tool_datetime_Click);
            // panel1
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Location = new System.Drawing.Point(12, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(199, 280);
            this.panel1.TabIndex = 63;
            // dataGridView1
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            alternatingRowStyle.BackColor = System.Drawing.Color.White;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(224, 224, 224);
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 222);
            headerStyle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.weight_no, this.sequence, this.car_register, this.customer_id, this.customer_name,
                this.datetime_in, this.weight_in, this.datetime_out, this.weight_out, this.weight_net,
                this.weight_tare, this.weight_tare_total, this.weight_total, this.price_prodcut, this.price_remove,
                this.price, this.weight_type, this.user_in, this.user_out, this.product_id,
                this.product_name, this.product_unit, this.product_amount, this.product_cost, this.product_humidity_per,
                this.product_humidity_kg, this.product_adulteration_per, this.product_adulteration_kg, this.place_id, this.place_name,
                this.weight_desc, this.DateOA_In, this.DAteOA_Out, this.Timetext_in, this.Timetext_out,
                this.chk_humidity, this.chk_adulteration });
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new System.Drawing.Point(217, 120);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1121, 390);
            this.dataGridView1.TabIndex = 62;
            // weight_no
            this.weight_no.DataPropertyName = "weight_no";
            this.weight_no.HeaderText = "ลำดับรวม";
            this.weight_no.Name = "weight_no";
            this.weight_no.ReadOnly = true;
            this.weight_no.Width = 85;
            // sequence
            this.sequence.DataPropertyName = "sequence";
            this.sequence.HeaderText = "ลำดับ/วัน";
            this.sequence.Name = "sequence";
            this.sequence.ReadOnly = true;
            this.sequence.Width = 80;
            // car_register
            this.car_register.DataPropertyName = "car_register";
            this.car_register.HeaderText = "ทะเบียนรถ";
            this.car_register.Name = "car_register";
            this.car_register.ReadOnly = true;
            // customer_id
            this.customer_id.DataPropertyName = "customer_id";
            this.customer_id.HeaderText = "รหัสลูกค้า";
            this.customer_id.Name = "customer_id";
            this.customer_id.ReadOnly = true;
            this.customer_id.Visible = false;
            // customer_name
            this.customer_name.DataPropertyName = "customer_name";
            this.customer_name.HeaderText = "ชื่อลูกค้า";
            this.customer_name.Name = "customer_name";
            this.customer_name.ReadOnly = true;
            this.customer_name.Width = 200;
            // datetime_in
            this.datetime_in.DataPropertyName = "datetime_in";
            this.datetime_in.HeaderText = "วันที่เวลาเข้า";
            this.datetime_in.Name = "datetime_in";
            this.datetime_in.ReadOnly = true;
            this.datetime_in.Width = 120;
            // weight_in
            this.weight_in.DataPropertyName = "weight_in";
            weightInStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.weight_in.DefaultCellStyle = weightInStyle;
            this.weight_in.HeaderText = "นน.เข้า";
            this.weight_in.Name = "weight_in";
            this.weight_in.ReadOnly = true;
            // datetime_out
            this.datetime_out.DataPropertyName = "datetime_out";
            this.datetime_out.HeaderText = "วันที่เวลาออก";
            this.datetime_out.Name = "datetime_out";
            this.datetime_out.ReadOnly = true;
            this.datetime_out.Width = 120;
            // weight_out
            this.weight_out.DataPropertyName = "weight_out";
            weightOutStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.weight_out.DefaultCellStyle = weightOutStyle;
            this.weight_out.HeaderText = "นน.ออก";
            this.weight_out.Name = "weight_out";
            this.weight_out.ReadOnly = true;
            // weight_net
            this.weight_net.DataPropertyName = "weight_net";
            weightNetStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.weight_net.DefaultCellStyle = weightNetStyle;
            this.weight_net.HeaderText = "นน.สุทธิ";
            this.weight_net.Name = "weight_net";
            this.weight_net.ReadOnly = true;
            // weight_tare
            this.weight_tare.DataPropertyName = "weight_tare";
            weightTareStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.weight_tare.DefaultCellStyle = weightTareStyle;
            this.weight_tare.HeaderText = "หักภาชนะ";
            this.weight_tare.Name = "weight_tare";
            this.weight_tare.ReadOnly = true;
            // weight_tare_total
            this.weight_tare_total.DataPropertyName = "weight_tare_total";
            weightTareTotalStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.weight_tare_total.DefaultCellStyle = weightTareTotalStyle;
            this.weight_tare_total.HeaderText = "รวมหัก นน.";
            this.weight_tare_total.Name = "weight_tare_total";
            this.weight_tare_total.ReadOnly = true;
            // weight_total
            this.weight_total.DataPropertyName = "weight_total";
            weightTotalStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.weight_total.DefaultCellStyle = weightTotalStyle;
            this.weight_total.HeaderText = "นน.คงเหลือ";
            this.weight_total.Name = "weight_total";
            this.weight_total.ReadOnly = true;
            // price_prodcut
            this.price_prodcut.DataPropertyName = "price_prodcut";
            priceProductStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.price_prodcut.DefaultCellStyle = priceProductStyle;
            this.price_prodcut.HeaderText = "ราคาสินค้า";
            this.price_prodcut.Name = "price_prodcut";
            this.price_prodcut.ReadOnly = true;
            // price_remove
            this.price_remove.DataPropertyName = "price_remove";
            priceRemoveStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.price_remove.DefaultCellStyle = priceRemoveStyle;
            this.price_remove.HeaderText = "หักเงินอื่นๆ";
            this.price_remove.Name = "price_remove";
            this.price_remove.ReadOnly = true;
            // price
            this.price.DataPropertyName = "price";
            priceStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.price.DefaultCellStyle = priceStyle;
            this.price.HeaderText = "ราคาสุทธิ";
            this.price.Name = "price";
            this.price.ReadOnly = true;
            // weight_type
            this.weight_type.DataPropertyName = "weight_type";
            this.weight_type.HeaderText = "ประเภท";
            this.weight_type.Name = "weight_type";
            this.weight_type.ReadOnly = true;
            this.weight_type.Width = 70;
            // user_in
            this.user_in.DataPropertyName = "user_in";
            this.user_in.HeaderText = "ชื่อผู้ชั่งเข้า";
            this.user_in.Name = "user_in";
            this.user_in.ReadOnly = true;
            // user_out
            this.user_out.DataPropertyName = "user_out";
            this.user_out.HeaderText = "ชื่อผู้ชั่งออก";
            this.user_out.Name = "user_out";
            this.user_out.ReadOnly = true;
            // product_id
            this.product_id.DataPropertyName = "product_id";
            this.product_id.HeaderText = "รหัสสินค้า";
            this.product_id.Name = "product_id";
            this.product_id.ReadOnly = true;
            // product_name
            this.product_name.DataPropertyName = "product_name";
            this.product_name.HeaderText = "ชื่อสินค้า";
            this.product_name.Name = "product_name";
            this.product_name.ReadOnly = true;
            this.product_name.Width = 200;
            // product_unit
            this.product_unit.DataPropertyName = "product_unit";
            this.product_unit.HeaderText = "หน่วย";
            this.product_unit.Name = "product_unit";
            this.product_unit.ReadOnly = true;
            // product_amount
            this.product_amount.DataPropertyName = "product_amount";
            productAmountStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.product_amount.DefaultCellStyle = productAmountStyle;
            this.product_amount.HeaderText = "นน./หน่วย";
            this.product_amount.Name = "product_amount";
            this.product_amount.ReadOnly = true;
            // product_cost
            this.product_cost.DataPropertyName = "product_cost";
            productCostStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.product_cost.DefaultCellStyle = productCostStyle;
            this.product_cost.HeaderText = "ราคา/กก.";
            this.product_cost.Name = "product_cost";
            this.product_cost.ReadOnly = true;
            // product_humidity_per
            this.product_humidity_per.DataPropertyName = "product_humidity_per";
            humidityPerStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.product_humidity_per.DefaultCellStyle = humidityPerStyle;
            this.product_humidity_per.HeaderText = "%ความชื้น";
            this.product_humidity_per.Name = "product_humidity_per";
            this.product_humidity_per.ReadOnly = true;
            this.product_humidity_per.Width = 120;
            // product_humidity_kg
            this.product_humidity_kg.DataPropertyName = "product_humidity_kg";
            humidityKgStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.product_humidity_kg.DefaultCellStyle = humidityKgStyle;
            this.product_humidity_kg.HeaderText = "นน.ความชื้น";
            this.product_humidity_kg.Name = "product_humidity_kg";
            this.product_humidity_kg.ReadOnly = true;
            // product_adulteration_per
            this.product_adulteration_per.DataPropertyName = "product_adulteration_per";
            adulterationPerStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.product_adulteration_per.DefaultCellStyle = adulterationPerStyle;
            this.product_adulteration_per.HeaderText = "%สิ่งเจือปน";
            this.product_adulteration_per.Name = "product_adulteration_per";
            this.product_adulteration_per.ReadOnly = true;
            // product_adulteration_kg
            this.product_adulteration_kg.DataPropertyName = "product_adulteration_kg";
            adulterationKgStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.product_adulteration_kg.DefaultCellStyle = adulterationKgStyle;
            this.product_adulteration_kg.HeaderText = "นน.สิ่งเจือปน";
            this.product_adulteration_kg.Name = "product_adulteration_kg";
            this.product_adulteration_kg.ReadOnly = true;
            this.product_adulteration_kg.Width = 120;
            // place_id
            this.place_id.DataPropertyName = "place_id";
            this.place_id.HeaderText = "รหัสสถานที่";
            this.place_id.Name = "place_id";
            this.place_id.ReadOnly = true;
            // place_name
            this.place_name.DataPropertyName = "place_name";
            this.place_name.HeaderText = "ชื่อสถานที่";
            this.place_name.Name = "place_name";
            this.place_name.ReadOnly = true;
            this.place_name.Width = 200;
            // weight_desc
            this.weight_desc.DataPropertyName = "weight_desc";
            this.weight_desc.HeaderText = "หมายเหตุ";
            this.weight_desc.Name = "weight_desc";
            this.weight_desc.ReadOnly = true;
            this.weight_desc.Width = 200;
            // DateOA_In
            this.DateOA_In.DataPropertyName = "DateOA_In";
            this.DateOA_In.HeaderText = "วันที่เวลาเข้า";
            this.DateOA_In.Name = "DateOA_In";
            this.DateOA_In.ReadOnly = true;
            this.DateOA_In.Visible = false;
            // DAteOA_Out
            this.DAteOA_Out.DataPropertyName = "DAteOA_Out";
            this.DAteOA_Out.HeaderText = "วันที่เวลาออก";
            this.DAteOA_Out.Name = "DAteOA_Out";
            this.DAteOA_Out.ReadOnly = true;
            this.DAteOA_Out.Visible = false;
            // Timetext_in
            this.Timetext_in.DataPropertyName = "Timetext_in";
            this.Timetext_in.HeaderText = "Timetext_in";
            this.Timetext_in.Name = "Timetext_in";
            this.Timetext_in.ReadOnly = true;
            this.Timetext_in.Visible = false;
            // Timetext_out
            this.Timetext_out.DataPropertyName = "Timetext_out";
            this.Timetext_out.HeaderText = "Timetext_out";
            this.Timetext_out.Name = "Timetext_out";
            this.Timetext_out.ReadOnly = true;
            this.Timetext_out.Visible = false;
            // chk_humidity
            this.chk_humidity.DataPropertyName = "chk_humidity";
            chkHumidityStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.chk_humidity.DefaultCellStyle = chkHumidityStyle;
            this.chk_humidity.HeaderText = "คำนวณ ความชื้น";
            this.chk_humidity.Name = "chk_humidity";
            this.chk_humidity.ReadOnly = true;
            this.chk_humidity.Width = 130;
            // chk_adulteration
            this.chk_adulteration.DataPropertyName = "chk_adulteration";
            chkAdulterationStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.chk_adulteration.DefaultCellStyle = chkAdulterationStyle;
            this.chk_adulteration.HeaderText = "คำนวณ สิ่งเจือปน";
            this.chk_adulteration.Name = "chk_adulteration";
            this.chk_adulteration.ReadOnly = true;
            this.chk_adulteration.Width = 130;
            // chk_report_5
            this.chk_report_5.AutoSize = true;
            this.chk_report_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.chk_report_5.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chk_report_5.Location = new System.Drawing.Point(12, 450);
            this.chk_report_5.Name = "chk_report_5";
            this.chk_report_5.Size = new System.Drawing.Size(204, 22);
            this.chk_report_5.TabIndex = 73;
            this.chk_report_5.Text = "รายงาน แยกตามลูกค้าและสินค้า";
            this.chk_report_5.UseVisualStyleBackColor = true;
            // chk_report_4
            this.chk_report_4.AutoSize = true;
            this.chk_report_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.chk_report_4.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chk_report_4.Location = new System.Drawing.Point(12, 424);
            this.chk_report_4.Name = "chk_report_4";
            this.chk_report_4.Size = new System.Drawing.Size(175, 22);
            this.chk_report_4.TabIndex = 72;
            this.chk_report_4.Text = "รายงาน แยกตามสถานที่ส่ง";
            this.chk_report_4.UseVisualStyleBackColor = true;
            // chk_report_3
            this.chk_report_3.AutoSize = true;
            this.chk_report_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.chk_report_3.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chk_report_3.Location = new System.Drawing.Point(12, 398);
            this.chk_report_3.Name = "chk_report_3";
            this.chk_report_3.Size = new System.Drawing.Size(152, 22);
            this.chk_report_3.TabIndex = 71;
            this.chk_report_3.Text = "รายงาน แยกตามสินค้า";
            this.chk_report_3.UseVisualStyleBackColor = true;
            // chk_report_2
            this.chk_report_2.AutoSize = true;
            this.chk_report_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.chk_report_2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chk_report_2.Location = new System.Drawing.Point(12, 372);
            this.chk_report_2.Name = "chk_report_2";
            this.chk_report_2.Size = new System.Drawing.Size(150, 22);
            this.chk_report_2.TabIndex = 70;
            this.chk_report_2.Text = "รายงาน แยกตามลูกค้า";
            this.chk_report_2.UseVisualStyleBackColor = true;
            // chk_report_1
            this.chk_report_1.AutoSize = true;
            this.chk_report_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.chk_report_1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chk_report_1.Location = new System.Drawing.Point(12, 346);
            this.chk_report_1.Name = "chk_report_1";
            this.chk_report_1.Size = new System.Drawing.Size(161, 22);
            this.chk_report_1.TabIndex = 69;
            this.chk_report_1.Text = "รายงาน ตามลำดับการชั่ง";
            this.chk_report_1.UseVisualStyleBackColor = true;
            // us_button_exportExcel
            this.us_button_exportExcel.Anchor = AnchorStyles.Bottom;
            this.us_button_exportExcel.BackColor = System.Drawing.SystemColors.Control;
            this.us_button_exportExcel.Cursor = Cursors.Hand;
            this.us_button_exportExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            this.us_button_exportExcel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.us_button_exportExcel.Image = (System.Drawing.Image)resources.GetObject("us_button_exportExcel.Image");
            this.us_button_exportExcel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.us_button_exportExcel.Location = new System.Drawing.Point(580, 515);
            this.us_button_exportExcel.Name = "us_button_exportExcel";
            this.us_button_exportExcel.Size = new System.Drawing.Size(138, 61);
            this.us_button_exportExcel.TabIndex = 74;
            this.us_button_exportExcel.Text = "Excel Export";
            this.us_button_exportExcel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.us_button_exportExcel.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.Report;
            this.us_button_exportExcel.UseVisualStyleBackColor = true;
            this.us_button_exportExcel.Click += new EventHandler(this.us_button_exportExcel_Click);
            // frm_weight_4_report_all
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1350, 585);
            this.Controls.Add(this.us_button_exportExcel);
            this.Controls.Add(this.chk_report_5);
            this.Controls.Add(this.chk_report_4);
            this.Controls.Add(this.chk_report_3);
            this.Controls.Add(this.chk_report_2);
            this.Controls.Add(this.chk_report_1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.bt_exit);
            this.Controls.Add(this.bt_delete);
            this.Controls.Add(this.bt_report);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridView1);
            this.Name = "frm_weight_4_report_all";
            this.Text = "รายงานการชั่ง";
            this.Load += new EventHandler(this.frm_weight_4_report_all_Load);
            this.panel2.ResumeLayout(false);
            this.panel_type.ResumeLayout(false);
            this.panel_type.PerformLayout();
            this.panel_customer.ResumeLayout(false);
            this.panel_carregister.ResumeLayout(false);
            this.panel_place.ResumeLayout(false);
            this.panel_product.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
