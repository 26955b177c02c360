/*
 * Shows completed weighings from tblWeight_6 in a grid, filtered by weight type, a date range and
 * at most one of car register, customer, product or place, and lets the user print reports, export
 * to Excel or delete the rows shown. Loaddata does the central work: it builds the SELECT from the
 * current controls, fills dtload, points dvLoad at that table's default view and stores a matching
 * DELETE in sqlForDelete. The report, export and delete handlers work only on what the last search
 * left in those three fields, so a search has to run first. The toolstrip buttons decide which
 * filter panel is visible, and Loaddata reads that visibility to choose the extra condition.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
namespace TruckSTD_weight
{
    public class frm_weight_6_report_all : frm_temp
    {
        /// <summary>
        /// Result of the last search. It is filled by cnn.GetTable, bound to the grid and handed as
        /// is to the Excel export. It stays null until Loaddata succeeds once.
        /// </summary>
        private DataTable dtload;
        /// <summary>
        /// Default view of dtload. The report handler copies it with ToTable, so the reports get
        /// the rows in whatever order the view currently has.
        /// </summary>
        private DataView dvLoad;

        /// <summary>
        /// Designer component container, released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private IxraVo.us_button_permission us_button_exportExcel;
        private DataGridView dataGridView1;
        /// <summary>
        /// Grid columns. Each one binds through its DataPropertyName to the column of the same name
        /// in Loaddata's SELECT, so renaming a column in the query breaks its binding.
        /// </summary>
        private DataGridViewTextBoxColumn weight_no;
        private DataGridViewTextBoxColumn sequence;
        private DataGridViewTextBoxColumn car_register;
        private DataGridViewTextBoxColumn customer_id;
        private DataGridViewTextBoxColumn customer_name;
        private DataGridViewTextBoxColumn DateInText;
        private DataGridViewTextBoxColumn Timetext_in;
        private DataGridViewTextBoxColumn weight_in;
        private DataGridViewTextBoxColumn DateOutText;
        private DataGridViewTextBoxColumn Timetext_out;
        private DataGridViewTextBoxColumn weight_out;
        private DataGridViewTextBoxColumn weight_net;
        private DataGridViewTextBoxColumn weight_tare;
        private DataGridViewTextBoxColumn weight_total;
private DataGridViewTextBoxColumn price;
        private DataGridViewTextBoxColumn weight_type;
        private DataGridViewTextBoxColumn user_in;
        private DataGridViewTextBoxColumn user_out;
        private DataGridViewTextBoxColumn product_id;
        private DataGridViewTextBoxColumn product_name;
        private DataGridViewTextBoxColumn product_unit;
        private DataGridViewTextBoxColumn product_amount;
        private DataGridViewTextBoxColumn product_cost;
        private DataGridViewTextBoxColumn place_id;
        private DataGridViewTextBoxColumn place_name;
        private DataGridViewTextBoxColumn weight_desc;
        private DataGridViewTextBoxColumn DateOA_In;
        private DataGridViewTextBoxColumn DAteOA_Out;
        private DataGridViewTextBoxColumn datetime_in;
        private DataGridViewTextBoxColumn datetime_out;
        /// <summary>
        /// Third weight type. Its Text is used as the weight_type value in every query, as are the
        /// Text values of rdo_buy and rdo_sale.
        /// </summary>
        private RadioButton rdo_other;
        /// <summary>
        /// DELETE built by the last Loaddata call. It stays empty until a search runs, and
        /// bt_delete_Click executes it unchanged.
        /// </summary>
        private string sqlForDelete = "";
        public frm_weight_6_report_all()
        {
            InitializeComponent();
        }

        private void frm_weight_6_report_all_Load(object sender, EventArgs e)
        {
            try
            {
                // Passes the project's permission flags to the base form so it can set up its
                // buttons before any data is loaded.
                setbuttonForm(cs_projct.use_delete, cs_projct.use_save, cs_projct.use_edit, cs_projct.use_slip, cs_projct.use_report, cs_projct.use_weight, true, true, true);
                // Picks the initially checked type radio from project settings. If this changes a
                // Checked value, rdo_buy_CheckedChanged may already fill the car list before the
                // branch below fills it again.
                cs_weightTypeSettings.ApplyProjectDefault(rdo_buy, rdo_sale, rdo_other);
                // The car list holds only registers that have a recorded out weight (weight_out <>
                // 0) for the checked type. The customer, place and product lists below ignore both
                // type and completion.
                if (rdo_buy.Checked)
                {
                    cnn.AddDataToCombobox(cbo_car_register, "SELECT Distinct(car_register) FROM tblWeight_6 WHERE (weight_out <> 0) AND weight_type = '" + rdo_buy.Text + "' ", "car_register", "car_register");
                }
                else if (rdo_sale.Checked)
                {
                    cnn.AddDataToCombobox(cbo_car_register, "SELECT Distinct(car_register) FROM tblWeight_6 WHERE (weight_out <> 0) AND weight_type = '" + rdo_sale.Text + "'", "car_register", "car_register");
                }
                else
                {
                    cnn.AddDataToCombobox(cbo_car_register, "SELECT Distinct(car_register) FROM tblWeight_6 WHERE (weight_out <> 0) AND weight_type = '" + rdo_other.Text + "'", "car_register", "car_register");
                }
                cnn.AddDataToCombobox(cbo_customer_name, "SELECT Distinct(customer_name) FROM tblWeight_6", "customer_name", "customer_name");
                cnn.AddDataToCombobox(cbo_place_name, "SELECT Distinct(place_name) FROM tblWeight_6", "place_name", "place_name");
                cnn.AddDataToCombobox(cbo_product_name, "SELECT Distinct(product_name) FROM tblWeight_6", "product_name", "product_name");
            }
            catch (Exception ex)
            {
                this.ShowError(ex.Message, "FRM LOAD");
            }
        }

        private void Loaddata()
        {
            try
            {
                // Both picker values become integer day numbers, which are compared with the OA
                // date columns further down.
                int _start = cs_dateHelper.ToOADateIntFromPicker(dtp_start.Value);
                int _stop = cs_dateHelper.ToOADateIntFromPicker(dtp_stop.Value);

                // cmdchk stays empty when no filter panel is visible, which is the case after
                // tool_datetime is clicked. Only the type and date range then apply.
                string cmdchk = "";
                string typeWeight = "";
                if (rdo_buy.Checked)
                {
                    typeWeight = rdo_buy.Text;
                } else if (rdo_sale.Checked) {
                    typeWeight = rdo_sale.Text;
                }
                else
                {
                    typeWeight = rdo_other.Text;
                }

                // The tool handlers keep at most one of these panels visible, and the designer
                // shows panel_carregister at startup. If several were visible, the first match in
                // this chain would win. The Replace doubles quotes, so O'Neil becomes O''Neil
                // inside the SQL literal.
                if (panel_carregister.Visible)
                {
                    cmdchk = " AND (car_register = '" + cbo_car_register.Text.Replace("'", "''") + "')";
                }
                else if (panel_customer.Visible)
                {
                    cmdchk = " AND (customer_name = '" + cbo_customer_name.Text.Replace("'", "''") + "')";
                }
                else if (panel_product.Visible)
                {
                    cmdchk = " AND (product_name = '" + cbo_product_name.Text.Replace("'", "''") + "')";
                }
                else if (panel_place.Visible)
                {
                    cmdchk = " AND (place_name = '" + cbo_place_name.Text.Replace("'", "''") + "')";
                }
                string str_sort = "";
                string str_date_type = "";
                // pro_dateType selects whether both the date range and the sort use the weigh-in
                // columns (true) or the weigh-out columns (false). The same column name goes into
                // the DELETE below.
                if (cs_projct.pro_dateType == true)
                {
                    str_sort = " ORDER BY DateOA_In,Timetext_in asc";
                    str_date_type = "DateOA_In";
                }
                else
                {
                    str_sort = " ORDER BY DAteOA_Out,Timetext_out asc";
                    str_date_type = "DAteOA_Out";
                }
// BETWEEN includes both ends, so picking the same day for start and stop gives a one-day range.
// Example: buy checked, customer panel visible, pro_dateType true, and days 45000 to 45006 give
// "... weight_type = '<buy text>' AND (DateOA_In between 45000 and 45006) AND (customer_name =
// '...') ORDER BY DateOA_In,Timetext_in asc".
string cmd = "select  weight_no,sequence,car_register,customer_id,customer_name,DateInText,Timetext_in,weight_in,DateOutText,Timetext_out,weight_out,weight_net,weight_tare,weight_total,price,weight_type,user_in,user_out,product_id,product_name,product_unit,product_amount,product_cost,place_id,place_name,weight_desc,DateOA_In,DAteOA_Out,datetime_in,datetime_out from tblWeight_6 WHERE (weight_out <> 0) AND weight_type = '" + typeWeight + "' AND (" + str_date_type + " between " + _start + " and " + _stop + ")" + cmdchk + str_sort;
                // GetTable fills dtload by reference, so each search replaces the table the grid,
                // reports and export see.
                cnn.GetTable(cmd, ref this.dtload);
                // The display formatting runs before binding, so the grid, reports and export all
                // get the formatted table.
                cs_dateHelper.ApplyDisplayFormatToTable(this.dtload);

                // The delete statement reuses the same type, date range and panel filter as the
                // SELECT above and is limited to the weight numbers it returned, so it removes
                // exactly the rows shown, not those another station completes later. It is captured
                // at search time: changing the controls afterwards does not change what gets
                // deleted until the next search.
                sqlForDelete = $"DELETE from tblWeight_6 WHERE (weight_out <> 0) AND (weight_type = '{typeWeight}') AND ({str_date_type} between {_start} and {_stop}) {cmdchk}"
                    + " AND weight_no IN (" + string.Join(",", dtload.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["weight_no"]))) + ")";

                // Binding a DataTable makes the grid use its DefaultView, which is the same object
                // as dvLoad. Sorting by a grid header therefore also reorders what the reports
                // receive.
                dvLoad = dtload.DefaultView;
                dataGridView1.DataSource = dtload;
                // The status label shows the row count of the new result between the two fixed
                // words.
                tool_count.Text = "จำนวน  " + dtload.Rows.Count.ToString() + "  รายการ";

            }
            catch (Exception ex) { this.ShowError(ex.Message, "loaddata"); }
        }

        private void bt_search_Click(object sender, EventArgs e)
        {
           // Every search rebuilds the grid, dvLoad and sqlForDelete together.
           Loaddata();
        }

        private void bt_report_Click(object sender, EventArgs e)
        {
            try
            {
                // The type and date range for the report heading are read from the controls now,
                // not from the last search. They describe the current selections even if these
                // changed after searching.
                string typeWeight = "";
                if (rdo_buy.Checked)
                {
                    typeWeight = rdo_buy.Text;
                }
                else if (rdo_sale.Checked)
                {
                    typeWeight = rdo_sale.Text;
                }
                else
                {
                    typeWeight = rdo_other.Text;
                }

                string reportRange = cs_dateHelper.FormatReportDateRange(dtp_start.Value, dtp_stop.Value);

                // Each checked box produces its own report from a separate copy of the view, so
                // checking three boxes opens three reports.
                if (chk_report_1.Checked == true)
                {
                    csr.report_weight_out_ver2(dvLoad.ToTable(), typeWeight, reportRange);
                }
                if (chk_report_2.Checked == true)
                {
                    csr.report_weight_out_bycustomer_ver2(dvLoad.ToTable(), typeWeight, reportRange);
                }
                if (chk_report_3.Checked == true)
                {
                    csr.report_weight_out_byproduct_ver2(dvLoad.ToTable(), typeWeight, reportRange);
                }
                if (chk_report_4.Checked == true)
                {
                    csr.report_weight_out_byplace_ver2(dvLoad.ToTable(), typeWeight, reportRange);
                }
                if (chk_report_5.Checked == true)
                {
                    csr.report_weight_out_bydate_customer_ver2(dvLoad.ToTable(), typeWeight, reportRange);
                }
                // With no box checked, the report falls back to the sequential report that
                // chk_report_1 would give. Before any search dvLoad is null, so ToTable throws and
                // the catch shows the error.
                if (chk_report_1.Checked == false && chk_report_2.Checked == false && chk_report_3.Checked == false && chk_report_4.Checked == false && chk_report_5.Checked == false)
                {
                    csr.report_weight_out_ver2(dvLoad.ToTable(), typeWeight, reportRange);
                }
                    
            }
            catch (Exception ex) { this.ShowError(ex.Message, "BT REPORT"); }
        }

        private void bt_delete_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid does not allow new rows, so this counts only loaded rows. It also
                // returns before an empty weight_no IN list from a zero-row search could be
                // executed.
                if (dataGridView1.Rows.Count <= 0)
                {
                    ShowWarning("ไม่พบรายการที่จะลบ!!!");
                    return;
                }
                // Confirms deleting everything currently listed. A No answer leaves the data
                // untouched.
                if (MessageBox.Show("ต้องการลบรายการชั่ง ที่แสดงในตารางขณะนี้ ใช่หรีอไม่?", "คำเตือน !!!"
                , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Runs the DELETE captured at search time. ExecuteData reports success as a
                    // bool instead of throwing.
                    if (cnn.ExecuteData(sqlForDelete))
                    {
                        ShowMessageDeleteComplete();
                        // Searches again with the same controls so the grid reflects the delete.
                        // This also rebuilds sqlForDelete from whatever rows remain.
                        Loaddata();
                    }
                    else
                    {
                        ShowMessageErrorQuery();
                    }
                }
            }
            catch (Exception ex) { this.ShowError(ex.Message, "BT DELETE"); }
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bt_find_car_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds a one-column lookup list and opens it as a modal picker. On OK, the first
                // selected row's value is copied into the car combo. The search in Loaddata uses
                // that combo text.
                DataTable data1 = new DataTable();
                frm_search frm = new frm_search();
                // Uses the same type and completion filter as the car combo, so the picker offers
                // the same registers.
                if (rdo_buy.Checked)
                {
                    cnn.GetTable("select Distinct(car_register) from tblWeight_6 WHERE (weight_out <> 0) AND weight_type = '" + rdo_buy.Text + "'", ref data1);
                }
                else if (rdo_sale.Checked)
                {
                    cnn.GetTable("select Distinct(car_register) from tblWeight_6 WHERE (weight_out <> 0 ) AND weight_type = '" + rdo_sale.Text + "'", ref data1);
                }
                else
                {
                    cnn.GetTable("select Distinct(car_register) from tblWeight_6 WHERE (weight_out <> 0 ) AND weight_type = '" + rdo_other.Text + "'", ref data1);
                }

                // The column name given to AddColumn, datasort, DataMember and Search1 has to
                // match the single column returned by the query.
                frm.AddColumn("car_register", "ทะเบียนรถ", 330);
                frm.Text = "ค้นหาทะเบียนรถ";
                frm.DataSource = data1;
                frm.datasort = "car_register ASC";
                frm.DataMember = "car_register";
                frm.Search1 = "car_register";
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection dgv;
                    dgv = frm.RowSelect;
                    // Only the first selected row is used, even if the picker returns several.
                    cbo_car_register.Text = dgv[0].Cells["car_register"].Value.ToString();
                }

            }
            catch (Exception ex)
            {
                this.ShowError(ex.Message, "bt_find_customer_Click");
            }
        }

        private void bt_find_customer_Click(object sender, EventArgs e)
        {
            try
            {

                DataTable data1 = new DataTable();
                frm_search frm = new frm_search();
                // Unlike the car picker, this list is not filtered by type or by a recorded out
                // weight. It can offer names that a search for the checked type will not match.
                cnn.GetTable("select Distinct(customer_name) from tblWeight_6", ref data1);

                frm.AddColumn("customer_name", "ชื่อลูกค้า/ผู้ขาย", 330);
                frm.Text = "ค้นหารายการลูกค้า/ผู้ขาย";
                frm.DataSource = data1;
                frm.datasort = "customer_name ASC";
                frm.DataMember = "customer_name";
                frm.Search1 = "customer_name";
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection dgv;
                    dgv = frm.RowSelect;
                    cbo_customer_name.Text = dgv[0].Cells["customer_name"].Value.ToString();
                }

            }
            catch (Exception ex)
            {
                this.ShowError(ex.Message, "bt_find_customer_Click");
            }
        }

        private void txt_find_product_Click(object sender, EventArgs e)
        {
            try
            {

                DataTable data1 = new DataTable();
                frm_search frm = new frm_search();
                // Like the customer picker, this reads every product name in the table regardless
                // of type or completion.
                cnn.GetTable("select Distinct(product_name) from tblWeight_6", ref data1);

                frm.AddColumn("product_name", "ชื่อสินค้า", 330);
                frm.Text = "ค้นหารายการสินค้า";
                frm.DataSource = data1;
                frm.datasort = "product_name ASC";
                frm.DataMember = "product_name";
                frm.Search1 = "product_name";
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection dgv;
                    dgv = frm.RowSelect;
                    cbo_product_name.Text = dgv[0].Cells["product_name"].Value.ToString();
                }

            }
            catch (Exception ex)
            {
                this.ShowError(ex.Message, "txt_find_product_Click");
            }
        }

        private void txt_find_place_Click(object sender, EventArgs e)
        {
            try
            {

                DataTable data1 = new DataTable();
                frm_search frm = new frm_search();
                // Reads every place name in the table. The choice lands in cbo_place_name, which
                // Loaddata reads only while panel_place is visible.
                cnn.GetTable("select Distinct(place_name) from tblWeight_6", ref data1);

                frm.AddColumn("place_name", "ชื่อสถานที่ส่ง", 330);
                frm.Text = "ค้นหารายการสถานที่ส่ง";
                frm.DataSource = data1;
                frm.datasort = "place_name ASC";
                frm.DataMember = "place_name";
                frm.Search1 = "place_name";
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection dgv;
                    dgv = frm.RowSelect;
                    cbo_place_name.Text = dgv[0].Cells["place_name"].Value.ToString();
                }

            }
            catch (Exception ex)
            {
                this.ShowError(ex.Message, "txt_find_place_Click");
            }
        }

        /// <summary>
        /// This handler is wired to rdo_buy and rdo_other. It runs when either becomes checked or
        /// unchecked, then rebuilds the car register list for whichever type is checked at that
        /// moment.
        /// </summary>
        private void rdo_buy_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // rdo_sale has no handler of its own. Checking it unchecks rdo_buy or rdo_other in
                // the shared panel, which raises this event, so the sale branch still runs.
                if (rdo_buy.Checked)
                {
                cnn.AddDataToCombobox(cbo_car_register, "SELECT Distinct(car_register) FROM tblWeight_6 WHERE (weight_out <> 0) AND weight_type = '" + rdo_buy.Text + "' ", "car_register", "car_register");
                }
                else if (rdo_sale.Checked)
                {
                    cnn.AddDataToCombobox(cbo_car_register, "SELECT Distinct(car_register) FROM tblWeight_6 WHERE (weight_out <> 0) AND weight_type = '" + rdo_sale.Text + "'", "car_register", "car_register");
                }
                else
                {
                    cnn.AddDataToCombobox(cbo_car_register, "SELECT Distinct(car_register) FROM tblWeight_6 WHERE (weight_out <> 0) AND weight_type = '" + rdo_other.Text + "'", "car_register", "car_register");
                }
            }
            catch (Exception ex)
            {
                this.ShowError(ex.Message, "rdo_buy_CheckedChanged");
            }
        }

        

        private void tool_car_register_Click(object sender, EventArgs e)
        {
            try
            {
                // The highlighted button marks the active filter. The other four go back to the
                // neutral colour.
                tool_car_register.BackColor = System.Drawing.Color.PowderBlue;
                tool_customer.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_product.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_place.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_datetime.BackColor = System.Drawing.SystemColors.ControlLight;


                // Visibility is the only state Loaddata consults, so showing the car panel makes
                // the next search filter on cbo_car_register. The other combos keep their text but
                // are ignored.
                panel_carregister.Visible = true;
                panel_customer.Visible = false;
                panel_place.Visible = false;
                panel_product.Visible = false;
            }
            catch (Exception ex) { this.ShowError(ex.Message, "tool_car_register_Click"); }
        }

        private void tool_customer_Click(object sender, EventArgs e)
        {
            try
            {
                tool_car_register.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_customer.BackColor = System.Drawing.Color.PowderBlue;
                tool_product.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_place.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_datetime.BackColor = System.Drawing.SystemColors.ControlLight;


                panel_carregister.Visible = false;
                panel_customer.Visible = true;
                panel_place.Visible = false;
                panel_product.Visible = false;
            }
            catch (Exception ex) { this.ShowError(ex.Message, "tool_customer_Click"); }
        }

        private void tool_product_Click(object sender, EventArgs e)
        {
            try
            {
                tool_car_register.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_customer.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_product.BackColor = System.Drawing.Color.PowderBlue;
                tool_place.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_datetime.BackColor = System.Drawing.SystemColors.ControlLight;

                panel_carregister.Visible = false;
                panel_customer.Visible = false;
                panel_product.Visible = true;
                panel_place.Visible = false;
            }
            catch (Exception ex) { this.ShowError(ex.Message, "tool_product_Click"); }
        }

        private void tool_place_Click(object sender, EventArgs e)
        {
            try
            {
                tool_car_register.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_customer.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_product.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_place.BackColor = System.Drawing.Color.PowderBlue;
                tool_datetime.BackColor = System.Drawing.SystemColors.ControlLight;


                panel_carregister.Visible = false;
                panel_customer.Visible = false;
                panel_product.Visible = false;
                panel_place.Visible = true;
            }
            catch (Exception ex) { this.ShowError(ex.Message, "tool_place_Click"); }
        }

        private void tool_datetime_Click(object sender, EventArgs e)
        {
            try
            {
                tool_car_register.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_customer.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_product.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_place.BackColor = System.Drawing.SystemColors.ControlLight;
                tool_datetime.BackColor = System.Drawing.Color.PowderBlue;


                // Hiding all four panels leaves cmdchk empty. The search then filters only by type
                // and date range, using whichever date columns pro_dateType selects.
                panel_carregister.Visible = false;
                panel_customer.Visible = false;
                panel_place.Visible = false;
                panel_product.Visible = false;
            }
            catch (Exception ex) { this.ShowError(ex.Message, "tool_place_Click"); }
        }

        private void us_button_exportExcel_Click(object sender, EventArgs e)
        {
            // Exports the table from the last search, not the current control values.
            cs_weightOutExcelExport.ExportDetail(dtload, cs_weightOutExcelExport.WeightTableKind.Weight6);
        }

        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal: components holds non-control components, and the base
            // call disposes the controls themselves.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The car, customer, product and place panels share the same location and
        /// size and overlay each other, with only the car panel visible at first. rdo_buy starts
        /// checked. The OA date and combined date-time columns are bound but hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_weight_6_report_all));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            panel1 = new System.Windows.Forms.Panel();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            tool_car_register = new System.Windows.Forms.ToolStripButton();
            tool_customer = new System.Windows.Forms.ToolStripButton();
            tool_product = new System.Windows.Forms.ToolStripButton();
            tool_place = new System.Windows.Forms.ToolStripButton();
            tool_datetime = new System.Windows.Forms.ToolStripButton();
            panel4 = new System.Windows.Forms.Panel();
            label5 = new System.Windows.Forms.Label();
            panel_carregister = new System.Windows.Forms.Panel();
            cbo_car_register = new System.Windows.Forms.ComboBox();
            bt_find_car = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            panel_place = new System.Windows.Forms.Panel();
            txt_find_place = new System.Windows.Forms.Button();
            label4 = new System.Windows.Forms.Label();
            cbo_place_name = new System.Windows.Forms.ComboBox();
            panel_customer = new System.Windows.Forms.Panel();
            bt_find_customer = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            cbo_customer_name = new System.Windows.Forms.ComboBox();
            panel2 = new System.Windows.Forms.Panel();
            dtp_time_stop = new System.Windows.Forms.DateTimePicker();
            dtp_time_start = new System.Windows.Forms.DateTimePicker();
            panel_type = new System.Windows.Forms.Panel();
            rdo_sale = new System.Windows.Forms.RadioButton();
            rdo_buy = new System.Windows.Forms.RadioButton();
            bt_search = new System.Windows.Forms.Button();
            label33 = new System.Windows.Forms.Label();
            label32 = new System.Windows.Forms.Label();
            dtp_stop = new System.Windows.Forms.DateTimePicker();
            dtp_start = new System.Windows.Forms.DateTimePicker();
            panel_product = new System.Windows.Forms.Panel();
            txt_find_product = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            cbo_product_name = new System.Windows.Forms.ComboBox();
            bt_exit = new IxraVo.us_button_permission();
            bt_report = new IxraVo.us_button_permission();
            bt_delete = new IxraVo.us_button_permission();
            panel3 = new System.Windows.Forms.Panel();
            chk_report_1 = new System.Windows.Forms.CheckBox();
            chk_report_2 = new System.Windows.Forms.CheckBox();
            chk_report_3 = new System.Windows.Forms.CheckBox();
            chk_report_4 = new System.Windows.Forms.CheckBox();
            chk_report_5 = new System.Windows.Forms.CheckBox();
            us_button_exportExcel = new IxraVo.us_button_permission();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            weight_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            sequence = new System.Windows.Forms.DataGridViewTextBoxColumn();
            car_register = new System.Windows.Forms.DataGridViewTextBoxColumn();
            customer_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            customer_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DateInText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Timetext_in = new System.Windows.Forms.DataGridViewTextBoxColumn();
            weight_in = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DateOutText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Timetext_out = new System.Windows.Forms.DataGridViewTextBoxColumn();
            weight_out = new System.Windows.Forms.DataGridViewTextBoxColumn();
            weight_net = new System.Windows.Forms.DataGridViewTextBoxColumn();
            weight_tare = new System.Windows.Forms.DataGridViewTextBoxColumn();
            weight_total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            weight_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            user_in = new System.Windows.Forms.DataGridViewTextBoxColumn();
            user_out = new System.Windows.Forms.DataGridViewTextBoxColumn();
            product_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            product_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            product_unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            product_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            product_cost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            place_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            place_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            weight_desc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DateOA_In = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DAteOA_Out = new System.Windows.Forms.DataGridViewTextBoxColumn();
            datetime_in = new System.Windows.Forms.DataGridViewTextBoxColumn();
            datetime_out = new System.Windows.Forms.DataGridViewTextBoxColumn();
            toolStrip3 = new System.Windows.Forms.ToolStrip();
            toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            tool_count = new System.Windows.Forms.ToolStripLabel();
            rdo_other = new RadioButton();
            panel1.SuspendLayout();
            toolStrip1.SuspendLayout();
            panel4.SuspendLayout();
            panel_carregister.SuspendLayout();
            panel_place.SuspendLayout();
            panel_customer.SuspendLayout();
            panel2.SuspendLayout();
            panel_type.SuspendLayout();
            panel_product.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridView1)).BeginInit();
            toolStrip3.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(toolStrip1);
            panel1.Location = new System.Drawing.Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(199, 280);
            panel1.TabIndex = 53;
            // 
            // toolStrip1
            // 
            toolStrip1.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tool_car_register, tool_customer, tool_product, tool_place, tool_datetime });
            toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(199, 277);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
            // 
            // tool_car_register
            // 
            tool_car_register.BackColor = System.Drawing.Color.PowderBlue;
            tool_car_register.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tool_car_register.Image = (System.Drawing.Image)resources.GetObject("tool_car_register.Image");
            tool_car_register.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tool_car_register.ImageTransparentColor = System.Drawing.Color.Magenta;
            tool_car_register.Name = "tool_car_register";
            tool_car_register.Size = new System.Drawing.Size(197, 52);
            tool_car_register.Text = "ค้นหาตามทะเบียนรถ";
            tool_car_register.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tool_car_register.Click += tool_car_register_Click;
            // 
            // tool_customer
            // 
            tool_customer.BackColor = System.Drawing.SystemColors.ControlLight;
            tool_customer.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tool_customer.Image = (System.Drawing.Image)resources.GetObject("tool_customer.Image");
            tool_customer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tool_customer.ImageTransparentColor = System.Drawing.Color.Magenta;
            tool_customer.Name = "tool_customer";
            tool_customer.Size = new System.Drawing.Size(197, 52);
            tool_customer.Text = "ค้นหาตามลูกค้า";
            tool_customer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tool_customer.Click += tool_customer_Click;
            // 
            // tool_product
            // 
            tool_product.BackColor = System.Drawing.SystemColors.ControlLight;
            tool_product.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tool_product.Image = (System.Drawing.Image)resources.GetObject("tool_product.Image");
            tool_product.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tool_product.ImageTransparentColor = System.Drawing.Color.Magenta;
            tool_product.Name = "tool_product";
            tool_product.Size = new System.Drawing.Size(197, 52);
            tool_product.Text = "ค้นหาตามสินค้า";
            tool_product.Click += tool_product_Click;
            // 
            // tool_place
            // 
            tool_place.BackColor = System.Drawing.SystemColors.ControlLight;
            tool_place.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tool_place.Image = (System.Drawing.Image)resources.GetObject("tool_place.Image");
            tool_place.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tool_place.ImageTransparentColor = System.Drawing.Color.Magenta;
            tool_place.Name = "tool_place";
            tool_place.Size = new System.Drawing.Size(197, 52);
            tool_place.Text = "ค้นหาตามสถานที่ส่ง";
            tool_place.Click += tool_place_Click;
            // 
            // tool_datetime
            // 
            tool_datetime.BackColor = System.Drawing.SystemColors.ControlLight;
            tool_datetime.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tool_datetime.Image = (System.Drawing.Image)resources.GetObject("tool_datetime.Image");
            tool_datetime.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            tool_datetime.ImageTransparentColor = System.Drawing.Color.Magenta;
            tool_datetime.Name = "tool_datetime";
            tool_datetime.Size = new System.Drawing.Size(197, 52);
            tool_datetime.Text = "ค้นหาตามวันที่ชั่งเข้า";
            tool_datetime.Click += tool_datetime_Click;
            // 
            // panel4
            // 
            panel4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel4.Controls.Add(label5);
            panel4.Controls.Add(panel_carregister);
            panel4.Controls.Add(panel_place);
            panel4.Controls.Add(panel_customer);
            panel4.Controls.Add(panel2);
            panel4.Controls.Add(toolStrip3);
            panel4.Controls.Add(panel_product);
            panel4.Location = new System.Drawing.Point(217, 12);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(1121, 106);
            panel4.TabIndex = 54;
            // 
            // label5
            // 
            label5.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            label5.ForeColor = System.Drawing.Color.Teal;
            label5.Location = new System.Drawing.Point(948, 50);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(167, 38);
            label5.TabIndex = 37;
            label5.Text = "รายงานการชั่งน้ำหนัก";
            // 
            // panel_carregister
            // 
            panel_carregister.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel_carregister.Controls.Add(cbo_car_register);
            panel_carregister.Controls.Add(bt_find_car);
            panel_carregister.Controls.Add(label1);
            panel_carregister.Location = new System.Drawing.Point(12, 35);
            panel_carregister.Name = "panel_carregister";
            panel_carregister.Size = new System.Drawing.Size(344, 61);
            panel_carregister.TabIndex = 34;
            // 
            // cbo_car_register
            // 
            cbo_car_register.FormattingEnabled = true;
            cbo_car_register.Location = new System.Drawing.Point(100, 20);
            cbo_car_register.Name = "cbo_car_register";
            cbo_car_register.Size = new System.Drawing.Size(180, 21);
            cbo_car_register.TabIndex = 35;
            // 
            // bt_find_car
            // 
            bt_find_car.Image = (System.Drawing.Image)resources.GetObject("bt_find_car.Image");
            bt_find_car.Location = new System.Drawing.Point(286, 19);
            bt_find_car.Name = "bt_find_car";
            bt_find_car.Size = new System.Drawing.Size(31, 23);
            bt_find_car.TabIndex = 34;
            bt_find_car.TabStop = false;
            bt_find_car.UseVisualStyleBackColor = true;
            bt_find_car.Click += bt_find_car_Click;
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            label1.Location = new System.Drawing.Point(11, 20);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(83, 20);
            label1.TabIndex = 33;
            label1.Text = "ทะเบียนรถ";
            label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel_place
            // 
            panel_place.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel_place.Controls.Add(txt_find_place);
            panel_place.Controls.Add(label4);
            panel_place.Controls.Add(cbo_place_name);
            panel_place.Location = new System.Drawing.Point(12, 35);
            panel_place.Name = "panel_place";
            panel_place.Size = new System.Drawing.Size(344, 61);
            panel_place.TabIndex = 57;
            panel_place.Visible = false;
            // 
            // txt_find_place
            // 
            txt_find_place.Image = (System.Drawing.Image)resources.GetObject("txt_find_place.Image");
            txt_find_place.Location = new System.Drawing.Point(286, 19);
            txt_find_place.Name = "txt_find_place";
            txt_find_place.Size = new System.Drawing.Size(31, 23);
            txt_find_place.TabIndex = 34;
            txt_find_place.TabStop = false;
            txt_find_place.UseVisualStyleBackColor = true;
            txt_find_place.Click += txt_find_place_Click;
            // 
            // label4
            // 
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            label4.Location = new System.Drawing.Point(11, 20);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(83, 20);
            label4.TabIndex = 33;
            label4.Text = "ชื่อสถานที่ส่ง";
            label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cbo_place_name
            // 
            cbo_place_name.FormattingEnabled = true;
            cbo_place_name.Location = new System.Drawing.Point(100, 20);
            cbo_place_name.Name = "cbo_place_name";
            cbo_place_name.Size = new System.Drawing.Size(180, 21);
            cbo_place_name.TabIndex = 13;
            // 
            // panel_customer
            // 
            panel_customer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel_customer.Controls.Add(bt_find_customer);
            panel_customer.Controls.Add(label2);
            panel_customer.Controls.Add(cbo_customer_name);
            panel_customer.Location = new System.Drawing.Point(12, 35);
            panel_customer.Name = "panel_customer";
            panel_customer.Size = new System.Drawing.Size(344, 61);
            panel_customer.TabIndex = 55;
            panel_customer.Visible = false;
            // 
            // bt_find_customer
            // 
            bt_find_customer.Image = (System.Drawing.Image)resources.GetObject("bt_find_customer.Image");
            bt_find_customer.Location = new System.Drawing.Point(286, 19);
            bt_find_customer.Name = "bt_find_customer";
            bt_find_customer.Size = new System.Drawing.Size(31, 23);
            bt_find_customer.TabIndex = 34;
            bt_find_customer.TabStop = false;
            bt_find_customer.UseVisualStyleBackColor = true;
            bt_find_customer.Click += bt_find_customer_Click;
            // 
            // label2
            // 
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            label2.Location = new System.Drawing.Point(11, 20);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(83, 20);
            label2.TabIndex = 33;
            label2.Text = "ชื่อลูกค้า";
            label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cbo_customer_name
            // 
            cbo_customer_name.FormattingEnabled = true;
            cbo_customer_name.Location = new System.Drawing.Point(100, 20);
            cbo_customer_name.Name = "cbo_customer_name";
            cbo_customer_name.Size = new System.Drawing.Size(180, 21);
            cbo_customer_name.TabIndex = 13;
            // 
            // panel2
            // 
            panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel2.Controls.Add(dtp_time_stop);
            panel2.Controls.Add(dtp_time_start);
            panel2.Controls.Add(panel_type);
            panel2.Controls.Add(bt_search);
            panel2.Controls.Add(label33);
            panel2.Controls.Add(label32);
            panel2.Controls.Add(dtp_stop);
            panel2.Controls.Add(dtp_start);
            panel2.Location = new System.Drawing.Point(362, 35);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(580, 61);
            panel2.TabIndex = 35;
            // 
            // dtp_time_stop
            // 
            dtp_time_stop.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            dtp_time_stop.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            dtp_time_stop.Location = new System.Drawing.Point(365, 32);
            dtp_time_stop.Name = "dtp_time_stop";
            dtp_time_stop.ShowUpDown = true;
            dtp_time_stop.Size = new System.Drawing.Size(70, 20);
            dtp_time_stop.TabIndex = 40;
            dtp_time_stop.Value = new System.DateTime(2015, 10, 24, 23, 59, 59, 0);
            // 
            // dtp_time_start
            // 
            dtp_time_start.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            dtp_time_start.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            dtp_time_start.Location = new System.Drawing.Point(365, 5);
            dtp_time_start.Name = "dtp_time_start";
            dtp_time_start.ShowUpDown = true;
            dtp_time_start.Size = new System.Drawing.Size(70, 20);
            dtp_time_start.TabIndex = 39;
            dtp_time_start.Value = new System.DateTime(2015, 10, 24, 0, 0, 1, 0);
            // 
            // panel_type
            // 
            panel_type.BackColor = System.Drawing.SystemColors.Control;
            panel_type.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel_type.Controls.Add(rdo_other);
            panel_type.Controls.Add(rdo_sale);
            panel_type.Controls.Add(rdo_buy);
            panel_type.Location = new System.Drawing.Point(3, 3);
            panel_type.Name = "panel_type";
            panel_type.Size = new System.Drawing.Size(142, 53);
            panel_type.TabIndex = 38;
            // 
            // rdo_sale
            // 
            rdo_sale.AutoSize = true;
            rdo_sale.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 222);
            rdo_sale.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            rdo_sale.Location = new System.Drawing.Point(74, 4);
            rdo_sale.Name = "rdo_sale";
            rdo_sale.Size = new System.Drawing.Size(51, 22);
            rdo_sale.TabIndex = 9;
            rdo_sale.Text = "ขาย";
            rdo_sale.UseVisualStyleBackColor = true;
            // 
            // rdo_buy
            // 
            rdo_buy.AutoSize = true;
            rdo_buy.Checked = true;
            rdo_buy.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 222);
            rdo_buy.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            rdo_buy.Location = new System.Drawing.Point(23, 4);
            rdo_buy.Name = "rdo_buy";
            rdo_buy.Size = new System.Drawing.Size(45, 22);
            rdo_buy.TabIndex = 8;
            rdo_buy.TabStop = true;
            rdo_buy.Text = "ซื้อ";
            rdo_buy.UseVisualStyleBackColor = true;
            rdo_buy.CheckedChanged += rdo_buy_CheckedChanged;
            // 
            // bt_search
            // 
            bt_search.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            bt_search.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            bt_search.Image = (System.Drawing.Image)resources.GetObject("bt_search.Image");
            bt_search.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            bt_search.Location = new System.Drawing.Point(443, 6);
            bt_search.Name = "bt_search";
            bt_search.Size = new System.Drawing.Size(126, 48);
            bt_search.TabIndex = 34;
            bt_search.Text = "SEARCH";
            bt_search.UseVisualStyleBackColor = true;
            bt_search.Click += bt_search_Click;
            // 
            // label33
            // 
            label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            label33.Location = new System.Drawing.Point(151, 32);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(83, 20);
            label33.TabIndex = 32;
            label33.Text = "วันที่สิ้นสุด";
            // 
            // label32
            // 
            label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            label32.Location = new System.Drawing.Point(151, 5);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(83, 20);
            label32.TabIndex = 31;
            label32.Text = "วันที่เริ่มต้น";
            // 
            // dtp_stop
            // 
            dtp_stop.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            dtp_stop.Location = new System.Drawing.Point(236, 32);
            dtp_stop.Name = "dtp_stop";
            dtp_stop.Size = new System.Drawing.Size(123, 20);
            dtp_stop.TabIndex = 30;
            // 
            // dtp_start
            // 
            dtp_start.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            dtp_start.Location = new System.Drawing.Point(236, 5);
            dtp_start.Name = "dtp_start";
            dtp_start.Size = new System.Drawing.Size(123, 20);
            dtp_start.TabIndex = 29;
            // 
            // panel_product
            // 
            panel_product.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel_product.Controls.Add(txt_find_product);
            panel_product.Controls.Add(label3);
            panel_product.Controls.Add(cbo_product_name);
            panel_product.Location = new System.Drawing.Point(12, 35);
            panel_product.Name = "panel_product";
            panel_product.Size = new System.Drawing.Size(344, 61);
            panel_product.TabIndex = 56;
            panel_product.Visible = false;
            // 
            // txt_find_product
            // 
            txt_find_product.Image = (System.Drawing.Image)resources.GetObject("txt_find_product.Image");
            txt_find_product.Location = new System.Drawing.Point(286, 19);
            txt_find_product.Name = "txt_find_product";
            txt_find_product.Size = new System.Drawing.Size(31, 23);
            txt_find_product.TabIndex = 34;
            txt_find_product.TabStop = false;
            txt_find_product.UseVisualStyleBackColor = true;
            txt_find_product.Click += txt_find_product_Click;
            // 
            // label3
            // 
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            label3.Location = new System.Drawing.Point(11, 20);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(83, 20);
            label3.TabIndex = 33;
            label3.Text = "ชื่อสินค้า";
            label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cbo_product_name
            // 
            cbo_product_name.FormattingEnabled = true;
            cbo_product_name.Location = new System.Drawing.Point(100, 20);
            cbo_product_name.Name = "cbo_product_name";
            cbo_product_name.Size = new System.Drawing.Size(180, 21);
            cbo_product_name.TabIndex = 13;
            // 
            // bt_exit
            // 
            bt_exit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            bt_exit.BackColor = System.Drawing.SystemColors.Control;
            bt_exit.Cursor = System.Windows.Forms.Cursors.Hand;
            bt_exit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            bt_exit.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            bt_exit.Image = (System.Drawing.Image)resources.GetObject("bt_exit.Image");
            bt_exit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            bt_exit.Location = new System.Drawing.Point(868, 519);
            bt_exit.Name = "bt_exit";
            bt_exit.Size = new System.Drawing.Size(138, 61);
            bt_exit.TabIndex = 60;
            bt_exit.Text = "ออกจากเมนู";
            bt_exit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            bt_exit.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.ExitButton;
            bt_exit.UseVisualStyleBackColor = true;
            bt_exit.Click += bt_exit_Click;
            // 
            // bt_report
            // 
            bt_report.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            bt_report.BackColor = System.Drawing.SystemColors.Control;
            bt_report.Cursor = System.Windows.Forms.Cursors.Hand;
            bt_report.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            bt_report.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            bt_report.Image = (System.Drawing.Image)resources.GetObject("bt_report.Image");
            bt_report.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            bt_report.Location = new System.Drawing.Point(436, 519);
            bt_report.Name = "bt_report";
            bt_report.Size = new System.Drawing.Size(138, 61);
            bt_report.TabIndex = 59;
            bt_report.Text = "รายงาน";
            bt_report.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            bt_report.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.PrintButton;
            bt_report.UseVisualStyleBackColor = true;
            bt_report.Click += bt_report_Click;
            // 
            // bt_delete
            // 
            bt_delete.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            bt_delete.BackColor = System.Drawing.SystemColors.Control;
            bt_delete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            bt_delete.Cursor = System.Windows.Forms.Cursors.Hand;
            bt_delete.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            bt_delete.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            bt_delete.Image = (System.Drawing.Image)resources.GetObject("bt_delete.Image");
            bt_delete.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            bt_delete.Location = new System.Drawing.Point(724, 519);
            bt_delete.Name = "bt_delete";
            bt_delete.Size = new System.Drawing.Size(138, 61);
            bt_delete.TabIndex = 58;
            bt_delete.Text = "ลบรายการ";
            bt_delete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            bt_delete.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.DeleteButton;
            bt_delete.UseVisualStyleBackColor = true;
            bt_delete.Click += bt_delete_Click;
            // 
            // panel3
            // 
            panel3.BackgroundImage = (System.Drawing.Image)resources.GetObject("panel3.BackgroundImage");
            panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            panel3.Location = new System.Drawing.Point(12, 315);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(199, 18);
            panel3.TabIndex = 61;
            // 
            // chk_report_1
            // 
            chk_report_1.AutoSize = true;
            chk_report_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            chk_report_1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            chk_report_1.Location = new System.Drawing.Point(12, 350);
            chk_report_1.Name = "chk_report_1";
            chk_report_1.Size = new System.Drawing.Size(161, 22);
            chk_report_1.TabIndex = 62;
            chk_report_1.Text = "รายงาน ตามลำดับการชั่ง";
            chk_report_1.UseVisualStyleBackColor = true;
            // 
            // chk_report_2
            // 
            chk_report_2.AutoSize = true;
            chk_report_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            chk_report_2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            chk_report_2.Location = new System.Drawing.Point(12, 376);
            chk_report_2.Name = "chk_report_2";
            chk_report_2.Size = new System.Drawing.Size(150, 22);
            chk_report_2.TabIndex = 63;
            chk_report_2.Text = "รายงาน แยกตามลูกค้า";
            chk_report_2.UseVisualStyleBackColor = true;
            // 
            // chk_report_3
            // 
            chk_report_3.AutoSize = true;
            chk_report_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            chk_report_3.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            chk_report_3.Location = new System.Drawing.Point(12, 402);
            chk_report_3.Name = "chk_report_3";
            chk_report_3.Size = new System.Drawing.Size(152, 22);
            chk_report_3.TabIndex = 64;
            chk_report_3.Text = "รายงาน แยกตามสินค้า";
            chk_report_3.UseVisualStyleBackColor = true;
            // 
            // chk_report_4
            // 
            chk_report_4.AutoSize = true;
            chk_report_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            chk_report_4.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            chk_report_4.Location = new System.Drawing.Point(12, 428);
            chk_report_4.Name = "chk_report_4";
            chk_report_4.Size = new System.Drawing.Size(175, 22);
            chk_report_4.TabIndex = 65;
            chk_report_4.Text = "รายงาน แยกตามสถานที่ส่ง";
            chk_report_4.UseVisualStyleBackColor = true;
            // 
            // chk_report_5
            // 
            chk_report_5.AutoSize = true;
            chk_report_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            chk_report_5.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            chk_report_5.Location = new System.Drawing.Point(12, 454);
            chk_report_5.Name = "chk_report_5";
            chk_report_5.Size = new System.Drawing.Size(204, 22);
            chk_report_5.TabIndex = 66;
            chk_report_5.Text = "รายงาน แยกตามลูกค้าและสินค้า";
            chk_report_5.UseVisualStyleBackColor = true;
            // 
            // us_button_exportExcel
            // 
            us_button_exportExcel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            us_button_exportExcel.BackColor = System.Drawing.SystemColors.Control;
            us_button_exportExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            us_button_exportExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 222);
            us_button_exportExcel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            us_button_exportExcel.Image = (System.Drawing.Image)resources.GetObject("us_button_exportExcel.Image");
            us_button_exportExcel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            us_button_exportExcel.Location = new System.Drawing.Point(580, 519);
            us_button_exportExcel.Name = "us_button_exportExcel";
            us_button_exportExcel.Size = new System.Drawing.Size(138, 61);
            us_button_exportExcel.TabIndex = 67;
            us_button_exportExcel.Text = "Excel Export";
            us_button_exportExcel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            us_button_exportExcel.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.PrintButton;
            us_button_exportExcel.UseVisualStyleBackColor = true;
            us_button_exportExcel.Click += us_button_exportExcel_Click;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 222);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { weight_no, sequence, car_register, customer_id, customer_name, DateInText, Timetext_in, weight_in, DateOutText, Timetext_out, weight_out, weight_net, weight_tare, weight_total, price, weight_type, user_in, user_out, product_id, product_name, product_unit, product_amount, product_cost, place_id, place_name, weight_desc, DateOA_In, DAteOA_Out, datetime_in, datetime_out });
            dataGridView1.EnableHeadersVisualStyles = false;
            dataGridView1.Location = new System.Drawing.Point(217, 124);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new System.Drawing.Size(1121, 389);
            dataGridView1.TabIndex = 68;
            // 
            // weight_no
            // 
            weight_no.DataPropertyName = "weight_no";
            weight_no.HeaderText = "ลำดับรวม";
            weight_no.Name = "weight_no";
            weight_no.ReadOnly = true;
            weight_no.Width = 85;
            // 
            // sequence
            // 
            sequence.DataPropertyName = "sequence";
            sequence.HeaderText = "ลำดับ/วัน";
            sequence.Name = "sequence";
            sequence.ReadOnly = true;
            sequence.Width = 80;
            // 
            // car_register
            // 
            car_register.DataPropertyName = "car_register";
            car_register.HeaderText = "ทะเบียนรถ";
            car_register.Name = "car_register";
            car_register.ReadOnly = true;
            // 
            // customer_id
            // 
            customer_id.DataPropertyName = "customer_id";
            customer_id.HeaderText = "รหัสลูกค้า";
            customer_id.Name = "customer_id";
            customer_id.ReadOnly = true;
            customer_id.Visible = false;
            // 
            // customer_name
            // 
            customer_name.DataPropertyName = "customer_name";
            customer_name.HeaderText = "ชื่อลูกค้า";
            customer_name.Name = "customer_name";
            customer_name.ReadOnly = true;
            customer_name.Width = 200;
            // 
            // DateInText
            // 
            DateInText.DataPropertyName = "DateInText";
            DateInText.HeaderText = "วันที่เข้า";
            DateInText.Name = "DateInText";
            DateInText.ReadOnly = true;
            // 
            // Timetext_in
            // 
            Timetext_in.DataPropertyName = "Timetext_in";
            Timetext_in.HeaderText = "เวลาเข้า";
            Timetext_in.Name = "Timetext_in";
            Timetext_in.ReadOnly = true;
            // 
            // weight_in
            // 
            weight_in.DataPropertyName = "weight_in";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            weight_in.DefaultCellStyle = dataGridViewCellStyle3;
            weight_in.HeaderText = "นน.เข้า";
            weight_in.Name = "weight_in";
            weight_in.ReadOnly = true;
            // 
            // DateOutText
            // 
            DateOutText.DataPropertyName = "DateOutText";
            DateOutText.HeaderText = "วันที่ออก";
            DateOutText.Name = "DateOutText";
            DateOutText.ReadOnly = true;
            // 
            // Timetext_out
            // 
            Timetext_out.DataPropertyName = "Timetext_out";
            Timetext_out.HeaderText = "เวลาออก";
            Timetext_out.Name = "Timetext_out";
            Timetext_out.ReadOnly = true;
            // 
            // weight_out
            // 
            weight_out.DataPropertyName = "weight_out";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            weight_out.DefaultCellStyle = dataGridViewCellStyle4;
            weight_out.HeaderText = "นน.ออก";
            weight_out.Name = "weight_out";
            weight_out.ReadOnly = true;
            // 
            // weight_net
            // 
            weight_net.DataPropertyName = "weight_net";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            weight_net.DefaultCellStyle = dataGridViewCellStyle5;
            weight_net.HeaderText = "นน.สุทธิ";
            weight_net.Name = "weight_net";
            weight_net.ReadOnly = true;
            // 
            // weight_tare
            // 
            weight_tare.DataPropertyName = "weight_tare";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            weight_tare.DefaultCellStyle = dataGridViewCellStyle6;
            weight_tare.HeaderText = "นน.หัก";
            weight_tare.Name = "weight_tare";
            weight_tare.ReadOnly = true;
            // 
            // weight_total
            // 
            weight_total.DataPropertyName = "weight_total";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            weight_total.DefaultCellStyle = dataGridViewCellStyle7;
            weight_total.HeaderText = "นน.คงเหลือ";
            weight_total.Name = "weight_total";
            weight_total.ReadOnly = true;
            // 
            // price
            // 
            price.DataPropertyName = "price";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            price.DefaultCellStyle = dataGridViewCellStyle8;
            price.HeaderText = "ราคา";
            price.Name = "price";
            price.ReadOnly = true;
            // 
            // weight_type
            // 
            weight_type.DataPropertyName = "weight_type";
            weight_type.HeaderText = "ประเภท";
            weight_type.Name = "weight_type";
            weight_type.ReadOnly = true;
            weight_type.Width = 70;
            // 
            // user_in
            // 
            user_in.DataPropertyName = "user_in";
            user_in.HeaderText = "ชื่อผู้ชั่งเข้า";
            user_in.Name = "user_in";
            user_in.ReadOnly = true;
            // 
            // user_out
            // 
            user_out.DataPropertyName = "user_out";
            user_out.HeaderText = "ชื่อผู้ชั่งออก";
            user_out.Name = "user_out";
            user_out.ReadOnly = true;
            // 
            // product_id
            // 
            product_id.DataPropertyName = "product_id";
            product_id.HeaderText = "รหัสสินค้า";
            product_id.Name = "product_id";
            product_id.ReadOnly = true;
            // 
            // product_name
            // 
            product_name.DataPropertyName = "product_name";
            product_name.HeaderText = "ชื่อสินค้า";
            product_name.Name = "product_name";
            product_name.ReadOnly = true;
            product_name.Width = 200;
            // 
            // product_unit
            // 
            product_unit.DataPropertyName = "product_unit";
            product_unit.HeaderText = "หน่วย";
            product_unit.Name = "product_unit";
            product_unit.ReadOnly = true;
            // 
            // product_amount
            // 
            product_amount.DataPropertyName = "product_amount";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            product_amount.DefaultCellStyle = dataGridViewCellStyle9;
            product_amount.HeaderText = "นน./หน่วย";
            product_amount.Name = "product_amount";
            product_amount.ReadOnly = true;
            // 
            // product_cost
            // 
            product_cost.DataPropertyName = "product_cost";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            product_cost.DefaultCellStyle = dataGridViewCellStyle10;
            product_cost.HeaderText = "ราคา/กก.";
            product_cost.Name = "product_cost";
            product_cost.ReadOnly = true;
            // 
            // place_id
            // 
            place_id.DataPropertyName = "place_id";
            place_id.HeaderText = "รหัสสถานที่";
            place_id.Name = "place_id";
            place_id.ReadOnly = true;
            // 
            // place_name
            // 
            place_name.DataPropertyName = "place_name";
            place_name.HeaderText = "ชื่อสถานที่";
            place_name.Name = "place_name";
            place_name.ReadOnly = true;
            place_name.Width = 200;
            // 
            // weight_desc
            // 
            weight_desc.DataPropertyName = "weight_desc";
            weight_desc.HeaderText = "หมายเหตุ";
            weight_desc.Name = "weight_desc";
            weight_desc.ReadOnly = true;
            weight_desc.Width = 200;
            // 
            // DateOA_In
            // 
            DateOA_In.DataPropertyName = "DateOA_In";
            DateOA_In.HeaderText = "วันที่เวลาเข้า";
            DateOA_In.Name = "DateOA_In";
            DateOA_In.ReadOnly = true;
            DateOA_In.Visible = false;
            // 
            // DAteOA_Out
            // 
            DAteOA_Out.DataPropertyName = "DAteOA_Out";
            DAteOA_Out.HeaderText = "วันที่เวลาออก";
            DAteOA_Out.Name = "DAteOA_Out";
            DAteOA_Out.ReadOnly = true;
            DAteOA_Out.Visible = false;
            // 
            // datetime_in
            // 
            datetime_in.DataPropertyName = "datetime_in";
            datetime_in.HeaderText = "วันที่เวลาเข้า";
            datetime_in.Name = "datetime_in";
            datetime_in.ReadOnly = true;
            datetime_in.Visible = false;
            datetime_in.Width = 120;
            // 
            // datetime_out
            // 
            datetime_out.DataPropertyName = "datetime_out";
            datetime_out.HeaderText = "วันที่เวลาออก";
            datetime_out.Name = "datetime_out";
            datetime_out.ReadOnly = true;
            datetime_out.Visible = false;
            datetime_out.Width = 120;
            // 
            // toolStrip3
            // 
            toolStrip3.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripLabel3, tool_count });
            toolStrip3.Location = new System.Drawing.Point(0, 0);
            toolStrip3.Name = "toolStrip3";
            toolStrip3.Size = new System.Drawing.Size(1119, 25);
            toolStrip3.TabIndex = 2;
            toolStrip3.Text = "toolStrip3";
            // 
            // toolStripLabel3
            // 
            toolStripLabel3.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            toolStripLabel3.ForeColor = System.Drawing.Color.FromArgb(192, 255, 255);
            toolStripLabel3.Name = "toolStripLabel3";
            toolStripLabel3.Size = new System.Drawing.Size(76, 22);
            toolStripLabel3.Text = "ค้นหาข้อมูล";
            // 
            // tool_count
            // 
            tool_count.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            tool_count.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tool_count.ForeColor = System.Drawing.Color.FromArgb(192, 255, 255);
            tool_count.Name = "tool_count";
            tool_count.Size = new System.Drawing.Size(108, 22);
            tool_count.Text = "จำนวน 0 รายการ";
            // 
            // rdo_other
            // 
            rdo_other.AutoSize = true;
            rdo_other.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 222);
            rdo_other.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            rdo_other.Location = new System.Drawing.Point(23, 26);
            rdo_other.Name = "rdo_other";
            rdo_other.Size = new System.Drawing.Size(62, 22);
            rdo_other.TabIndex = 11;
            rdo_other.Text = "ทั่วไป";
            rdo_other.UseVisualStyleBackColor = true;
            rdo_other.CheckedChanged += rdo_buy_CheckedChanged;
            // 
            // frm_weight_6_report_all
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1350, 585);
            Controls.Add(dataGridView1);
            Controls.Add(us_button_exportExcel);
            Controls.Add(chk_report_5);
            Controls.Add(chk_report_4);
            Controls.Add(chk_report_3);
            Controls.Add(chk_report_2);
            Controls.Add(chk_report_1);
            Controls.Add(panel3);
            Controls.Add(bt_exit);
            Controls.Add(bt_delete);
            Controls.Add(bt_report);
            Controls.Add(panel4);
            Controls.Add(panel1);
            Name = "frm_weight_6_report_all";
            Text = "รายงานการชั่ง";
            Load += frm_weight_6_report_all_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel_carregister.ResumeLayout(false);
            panel_place.ResumeLayout(false);
            panel_customer.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel_type.ResumeLayout(false);
            panel_type.PerformLayout();
            panel_product.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dataGridView1)).EndInit();
            toolStrip3.ResumeLayout(false);
            toolStrip3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// Designer-created controls that code in this form reads or toggles.
        /// </summary>
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ToolStripButton tool_car_register;
        private ToolStripButton tool_customer;
        private ToolStripButton tool_product;
        private Panel panel4;
        private ToolStrip toolStrip3;
        private ToolStripLabel toolStripLabel3;
        private Label label33;
        private Label label32;
        private DateTimePicker dtp_stop;
        private DateTimePicker dtp_start;
        /// <summary>
        /// The four filter panels. Their Visible flags, set only by the toolstrip handlers, decide
        /// which condition Loaddata adds.
        /// </summary>
        private Panel panel_carregister;
        private Button bt_search;
        private Label label1;
        private Panel panel_customer;
        private Label label2;
        private ComboBox cbo_customer_name;
        private Panel panel_product;
        private Label label3;
        private ComboBox cbo_product_name;
        private IxraVo.us_button_permission bt_report;
        private IxraVo.us_button_permission bt_delete;
        private IxraVo.us_button_permission bt_exit;
        private Panel panel_place;
        private Label label4;
        private ComboBox cbo_place_name;
        private Button bt_find_car;
        private Button bt_find_customer;
        private Button txt_find_product;
        private Button txt_find_place;
        private ToolStripButton tool_place;
        private Label label5;
        private Panel panel3;
        private Panel panel_type;
        private RadioButton rdo_sale;
        private RadioButton rdo_buy;
        private Panel panel2;
        /// <summary>
        /// The report selectors read by bt_report_Click, one report per checked box.
        /// </summary>
        private CheckBox chk_report_1;
        private CheckBox chk_report_2;
        private CheckBox chk_report_3;
        private CheckBox chk_report_4;
        private CheckBox chk_report_5;
        /// <summary>
        /// Filled at load and on type change. Loaddata reads its Text, so typed text that is not in
        /// the list is also accepted.
        /// </summary>
        private ComboBox cbo_car_register;
        private DateTimePicker dtp_time_stop;
        private DateTimePicker dtp_time_start;
        /// <summary>
        /// Selects date-only searching by hiding all four filter panels.
        /// </summary>
        private ToolStripButton tool_datetime;
        /// <summary>
        /// Shows the row count written by Loaddata after each search.
        /// </summary>
        private ToolStripLabel tool_count;
    }
}
