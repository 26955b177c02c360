/*
 * Runs a truck-scale weighing screen. It reads the indicator through us_weight1, puts a stable
 * reading into the in or out weight, works out net weight, deductions and price, and saves the
 * record to tblWeight_4. cs_projct.pro_weightType picks the mode. In single mode one save writes
 * both weights. In two-step mode the first save inserts a row with weight_out 0, and the second
 * save updates that row, found again by car register. The shared state is held in controls:
 * bt_weight disabled means a reading is waiting to be saved, and the text of lbl_weight_count
 * picks the step. Numbers live as formatted label text that is parsed again, and TextChanged
 * handlers chain deduction boxes into tare totals, then into lbl_weight_total and Calmoney.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JallaRel;

namespace TruckSTD_weight
{
    public partial class frm_weight_4 : frm_temp
    {
        /// <summary>
        /// Whether the loaded product has its humidity deduction counted. LoadProduct and
        /// LoadProduct_Readonly set it from the product's chk_humidity column. The tare and kg
        /// TextChanged handlers treat humidity kg as zero while it is false. bt_new_Click does not
        /// reset it, so it keeps the last loaded product's value until another product is loaded.
        /// </summary>
        private bool check_humidity;
        /// <summary>
        /// Counterpart of check_humidity for the adulteration deduction. It is set by the same two
        /// product loaders and read by the same three TextChanged handlers, which treat
        /// adulteration kg as zero while it is false.
        /// </summary>
        private bool check_adulteration;
        /// <summary>
        /// Weight type code written into the saved row. LoadCar fills it from a pending record.
        /// bt_save_Click then always overwrites it from the radio buttons through
        /// ResolveSelectedType, so the radios decide the saved value.
        /// </summary>
        private string save_weight_type = "";

        public frm_weight_4()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted SQL literal. Null becomes empty, and each
        /// quote is doubled, so AB'12 becomes AB''12. Every query in this form that takes typed
        /// text as a string key runs through it. Numeric keys such as weight_no are concatenated
        /// without it.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Sets up the form once: permission buttons, the serial indicator, the clock timer and
        /// tare editing. It then runs the same reset as the clear button to fill the combos and the
        /// numbers. Any exception is reported through ShowError and the form stays open.
        /// </summary>
        private void frm_weight_4_Load(object sender, EventArgs e)
        {
            try
            {
                // Hands the cs_projct permission flags to the base form's setbuttonForm.
                // cs_projct.use_weight is also what bt_new_Click and LoadCar use to re-enable
                // bt_weight.
                setbuttonForm(cs_projct.use_delete, cs_projct.use_save, cs_projct.use_edit, cs_projct.use_slip, cs_projct.use_report, cs_projct.use_weight, true, true, true);
                // Opens the port with the configured port name, baud rate, data bits, parity and
                // stop bits, then copies the indicator settings. StartT is called only after all
                // of these are assigned.
                us_weight1.OpenPort(cs_projct.Comname, cs_projct.Buadrate, cs_projct.databit, cs_projct.ParityBit, cs_projct.stopbit);
                us_weight1.timeSleep = cs_projct.time_sleep;
                us_weight1.indicatorName = cs_projct.Indicator_name;
                us_weight1.typeW = cs_projct.Indicator_type;
                us_weight1.code1 = cs_projct.code1;
                us_weight1.code2 = cs_projct.code2;
                us_weight1.point_tidlob = cs_projct.point_tidlob;
                us_weight1.lobning = cs_projct.lob_ning;
                us_weight1.lobmaining = cs_projct.lob_maining;
                us_weight1.StartT();
                // The designer sets Interval to 1000, so timer1_Tick refreshes the OA date labels
                // once a second while the form is open.
                timer1.Enabled = true;
                // The test input box placed beside the buttons is hidden for normal use.
                txi_weight_test.Visible = false;
                // pro_tareWeight decides whether the operator may type a tare. Silver marks the
                // caption as editable and Gainsboro as read-only. With read-only tare, its value
                // still comes from a loaded record or from the "0" that bt_save_Click writes into
                // an empty box.
                if (cs_projct.pro_tareWeight)
                {
                    lb_weight_tare.BackColor = Color.Silver;
                    txi_weight_tare.ReadOnly = false;
                }
                else
                {
                    lb_weight_tare.BackColor = Color.Gainsboro;
                    txi_weight_tare.ReadOnly = true;
                }
                // Reuses the clear button's handler, so the load path and the clear path leave the
                // form in the same state.
                bt_new_Click(sender, e);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "FRM LOAD");
            }
        }
        #region รับน้ำหนัก

        /// <summary>
        /// Captures the current indicator reading into the in or out weight. It requires a car
        /// register, a non-idle reading and a stable scale, in that order. LoadCar runs first
        /// because it decides whether this car is on its first or second weighing, and it also
        /// resets fields and re-enables bt_weight.
        /// </summary>
        private void bt_weight_Click(object sender, EventArgs e)
        {
            try
            {
                // The Trim check alone also covers the empty string, so a register made only of
                // spaces is rejected too.
                if(cbo_car_register.Text == "" ||  cbo_car_register.Text.Trim() == "")
                {
                    ShowWarning("กรุณากรอกทะเบียนรถ ก่อน!!!");
                    cbo_car_register.Focus();
                    return;
                }
                // "-----" is the indicator's idle text, which bt_new_Click also sets through
                // valueDefault. A zero or empty reading is treated the same as no reading.
                if (us_weight1.weight_ok == "-----" || us_weight1.weight_ok == "0" || us_weight1.weight_ok == "")
                {
                    ShowWarning("กรุณารับน้ำหนัก ก่อน!!!");
                    cbo_car_register.Focus();
                    return;
                }
                double w = Convert.ToDouble(us_weight1.weight_ok);
                // Stability is checked after the parse, so a non-numeric reading fails before the
                // stability message could appear.
                if (us_weight1.stable == false)
                {
                    ShowWarning("กรุณารอน้ำหนักนิ่ง ๆ ก่อน....");
                    return;
                }
                // Loads the pending first-weighing record for this car, if one exists, and sets
                // lbl_weight_count to step 1 or step 2 to match. Any lbl_weight_in value it
                // restores is what the net weight is later worked out against.
                LoadCar(cbo_car_register.Text);
                // Single-weighing mode. The reading always goes to the out side. lbl_weight_in
                // stays as LoadCar left it: the stored weight_in of a pending record, or "0". With
                // no pending record, an out reading of 12,500 against in 0 gives a net of 12,500.
                if (cs_projct.pro_weightType)
                {
                    // "#,##0" adds group separators, so 12500 is shown as 12,500. Later
                    // double.Parse calls read that text back.
                    lbl_weight_out.Text = w.ToString("#,##0");
                    lbl_date_out.Text = cs_dateHelper.FormatDisplayDate(DateTime.Now);
                    lbl_time_out.Text = cs_dateHelper.FormatGregorianTime(DateTime.Now);
                    lbl_user_out.Text = cs_projct.UserLogin_name;
                    Calweight();
                }
                else
                {
                    // Two-step mode relies on the exact label text LoadCar just wrote. Step 1
                    // records only the in side, and no net weight is computed until step 2.
                    if (lbl_weight_count.Text == "ชั่งครั้งที่ 1")
                    {
                        lbl_weight_in.Text = w.ToString("#,##0");
                        lbl_date_in.Text = cs_dateHelper.FormatDisplayDate(DateTime.Now);
                        lbl_time_in.Text = cs_dateHelper.FormatGregorianTime(DateTime.Now);
                    }
                    else if (lbl_weight_count.Text == "ชั่งครั้งที่ 2")
                    {
                        lbl_weight_out.Text = w.ToString("#,##0");
                        lbl_date_out.Text = cs_dateHelper.FormatDisplayDate(DateTime.Now);
                        lbl_time_out.Text = cs_dateHelper.FormatGregorianTime(DateTime.Now);
                        lbl_user_out.Text = cs_projct.UserLogin_name;
                        // Only the second weighing has both weights, so only it computes net,
                        // deductions and, through lbl_weight_total, the price.
                        Calweight();
                    }
                }
                // Disabling the button marks an unsaved reading. bt_new_Click and
                // frm_weight_4_FormClosing ask for confirmation while it is disabled, and each
                // successful save enables it again.
                bt_weight.Enabled = false;
                cbo_customer_id.Focus();
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "BT WEIGHT");
            }
        }
        #endregion
        #region เคลียร์ข้อมูล

        /// <summary>
        /// Resets the screen for a new weighing. It clears the three panels, restores defaults,
        /// reloads all four combos from the database and fetches fresh weight_no and daily sequence
        /// values. It is also called after every successful save and from the load handler.
        /// </summary>
        private void bt_new_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation is only asked while a reading is pending. On form load the
                // button is still enabled, so the reset runs without a prompt. A user without the
                // weigh right has the button disabled by setbuttonForm and never holds a reading.
                if (bt_weight.Enabled == false && cs_projct.use_weight)
                {
                    if (MessageBox.Show("ยังไม่ได้บันทึกข้อมูล.. ต้องการเคลียร์ข้อมูลหรือไม่ ?? ",
                        "คำเตือน", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {

                        return;
                    }
                }
                // Restores the weigh button according to the user's right. This ends the
                // pending-reading state that the confirmation above checks.
                bt_weight.Enabled = cs_projct.use_weight;
                lbl_show_adu.Text = "";
                lbl_show_humi.Text = "";
                // All four deduction boxes stay disabled until a product is loaded. LoadProduct or
                // LoadProduct_Readonly then enables the right ones.
                txi_product_adulteration_kg.Enabled = false;
                txi_product_adulteration_per.Enabled = false;
                txi_product_humidity_kg.Enabled = false;
                txi_product_humidity_per.Enabled = false;
                ClearTextinPanel(panel1);
                ClearTextinPanel(panel2);
                ClearTextinPanel(panel3);
                // The label text chosen here is the step marker that bt_weight_Click and
                // bt_save_Click compare against. LoadCar replaces it with step 1 or step 2 on the
                // next reading.
                if (cs_projct.pro_weightType)
                    lbl_weight_count.Text = "ชั่งครั้งเดียว";
                else
                    lbl_weight_count.Text = "ชั่งครั้งที่ 1";
                // "-----" is written to both the display label and the indicator's valueDefault.
                // bt_weight_Click treats that text as no reading.
                lbl_weight.Text = "-----";
                us_weight1.valueDefault = "-----";
                // These placeholders are replaced by the GetMax results at the end of this method.
                // If a query throws before that, the catch leaves them at "0".
                lbl_sequence.Text = "0";
                lbl_weight_no.Text = "0";
                lbl_date_in.Text = cs_dateHelper.FormatDisplayDate(DateTime.Now);
                lbl_time_in.Text = cs_dateHelper.FormatGregorianTime(DateTime.Now);
                lbl_user_in.Text = cs_projct.UserLogin_name;
                lbl_date_out.Text = "";
                lbl_time_out.Text = "";
                lbl_user_out.Text = "";
                lbl_price_total.Text = "0";
                lbl_weight_in.Text = "0";
                lbl_weight_net.Text = "0";
                lbl_weight_out.Text = "0";
                lbl_weight_total.Text = "0";
                lbl_price_product.Text = "0";
                // Radios go back to the project's default weight type. Their CheckedChanged events
                // then update the buy and sale display labels.
                cs_weightTypeSettings.ApplyProjectDefault(rdo_buy, rdo_sale, rdo_other);
                // Only rows with weight_out = 0 are offered. These are the trucks that have had a
                // first weighing in two-step mode and are waiting for the second.
                cnn.AddDataToCombobox(cbo_car_register, "SELECT * FROM tblWeight_4 WHERE (weight_out = 0) ORDER BY car_register ASC", "car_register", "car_register");
                cnn.AddDataToCombobox(cbo_customer_id, "SELECT * FROM tblCustomer ORDER BY customer_id ASC", "customer_id", "customer_id");
                cnn.AddDataToCombobox(cbo_place_id, "SELECT * FROM tblPlace ORDER BY place_id ASC", "place_id", "place_id");
                cnn.AddDataToCombobox(cbo_product_id, "SELECT * FROM tblProduct_4 ORDER BY product_id ASC", "product_id", "product_id");
                // The hidden OA labels hold the day numbers that are saved as DateOA_In and
                // DAteOA_Out.
                cs_dateHelper.SetOADateLabels(lbl_date_oa_in, lbl_date_oa_out);
                int oa = cs_dateHelper.GetTodayOADateInt();
                // weight_no is the running number across the whole table. The label value is later
                // used both as the inserted key and in the duplicate check.
                int maxWeight = cnn.GetMax("tblWeight_4", "weight_no");
                lbl_weight_no.Text = maxWeight.ToString();
                // The sequence is filtered by today's OA date, so it is a per-day counter, while
                // weight_no runs across all days.
                int maxSeq = cnn.GetMax("tblWeight_4", "sequence", "DateOA_In = " + oa.ToString());
                lbl_sequence.Text = maxSeq.ToString();

            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "BT NEW");
            }
        }
        #endregion
        #region บันทึกข้อมูล

        /// <summary>
        /// Validates the screen and writes it to tblWeight_4 in one of four ways. Single mode
        /// updates a pending row or inserts a complete one. Two-step mode inserts at step 1 and
        /// updates at step 2. On success it may print a slip, then resets through bt_new_Click. A
        /// failed query shows ShowMessageErrorQuery, and any exception is reported under BT SAVE.
        /// </summary>
        private void bt_save_Click(object sender, EventArgs e)
        {
            try
            {
                if (cbo_car_register.Text == "")
                {
                    ShowWarning("กรุณากรอกทะเบียนรถ ก่อน!!!");
                    cbo_car_register.Focus();
                    return;
                }
                // The saved type is always taken from the radios at save time, even when LoadCar
                // loaded a different value from the pending record.
                save_weight_type = cs_weightTypeSettings.ResolveSelectedType(rdo_buy, rdo_sale, rdo_other);
                // Empty inputs get defaults before parsing, so double.Parse never sees "". Each
                // assignment fires that box's TextChanged handler. For amount and cost that reruns
                // Calmoney, and amount defaults to 1 so the price is total weight times cost.
                if (txi_product_amount.Text == "")
                    txi_product_amount.Text = "1";
                if (txi_product_cost.Text == "")
                    txi_product_cost.Text = "0";
                if (txi_weight_tare.Text == "")
                    txi_weight_tare.Text = "0";
                if (txi_product_adulteration_per.Text == "")
                    txi_product_adulteration_per.Text = "0";
                if (txi_product_adulteration_kg.Text == "")
                    txi_product_adulteration_kg.Text = "0";
                if (txi_product_humidity_per.Text == "")
                    txi_product_humidity_per.Text = "0";
                if (txi_product_humidity_kg.Text == "")
                    txi_product_humidity_kg.Text = "0";
                if (txi_price_remove.Text == "")
                    txi_price_remove.Text = "0";

                // The labels hold formatted text such as 12,500. double.Parse with its default
                // style accepts the current culture's group separator, so the text reads back as
                // 12500.
                double x_in = double.Parse(lbl_weight_in.Text);
                double x_out = double.Parse(lbl_weight_out.Text);
                double x_net = double.Parse(lbl_weight_net.Text);
                double x_tare = double.Parse(txi_weight_tare.Text);
                double x_total = double.Parse(lbl_weight_total.Text);
                // The net price label is read through cs_priceDisplay, which also formats it in
                // Calmoney and LoadCar, rather than with a plain double.Parse.
                double x_price = cs_priceDisplay.ParseNetPrice(lbl_price_total.Text);
                double x_humidity_per, x_humidity_kg, x_adulteration_per, x_adulteration_kg, x_tare_total;
                double x_price_product = double.Parse(lbl_price_product.Text);
                double x_price_remove = double.Parse(txi_price_remove.Text);

                x_humidity_per = double.Parse(txi_product_humidity_per.Text);
                x_humidity_kg = double.Parse(txi_product_humidity_kg.Text);
                x_adulteration_per = double.Parse(txi_product_adulteration_per.Text);
                x_adulteration_kg = double.Parse(txi_product_adulteration_kg.Text);
                // The weights and kg deductions are parsed as doubles here but sent below with
                // DbType.Int32. Fractional kg values from the percentage paths, such as 512.5, go
                // through that conversion.
                x_tare_total = double.Parse(lbl_weight_tare_total.Text);
                // Nothing is saved without a reading: the weight this step stores (out in single
                // mode and at the second weighing, in at the first) must have been taken.
                if ((cs_projct.pro_weightType || lbl_weight_count.Text == "ชั่งครั้งที่ 2" ? x_out : x_in) <= 0)
                {
                    ShowWarning("กรุณารับน้ำหนัก ก่อน!!!");
                    cbo_car_register.Focus();
                    return;
                }
                // An empty humidity notice label means the product counts its humidity deduction.
                // The stored flag is therefore true exactly when no "not calculated" notice is
                // shown.
                bool chk_humidity;
                if (lbl_show_humi.Text == "")
                {
                    chk_humidity = true;
                }
                else
                {
                    chk_humidity = false;
                }
                // Same rule for adulteration: the flag is true when lbl_show_adu is empty.
                bool chk_adulteration;
                if (lbl_show_adu.Text == "")
                {
                    chk_adulteration = true;
                }
                else
                {
                    chk_adulteration = false;
                }
                // Single-weighing mode.
                if (cs_projct.pro_weightType)
                { // ชั่ง 1
                    // A non-"0" in weight can only have come from LoadCar finding a pending
                    // first-weighing row for this car. So this path completes that row instead of
                    // inserting a new one.
                    if (lbl_weight_in.Text != "0")
                    {
                        // The update list leaves out weight_no, sequence, car register and the
                        // in-side columns, so the stored first-weighing values stay as they are.
                        object[] parameter = new object[] 
                            {
                             cnn.CreateParameter("weight_type",DbType.String,save_weight_type)
                            ,cnn.CreateParameter("customer_id",DbType.String,cbo_customer_id.Text)
                            ,cnn.CreateParameter("customer_name",DbType.String,txt_customer_name.Text)
                            ,cnn.CreateParameter("product_id",DbType.String,cbo_product_id.Text)
                            ,cnn.CreateParameter("product_name",DbType.String,txt_product_name.Text)
                            ,cnn.CreateParameter("product_unit",DbType.String,txt_product_unit.Text)
                            ,cnn.CreateParameter("product_amount",DbType.Int32,txi_product_amount.Text)
                            ,cnn.CreateParameter("product_cost",DbType.Double,txi_product_cost.Text)
                            ,cnn.CreateParameter("place_id",DbType.String,cbo_place_id.Text)
                            ,cnn.CreateParameter("place_name",DbType.String,txt_place_name.Text)
                            ,cnn.CreateParameter("weight_out",DbType.Int32,x_out)
                            ,cnn.CreateParameter("datetime_out",DbType.DateTime,DateTime.Now)
                            ,cnn.CreateParameter("user_out",DbType.String,lbl_user_out.Text)
                            ,cnn.CreateParameter("weight_net",DbType.Int32,x_net)
                            ,cnn.CreateParameter("weight_tare",DbType.Int32,x_tare)
                            ,cnn.CreateParameter("weight_total",DbType.Int32,x_total)
                            ,cnn.CreateParameter("price",DbType.Double,x_price)
                            ,cnn.CreateParameter("weight_desc",DbType.String,txt_weight_desc.Text)
                            ,cnn.CreateParameter("DAteOA_Out",DbType.Int32,lbl_date_oa_out.Text)
                            ,cnn.CreateParameter("product_humidity_per",DbType.Double,x_humidity_per)
                            ,cnn.CreateParameter("product_humidity_kg",DbType.Int32,x_humidity_kg)
                            ,cnn.CreateParameter("product_adulteration_per",DbType.Double,x_adulteration_per)
                            ,cnn.CreateParameter("product_adulteration_kg",DbType.Int32,x_adulteration_kg)
                            ,cnn.CreateParameter("weight_tare_total",DbType.Int32,x_tare_total)
                            ,cnn.CreateParameter("price_prodcut",DbType.Double,x_price_product)
                            ,cnn.CreateParameter("price_remove",DbType.Double,x_price_remove)
                            ,cnn.CreateParameter("Timetext_out",DbType.String,cs_dateHelper.FormatGregorianTime(DateTime.Now))
                            ,cnn.CreateParameter("chk_humidity",DbType.Boolean,chk_humidity)
                            ,cnn.CreateParameter("chk_adulteration",DbType.Boolean,chk_adulteration)
                            };
                        DataTable tbl_check_dup = new DataTable();
                        // weight_no comes from a label and is concatenated into the SQL as a
                        // number. It is never user-typed text, so SqlText is not applied.
                        cnn.GetTable("select * from tblWeight_4 WHERE weight_no = " + lbl_weight_no.Text, ref tbl_check_dup);
                        // The update runs only when the row is found. If it is missing, nothing is
                        // saved and no message is shown.
                        if (tbl_check_dup.Rows.Count > 0)
                        {
                            // Edit_ with the where clause turns the parameter list into an update
                            // of that one row.
                            if (cnn.ExecuteParameterVerObrodex("tblWeight_4", parameter, cs_sql.SelectTypeVerObrodex.Edit_, "weight_no = " + lbl_weight_no.Text))
                            {
                                // Records which computer did the out weighing. It runs only after
                                // the update succeeded.
                                StampWeightComputerNoOut("tblWeight_4", lbl_weight_no.Text);
                                ShowMessageSaveComplete();
                                // Re-enabling comes before bt_new_Click, so the reset sees no
                                // pending reading and does not ask "not saved, clear anyway?"
                                // right after a save.
                                bt_weight.Enabled = true;
                                // pro_print2 controls the offer to print the out slip.
                                // pro_printType selects csr.print_slip_out instead of
                                // csr.show_slip_out.
                                if (cs_projct.pro_print2)
                                {
                                    if (MessageBox.Show("ต้องการพิมพ์ใบชั่งน้ำหนักหรือไม่",
                                              "ยืนยัน", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    {
                                        if (cs_projct.pro_printType)
                                        {
                                            csr.print_slip_out(lbl_weight_no.Text);
                                        }
                                        else
                                        {
                                            csr.show_slip_out(lbl_weight_no.Text, 1);
                                        }
                                    }
                                }
                                bt_new_Click(sender, e);
                            }
                            else
                            {
                                ShowMessageErrorQuery();
                            }
                        }
                    }
                    else
                    {
                        // No pending row exists, so this single weighing becomes one complete
                        // record.
                        lbl_weight_count.Text = "ชั่งครั้งเดียว";
                        // The insert carries in and out together, both stamped with the current
                        // time, and weight_in is normally 0 here. Because weight_out is the
                        // positive reading, the row never appears in the weight_out = 0 pending
                        // lists.
                        object[] parameter = new object[]
                          {
                             cnn.CreateParameter("weight_no",DbType.Int32,lbl_weight_no.Text)
                            ,cnn.CreateParameter("sequence",DbType.Int32,lbl_sequence.Text)
                            ,cnn.CreateParameter("car_register",DbType.String,cbo_car_register.Text)
                            ,cnn.CreateParameter("customer_id",DbType.String,cbo_customer_id.Text)
                            ,cnn.CreateParameter("customer_name",DbType.String,txt_customer_name.Text)
                            ,cnn.CreateParameter("datetime_in",DbType.DateTime,DateTime.Now)
                            ,cnn.CreateParameter("weight_in",DbType.Int32,x_in)
                            ,cnn.CreateParameter("datetime_out",DbType.DateTime,DateTime.Now)
                            ,cnn.CreateParameter("weight_out",DbType.Int32,x_out)
                            ,cnn.CreateParameter("weight_net",DbType.Int32,x_net)
                            ,cnn.CreateParameter("weight_tare",DbType.Int32,x_tare)
                            ,cnn.CreateParameter("weight_tare_total",DbType.Int32,x_tare_total)
                            ,cnn.CreateParameter("weight_total",DbType.Int32,x_total)
                            ,cnn.CreateParameter("price_prodcut",DbType.Double,x_price_product)
                            ,cnn.CreateParameter("price_remove",DbType.Double,x_price_remove)
                            ,cnn.CreateParameter("price",DbType.Double,x_price)
                            ,cnn.CreateParameter("weight_type",DbType.String,save_weight_type)
                            ,cnn.CreateParameter("user_in",DbType.String,lbl_user_in.Text)
                            ,cnn.CreateParameter("user_out",DbType.String,lbl_user_out.Text)
                            ,cnn.CreateParameter("product_id",DbType.String,cbo_product_id.Text)
                            ,cnn.CreateParameter("product_name",DbType.String,txt_product_name.Text)
                            ,cnn.CreateParameter("product_unit",DbType.String,txt_product_unit.Text)
                            ,cnn.CreateParameter("product_amount",DbType.Int32,txi_product_amount.Text)
                            ,cnn.CreateParameter("product_cost",DbType.Double,txi_product_cost.Text)
                            ,cnn.CreateParameter("product_humidity_per",DbType.Double,x_humidity_per)
                            ,cnn.CreateParameter("product_humidity_kg",DbType.Int32,x_humidity_kg)
                            ,cnn.CreateParameter("product_adulteration_per",DbType.Double,x_adulteration_per)
                            ,cnn.CreateParameter("product_adulteration_kg",DbType.Int32,x_adulteration_kg)
                            ,cnn.CreateParameter("place_id",DbType.String,cbo_place_id.Text)
                            ,cnn.CreateParameter("place_name",DbType.String,txt_place_name.Text)
                            ,cnn.CreateParameter("weight_desc",DbType.String,txt_weight_desc.Text)
                            ,cnn.CreateParameter("DateOA_In",DbType.Int32,lbl_date_oa_in.Text)
                            ,cnn.CreateParameter("DAteOA_Out",DbType.Int32,lbl_date_oa_out.Text)
                            ,cnn.CreateParameter("Timetext_in",DbType.String,cs_dateHelper.FormatGregorianTime(DateTime.Now))
                            ,cnn.CreateParameter("Timetext_out",DbType.String,cs_dateHelper.FormatGregorianTime(DateTime.Now))
                            ,cnn.CreateParameter("chk_humidity",DbType.Boolean,chk_humidity)
                            ,cnn.CreateParameter("chk_adulteration",DbType.Boolean,chk_adulteration)
                          };
                        DataTable tbl_check_dup = new DataTable();
                        cnn.GetTable("select * from tblWeight_4 WHERE weight_no = " + lbl_weight_no.Text, ref tbl_check_dup);
                        // The insert runs only when the weight_no is still free. If another save
                        // has already taken the number, nothing is written and no message is
                        // shown.
                        if (tbl_check_dup.Rows.Count == 0)
                        {
                            // No_ with an empty condition makes ExecuteParameterVerObrodex insert
                            // a new row.
                            if (cnn.ExecuteParameterVerObrodex("tblWeight_4", parameter, cs_sql.SelectTypeVerObrodex.No_, ""))
                            {

                                // A single weighing covers both sides in one row, so both the in
                                // and the out computer stamps are written.
                                StampWeightComputerNoIn("tblWeight_4", lbl_weight_no.Text);
                                StampWeightComputerNoOut("tblWeight_4", lbl_weight_no.Text);
                                ShowMessageSaveComplete();
                                bt_weight.Enabled = true;
                                if (cs_projct.pro_print2)
                                {
                                    if (MessageBox.Show("ต้องการพิมพ์ใบชั่งน้ำหนักหรือไม่",
                                              "ยืนยัน", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    {
                                        if (cs_projct.pro_printType)
                                        {
                                            csr.print_slip_out(lbl_weight_no.Text);
                                        }
                                        else
                                        {
                                            csr.show_slip_out(lbl_weight_no.Text, 1);
                                        }
                                    }
                                }
                                bt_new_Click(sender, e);
                            }
                            else
                            {
                                ShowMessageErrorQuery();
                            }
                        }
                    }
                }
                else
                { // ชั่ง 2 ครั้ง
                    // Two-step mode, first weighing.
                    if (lbl_weight_count.Text == "ชั่งครั้งที่ 1")
                    {
                        // weight_out is stored as "0". That is what makes this row show up in the
                        // car-register combo, bt_find_car and LoadCar until the second weighing
                        // updates it.
                        object[] parameter = new object[]
                          {
                             cnn.CreateParameter("weight_no",DbType.Int32,lbl_weight_no.Text)
                            ,cnn.CreateParameter("sequence",DbType.Int32,lbl_sequence.Text)
                            ,cnn.CreateParameter("car_register",DbType.String,cbo_car_register.Text)
                            ,cnn.CreateParameter("weight_type",DbType.String,save_weight_type)
                            ,cnn.CreateParameter("customer_id",DbType.String,cbo_customer_id.Text)
                            ,cnn.CreateParameter("customer_name",DbType.String,txt_customer_name.Text)
                            ,cnn.CreateParameter("product_id",DbType.String,cbo_product_id.Text)
                            ,cnn.CreateParameter("product_name",DbType.String,txt_product_name.Text)
                            ,cnn.CreateParameter("product_unit",DbType.String,txt_product_unit.Text)
                            ,cnn.CreateParameter("product_amount",DbType.Int32,txi_product_amount.Text)
                            ,cnn.CreateParameter("product_cost",DbType.Double,txi_product_cost.Text)
                            ,cnn.CreateParameter("place_id",DbType.String,cbo_place_id.Text)
                            ,cnn.CreateParameter("place_name",DbType.String,txt_place_name.Text)
                            ,cnn.CreateParameter("weight_in",DbType.Int32,x_in)
                            ,cnn.CreateParameter("datetime_in",DbType.DateTime,DateTime.Now)
                            ,cnn.CreateParameter("user_in",DbType.String,lbl_user_in.Text)
                            ,cnn.CreateParameter("weight_net",DbType.Int32,x_net)
                            ,cnn.CreateParameter("weight_tare",DbType.Int32,x_tare)
                            ,cnn.CreateParameter("weight_total",DbType.Int32,x_total)
                            ,cnn.CreateParameter("price",DbType.Double,x_price)
                            ,cnn.CreateParameter("weight_desc",DbType.String,txt_weight_desc.Text)
                            ,cnn.CreateParameter("DateOA_In",DbType.Int32,lbl_date_oa_in.Text)
                            ,cnn.CreateParameter("weight_out",DbType.Int32,"0")
                            ,cnn.CreateParameter("product_humidity_per",DbType.Double,x_humidity_per)
                            ,cnn.CreateParameter("product_humidity_kg",DbType.Int32,x_humidity_kg)
                            ,cnn.CreateParameter("product_adulteration_per",DbType.Double,x_adulteration_per)
                            ,cnn.CreateParameter("product_adulteration_kg",DbType.Int32,x_adulteration_kg)
                            ,cnn.CreateParameter("weight_tare_total",DbType.Int32,x_tare_total)
                            ,cnn.CreateParameter("price_prodcut",DbType.Double,x_price_product)
                            ,cnn.CreateParameter("price_remove",DbType.Double,x_price_remove)
                            ,cnn.CreateParameter("Timetext_in",DbType.String,cs_dateHelper.FormatGregorianTime(DateTime.Now))
                            ,cnn.CreateParameter("chk_humidity",DbType.Boolean,chk_humidity)
                            ,cnn.CreateParameter("chk_adulteration",DbType.Boolean,chk_adulteration)
                          };
                        DataTable tbl_check_dup = new DataTable();
                        cnn.GetTable("select * from tblWeight_4 WHERE weight_no = " + lbl_weight_no.Text, ref tbl_check_dup);
                        // As in the single insert, a weight_no already in use blocks the insert
                        // silently.
                        if (tbl_check_dup.Rows.Count == 0)
                        {
                            if (cnn.ExecuteParameterVerObrodex("tblWeight_4", parameter, cs_sql.SelectTypeVerObrodex.No_, ""))
                            {
                                // Only the in stamp is written now. The out stamp is added when
                                // step 2 updates the row.
                                StampWeightComputerNoIn("tblWeight_4", lbl_weight_no.Text);
                                //'---------------------พิมพ์ใบชั่ง---------------------
                                ShowMessageSaveComplete();
                                bt_weight.Enabled = true;
                                // The first weighing uses pro_print1 and the in-slip routines,
                                // while the completing saves use pro_print2 and the out-slip
                                // routines.
                                if (cs_projct.pro_print1)
                                {
                                    if (MessageBox.Show("ต้องการพิมพ์ใบชั่งน้ำหนักหรือไม่",
                                                  "ยืนยัน", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                  MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    {
                                        if (cs_projct.pro_printType)
                                        {
                                            csr.print_slip_in(lbl_weight_no.Text);
                                        }
                                        else
                                        {
                                            csr.show_slip_in(lbl_weight_no.Text, 1, false);
                                        }
                                    }
                                }
                                bt_new_Click(sender, e);
                            }
                            else
                            {
                                ShowMessageErrorQuery();
                            }
                        }
                    }
                    else if (lbl_weight_count.Text == "ชั่งครั้งที่ 2")
                    {
                        // Second weighing: the same update columns as the single-mode update,
                        // applied to the row LoadCar found for this car.
                        object[] parameter = new object[]
                         {
                             cnn.CreateParameter("weight_type",DbType.String,save_weight_type)
                            ,cnn.CreateParameter("customer_id",DbType.String,cbo_customer_id.Text)
                            ,cnn.CreateParameter("customer_name",DbType.String,txt_customer_name.Text)
                            ,cnn.CreateParameter("product_id",DbType.String,cbo_product_id.Text)
                            ,cnn.CreateParameter("product_name",DbType.String,txt_product_name.Text)
                            ,cnn.CreateParameter("product_unit",DbType.String,txt_product_unit.Text)
                            ,cnn.CreateParameter("product_amount",DbType.Int32,txi_product_amount.Text)
                            ,cnn.CreateParameter("product_cost",DbType.Double,txi_product_cost.Text)
                            ,cnn.CreateParameter("place_id",DbType.String,cbo_place_id.Text)
                            ,cnn.CreateParameter("place_name",DbType.String,txt_place_name.Text)
                            ,cnn.CreateParameter("weight_out",DbType.Int32,x_out)
                            ,cnn.CreateParameter("datetime_out",DbType.DateTime,DateTime.Now)
                            ,cnn.CreateParameter("user_out",DbType.String,lbl_user_out.Text)
                            ,cnn.CreateParameter("weight_net",DbType.Int32,x_net)
                            ,cnn.CreateParameter("weight_tare",DbType.Int32,x_tare)
                            ,cnn.CreateParameter("weight_total",DbType.Int32,x_total)
                            ,cnn.CreateParameter("price",DbType.Double,x_price)
                            ,cnn.CreateParameter("weight_desc",DbType.String,txt_weight_desc.Text)
                            ,cnn.CreateParameter("DAteOA_Out",DbType.Int32,lbl_date_oa_out.Text)
                            ,cnn.CreateParameter("product_humidity_per",DbType.Double,x_humidity_per)
                            ,cnn.CreateParameter("product_humidity_kg",DbType.Int32,x_humidity_kg)
                            ,cnn.CreateParameter("product_adulteration_per",DbType.Double,x_adulteration_per)
                            ,cnn.CreateParameter("product_adulteration_kg",DbType.Int32,x_adulteration_kg)
                            ,cnn.CreateParameter("weight_tare_total",DbType.Int32,x_tare_total)
                            ,cnn.CreateParameter("price_prodcut",DbType.Double,x_price_product)
                            ,cnn.CreateParameter("price_remove",DbType.Double,x_price_remove)
                            ,cnn.CreateParameter("Timetext_out",DbType.String,cs_dateHelper.FormatGregorianTime(DateTime.Now))
                            ,cnn.CreateParameter("chk_humidity",DbType.Boolean,chk_humidity)
                            ,cnn.CreateParameter("chk_adulteration",DbType.Boolean,chk_adulteration)
                        };
                        DataTable tbl_check_dup = new DataTable();
                        cnn.GetTable("select * from tblWeight_4 WHERE weight_no = " + lbl_weight_no.Text, ref tbl_check_dup);
                        // Only an existing row is updated. A missing row makes the save do nothing
                        // and show no message.
                        if (tbl_check_dup.Rows.Count > 0)
                        {
                            if (cnn.ExecuteParameterVerObrodex("tblWeight_4", parameter, cs_sql.SelectTypeVerObrodex.Edit_, "weight_no = " + lbl_weight_no.Text))
                            {
                                StampWeightComputerNoOut("tblWeight_4", lbl_weight_no.Text);
                                ShowMessageSaveComplete();
                                bt_weight.Enabled = true;
                                if (cs_projct.pro_print2)
                                {
                                    if (MessageBox.Show("ต้องการพิมพ์ใบชั่งน้ำหนักหรือไม่",
                                              "ยืนยัน", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                              MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                    {
                                        if (cs_projct.pro_printType)
                                        {
                                            csr.print_slip_out(lbl_weight_no.Text);
                                        }
                                        else
                                        {
                                            csr.show_slip_out(lbl_weight_no.Text, 1);
                                        }
                                    }
                                }
                                bt_new_Click(sender, e);
                            }
                            else
                            {
                                ShowMessageErrorQuery();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "BT SAVE");
            }
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            // Closing raises frm_weight_4_FormClosing, which asks for confirmation while a reading
            // is unsaved and releases the serial port.
            Close();
        }
        #endregion
        #region ci type
        /// <summary>
        /// Wired to all three radios, so it runs once for the radio that is unchecked and once for
        /// the one that is checked. Each run reads the current state of all three, so the last run
        /// leaves the display right. There are only two display labels: the sale label lights up
        /// for sale, and the buy label lights up for buy and for other.
        /// </summary>
        private void rdo_buy_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdo_buy.Checked)
                {
                    txt_buy_show.BackColor = Color.SandyBrown;
                    txt_buy_show.ForeColor = Color.Black;
                    txt_buy_show.Text = rdo_buy.Text;
                    txt_sale_show.BackColor = Color.White;
                    txt_sale_show.ForeColor = Color.Gray;
                }
                else if (rdo_sale.Checked)
                {
                    txt_sale_show.BackColor = Color.SandyBrown;
                    txt_sale_show.ForeColor = Color.Black;
                    txt_buy_show.BackColor = Color.White;
                    txt_buy_show.ForeColor = Color.Gray;
                    // Resets the buy label's text to the buy caption, because choosing other
                    // earlier may have replaced it with the other caption.
                    txt_buy_show.Text = rdo_buy.Text;
                }
                else
                {
                    // Other shares the buy label: it is highlighted and shows the other radio's
                    // caption.
                    txt_buy_show.BackColor = Color.SandyBrown;
                    txt_buy_show.ForeColor = Color.Black;
                    txt_buy_show.Text = rdo_other.Text;
                    txt_sale_show.BackColor = Color.White;
                    txt_sale_show.ForeColor = Color.Gray;
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "rdo_buy_CheckedChanged");
            }

        }
        #endregion
        #region function calculate

        /// <summary>
        /// Computes net, total deductions and remaining weight from the current labels and boxes.
        /// Example: in 15,000 and out 5,000 give net 10,000. Adulteration 2% gives 200, humidity 5%
        /// gives 500 and tare is 100, so the deductions total 800 and the remaining weight is
        /// 9,200. Writing lbl_weight_total then runs Calmoney, so the price follows.
        /// </summary>
        private void Calweight()
        {
            try
            {
                double net, tare_total, total;
                double x_tare = 0;
                double kg;
                double x_humidity = 0;
                double x_adulteration = 0;

                // Net is the absolute difference, so it comes out the same whether the truck
                // arrived loaded or empty.
                if (double.Parse(lbl_weight_in.Text) > double.Parse(lbl_weight_out.Text))
                {
                    net = double.Parse(lbl_weight_in.Text) - double.Parse(lbl_weight_out.Text);
                    lbl_weight_net.Text = net.ToString("#,##0");
                }
                else
                {
                    net = double.Parse(lbl_weight_out.Text) - double.Parse(lbl_weight_in.Text);
                    lbl_weight_net.Text = net.ToString("#,##0");
                }
                // The kg value is recomputed from a percentage only when the percentage box is
                // enabled, which means the product uses the per type, and holds a non-zero value.
                // Otherwise the kg box keeps what it holds. Writing it fires that kg box's
                // TextChanged handler.
                if (txi_product_adulteration_per.Enabled == true)
                {
                    if (txi_product_adulteration_per.Text != "")
                    {
                        if (txi_product_adulteration_per.Text != "0")
                        {
                            kg = (net * double.Parse(txi_product_adulteration_per.Text)) / 100;
                            txi_product_adulteration_kg.Text = kg.ToString();
                        }
                    }
                }
                // Here humidity is taken on the full net. calper_humi_hug takes it on net minus
                // adulteration, so whichever of the two paths ran last decides the value in the kg
                // box.
                if (txi_product_humidity_per.Enabled == true)
                {
                    if (txi_product_humidity_per.Text != "")
                    {
                        if (txi_product_humidity_per.Text != "0")
                        {
                            kg = (net * double.Parse(txi_product_humidity_per.Text)) / 100;
                            txi_product_humidity_kg.Text = kg.ToString();
                        }
                    }
                }
                // Empty boxes count as zero here instead of stopping the calculation, unlike the
                // kg TextChanged handlers.
                if (txi_weight_tare.Text != "") { x_tare = double.Parse(txi_weight_tare.Text); }
                if (txi_product_adulteration_kg.Text != "") { x_adulteration = double.Parse(txi_product_adulteration_kg.Text); }
                if (txi_product_humidity_kg.Text != "") { x_humidity = double.Parse(txi_product_humidity_kg.Text); }
                // A non-empty notice label means the product does not count that deduction. Its kg
                // value is dropped from the total even when the box holds a number, and it is
                // still saved as entered.
                if (lbl_show_adu.Text != "")
                {
                    x_adulteration = 0;
                }
                if (lbl_show_humi.Text != "")
                {
                    x_humidity = 0;
                }
                // With tare 100, adulteration 200 and humidity 500, the total deduction is 800.
                // From net 10,000 that leaves 9,200.
                tare_total = x_adulteration + x_humidity + x_tare;
                lbl_weight_tare_total.Text = tare_total.ToString("#,##0");
                total = net - tare_total;
                lbl_weight_total.Text = total.ToString("#,##0");

            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "calprice");
            }
        }

        /// <summary>
        /// Looks up the pending first-weighing row for a car, as LoadCar does, but fills only the
        /// weighing header fields: number, sequence, register, in weight, date and user. Customer,
        /// product, place and deduction fields are left as they are.
        /// </summary>
        private void ChkCar(string ID)
        {
            try
            {
                DataTable dtb = new DataTable();
                // Pending means weight_out = 0. When a car has more than one such row, Rows[0] is
                // the one used.
                cnn.GetTable("SELECT * FROM tblWeight_4 WHERE car_register = '" + SqlText(ID) + "' AND (weight_out = 0)", ref dtb);
                if (dtb.Rows.Count > 0)
                {
                    lbl_weight_count.Text = "ชั่งครั้งที่ 2";
                    lbl_weight_no.Text = dtb.Rows[0]["weight_no"].ToString();
                    lbl_sequence.Text = dtb.Rows[0]["sequence"].ToString();
                    cbo_car_register.Text = dtb.Rows[0]["car_register"].ToString();
                    lbl_weight_in.Text = double.Parse(dtb.Rows[0]["weight_in"].ToString()).ToString("#,##0");
                    if (dtb.Rows[0]["datetime_in"].ToString() != "")
                    {
                        DateTime dateIn = cs_dateHelper.ParseDbDateTime(dtb.Rows[0]["datetime_in"]);
                        lbl_date_in.Text = cs_dateHelper.FormatDisplayDate(dateIn);
                        lbl_time_in.Text = cs_dateHelper.FormatGregorianTime(dateIn);
                    }
                    lbl_user_in.Text = dtb.Rows[0]["user_in"].ToString();
                    lbl_date_oa_in.Text = dtb.Rows[0]["DateOA_In"].ToString();

                }
                else
                {
                    lbl_weight_count.Text = "ชั่งครั้งที่ 1";
                    lbl_date_in.Text = cs_dateHelper.FormatDisplayDate(DateTime.Now);
                    lbl_time_in.Text = cs_dateHelper.FormatGregorianTime(DateTime.Now);
                    lbl_user_in.Text = cs_projct.UserLogin_name;
                    lbl_date_out.Text = "";
                    lbl_time_out.Text = "";
                    lbl_user_out.Text = "";
                    lbl_price_total.Text = "0";
                    lbl_weight_in.Text = "0";
                    lbl_weight_net.Text = "0";
                    lbl_weight_out.Text = "0";
                    lbl_weight_total.Text = "0";
                    cs_dateHelper.SetOADateLabels(lbl_date_oa_in, lbl_date_oa_out);
                    int oa = cs_dateHelper.GetTodayOADateInt();
                    int maxWeight = cnn.GetMax("tblWeight_4", "weight_no");
                    lbl_weight_no.Text = maxWeight.ToString();
                    int maxSeq = cnn.GetMax("tblWeight_4", "sequence", "DateOA_In = " + oa.ToString());
                    lbl_sequence.Text = maxSeq.ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "LoadCar");
            }
        }

        /// <summary>
        /// Decides the step for a car and fills the form to match. If a pending weight_out = 0 row
        /// exists, the record is restored for its second weighing. Otherwise a fresh first weighing
        /// is prepared with new numbers. Both branches leave bt_weight enabled for users with the
        /// weigh right, so callers that capture a reading must disable it afterwards.
        /// </summary>
        private void LoadCar(string ID)
        {
            try
            {
                bt_weight.Enabled = cs_projct.use_weight;
                // Deduction boxes start disabled. In the pending branch LoadProduct_Readonly
                // enables them again according to the stored product.
                txi_product_adulteration_kg.Enabled = false;
                txi_product_adulteration_per.Enabled = false;
                txi_product_humidity_kg.Enabled = false;
                txi_product_humidity_per.Enabled = false;
                DataTable dtb = new DataTable();
                cnn.GetTable("SELECT * FROM tblWeight_4 WHERE car_register = '" + SqlText(ID) + "' AND (weight_out = 0)", ref dtb);
                if (dtb.Rows.Count > 0)
                {
                    //-----------Y1------------
                    lbl_weight_count.Text = "ชั่งครั้งที่ 2";
                    lbl_weight_no.Text = dtb.Rows[0]["weight_no"].ToString();
                    lbl_sequence.Text = dtb.Rows[0]["sequence"].ToString();
                    cbo_car_register.Text = dtb.Rows[0]["car_register"].ToString();
                    // The stored type is applied to the radios so the operator sees what step 1
                    // saved. bt_save_Click reads the radios again when saving.
                    save_weight_type = dtb.Rows[0]["weight_type"].ToString();
                    cs_weightTypeSettings.ApplyFromRecord(save_weight_type, rdo_buy, rdo_sale, rdo_other);
                    cbo_customer_id.Text = dtb.Rows[0]["customer_id"].ToString();
                    txt_customer_name.Text = dtb.Rows[0]["customer_name"].ToString();
                    cbo_product_id.Text = dtb.Rows[0]["product_id"].ToString();
                    txt_product_name.Text = dtb.Rows[0]["product_name"].ToString();
                    txt_product_unit.Text = dtb.Rows[0]["product_unit"].ToString();
                    //--------น้ำหนักสินค้า--------------
                    txi_product_amount.Text = dtb.Rows[0]["product_amount"].ToString();
                    txi_product_cost.Text = dtb.Rows[0]["product_cost"].ToString();
                    //----------สิ่งเจือปน / ความชื้น
                    txi_product_humidity_per.Text = dtb.Rows[0]["product_humidity_per"].ToString();
                    txi_product_humidity_kg.Text = dtb.Rows[0]["product_humidity_kg"].ToString();
                    txi_product_adulteration_per.Text = dtb.Rows[0]["product_adulteration_per"].ToString();
                    txi_product_adulteration_kg.Text = dtb.Rows[0]["product_adulteration_kg"].ToString();
                    // The read-only loader restores the enable states and check flags for the
                    // stored product without overwriting the deduction values just restored, which
                    // LoadProduct would reset to "0".
                    LoadProduct_Readonly(cbo_product_id.Text);
                    cbo_place_id.Text = dtb.Rows[0]["place_id"].ToString();
                    txt_place_name.Text = dtb.Rows[0]["place_name"].ToString();
                    //---------น้ำหนักตัน--------------
                    lbl_weight_in.Text = double.Parse(dtb.Rows[0]["weight_in"].ToString()).ToString("#,##0");
                    if (dtb.Rows[0]["datetime_in"].ToString() != "")
                    {
                        DateTime dateIn = cs_dateHelper.ParseDbDateTime(dtb.Rows[0]["datetime_in"]);
                        lbl_date_in.Text = cs_dateHelper.FormatDisplayDate(dateIn);
                        lbl_time_in.Text = cs_dateHelper.FormatGregorianTime(dateIn);
                    }
                    lbl_user_in.Text = dtb.Rows[0]["user_in"].ToString();
                    lbl_weight_net.Text = dtb.Rows[0]["weight_net"].ToString();
                    txi_weight_tare.Text = dtb.Rows[0]["weight_tare"].ToString();
                    lbl_weight_tare_total.Text = dtb.Rows[0]["weight_tare_total"].ToString();
                    lbl_weight_total.Text = dtb.Rows[0]["weight_total"].ToString();
                    lbl_price_total.Text = cs_priceDisplay.FormatNetPrice(double.Parse(dtb.Rows[0]["price"].ToString()));
                    txt_weight_desc.Text = dtb.Rows[0]["weight_desc"].ToString();
                    lbl_date_oa_in.Text = dtb.Rows[0]["DateOA_In"].ToString();
                    lbl_price_product.Text = dtb.Rows[0]["price_prodcut"].ToString();
                    txi_price_remove.Text = dtb.Rows[0]["price_remove"].ToString();
                    // The stored out-side and computed values are wiped because the second reading
                    // has not been taken yet. Calweight rebuilds net and total after it. Setting
                    // lbl_weight_total fires Calmoney.
                    lbl_date_out.Text = "";
                    lbl_time_out.Text = "";
                    lbl_user_out.Text = "";
                    lbl_weight_net.Text = "0";
                    lbl_weight_out.Text = "0";
                    lbl_weight_total.Text = "0";
                    lbl_price_total.Text = "0";
                    lbl_price_product.Text = "0";

                }
                else
                {
                    //----------Y2----------
                    lbl_weight_count.Text = "ชั่งครั้งที่ 1";
                    lbl_date_in.Text = cs_dateHelper.FormatDisplayDate(DateTime.Now);
                    lbl_time_in.Text = cs_dateHelper.FormatGregorianTime(DateTime.Now);
                    lbl_user_in.Text = cs_projct.UserLogin_name;
                    lbl_date_out.Text = "";
                    lbl_time_out.Text = "";
                    lbl_user_out.Text = "";
                    lbl_weight_in.Text = "0";
                    lbl_weight_net.Text = "0";
                    lbl_weight_out.Text = "0";
                    lbl_weight_total.Text = "0";
                    lbl_price_total.Text = "0";
                    lbl_price_product.Text = "0";
                    cs_dateHelper.SetOADateLabels(lbl_date_oa_in, lbl_date_oa_out);
                    int oa = cs_dateHelper.GetTodayOADateInt();
                    // Fresh numbers come from the same queries as in bt_new_Click. A pending
                    // record instead keeps the numbers it was saved with.
                    int maxWeight = cnn.GetMax("tblWeight_4", "weight_no");
                    lbl_weight_no.Text = maxWeight.ToString();
                    int maxSeq = cnn.GetMax("tblWeight_4", "sequence", "DateOA_In = " + oa.ToString());
                    lbl_sequence.Text = maxSeq.ToString();

                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "LoadCar");
            }
        }

        /// <summary>
        /// Fills the customer code and name from tblCustomer. If no row matches, both controls are
        /// left unchanged and no message is shown.
        /// </summary>
        private void LoadCustomer(string ID)
        {
            try
            {
                DataTable dtb = new DataTable();
                cnn.GetTable("SELECT * FROM tblCustomer WHERE customer_id = '" + SqlText(ID) + "' ", ref dtb);
                if (dtb.Rows.Count > 0)
                {
                    cbo_customer_id.Text = dtb.Rows[0]["customer_id"].ToString();
                    txt_customer_name.Text = dtb.Rows[0]["customer_name"].ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "LoadCustomer");
            }
        }
        #endregion
        /// <summary>
        /// Fills product fields from tblProduct_4 and resets all deductions to "0". It then sets
        /// which deduction boxes can be edited and the check flags from the product's settings. An
        /// unknown code changes nothing.
        /// </summary>
        private void LoadProduct(string ID)
        {
            try
            {
                DataTable dtb = new DataTable();
                cnn.GetTable("SELECT * FROM tblProduct_4 WHERE product_id = '" + SqlText(ID) + "' ", ref dtb);
                if (dtb.Rows.Count > 0)
                {
                    cbo_product_id.Text = dtb.Rows[0]["product_id"].ToString();
                    txt_product_name.Text = dtb.Rows[0]["product_name"].ToString();
                    txi_product_cost.Text = dtb.Rows[0]["product_cost"].ToString();
                    txt_product_unit.Text = dtb.Rows[0]["product_unit"].ToString();
                    txi_product_amount.Text = dtb.Rows[0]["product_amount"].ToString();
                    // Setting these texts fires the kg and percentage handlers. With any text
                    // empty or net still "0", those handlers return early.
                    txi_product_humidity_kg.Text = "0";
                    txi_product_humidity_per.Text = "0";
                    txi_product_adulteration_kg.Text = "0";
                    txi_product_adulteration_per.Text = "0";

                    txi_product_adulteration_kg.Enabled = false;
                    txi_product_adulteration_per.Enabled = false;
                    txi_product_humidity_kg.Enabled = false;
                    txi_product_humidity_per.Enabled = false;
                    string humidity_type = dtb.Rows[0]["product_humidity_type"].ToString();
                    string adulteration_type = dtb.Rows[0]["product_adulteration_type"].ToString();


                    // The column is read as text. A false bit gives "False", and a null gives "",
                    // which is also treated as not counted.
                    if (dtb.Rows[0]["chk_humidity"].ToString() == "False" || dtb.Rows[0]["chk_humidity"].ToString() == "")
                    {
                        check_humidity = false;
                        lbl_show_humi.Text = "ไม่คำนวณ หักความชื้น";
                        // When humidity is not counted, only the kg box is enabled. Whatever is
                        // typed there is saved, but Calweight and the kg handlers count it as
                        // zero.
                        txi_product_humidity_kg.Enabled = true;
                    }
                    else
                    {
                        lbl_show_humi.Text = "";
                        check_humidity = true;
                        // A counted deduction is entered either in kg or as a percentage of net,
                        // depending on product_humidity_type. Any type other than kg or per leaves
                        // both boxes disabled.
                        if (humidity_type == "kg")
                        {
                            txi_product_humidity_kg.Enabled = true;
                            txi_product_humidity_per.Enabled = false;
                        }
                        else if (humidity_type == "per")
                        {
                            txi_product_humidity_per.Enabled = true;
                            txi_product_humidity_kg.Enabled = false;
                        }
                    }
                    // Same rule for adulteration, using chk_adulteration and
                    // product_adulteration_type.
                    if (dtb.Rows[0]["chk_adulteration"].ToString() == "False" || dtb.Rows[0]["chk_adulteration"].ToString() == "")
                    {
                        check_adulteration = false;
                        lbl_show_adu.Text = "ไม่คำนวณ หักสิ่งเจือปน";
                        txi_product_adulteration_kg.Enabled = true;
                    }
                    else
                    {
                        lbl_show_adu.Text = "";
                        check_adulteration = true;
                        if (adulteration_type == "kg")
                        {
                            txi_product_adulteration_kg.Enabled = true;
                            txi_product_adulteration_per.Enabled = false;
                        }
                        else if (adulteration_type == "per")
                        {
                            txi_product_adulteration_per.Enabled = true;
                            txi_product_adulteration_kg.Enabled = false;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "LoadProduct");
            }
        }

        /// <summary>
        /// Applies a product's deduction settings (enable states, flags and notice labels) without
        /// touching any values. LoadCar uses it so a restored pending record keeps its stored
        /// deductions.
        /// </summary>
        private void LoadProduct_Readonly(string ID)
        {
            try
            {
                DataTable dtb = new DataTable();
                cnn.GetTable("SELECT * FROM tblProduct_4 WHERE product_id = '" + SqlText(ID) + "' ", ref dtb);
                // If the product code no longer exists, the boxes keep the state LoadCar set, all
                // disabled, and the flags keep their previous values.
                if (dtb.Rows.Count > 0)
                {
                    txi_product_adulteration_kg.Enabled = false;
                    txi_product_adulteration_per.Enabled = false;
                    txi_product_humidity_kg.Enabled = false;
                    txi_product_humidity_per.Enabled = false;
                    string humidity_type = dtb.Rows[0]["product_humidity_type"].ToString();
                    string adulteration_type = dtb.Rows[0]["product_adulteration_type"].ToString();
                    //------Humidity Type------


                    if (dtb.Rows[0]["chk_humidity"].ToString() == "False" || dtb.Rows[0]["chk_humidity"].ToString() == "")
                    {
                        check_humidity = false;
                        lbl_show_humi.Text = "ไม่คำนวณ หักความชื้น";
                        txi_product_humidity_kg.Enabled = true;
                    }
                    else
                    {
                        lbl_show_humi.Text = "";
                        check_humidity = true;
                        if (humidity_type == "kg")
                        {
                            txi_product_humidity_kg.Enabled = true;
                            txi_product_humidity_per.Enabled = false;
                        }
                        else if (humidity_type == "per")
                        {
                            txi_product_humidity_per.Enabled = true;
                            txi_product_humidity_kg.Enabled = false;
                        }
                    }
                    //--------Adulteration-------
                    if (dtb.Rows[0]["chk_adulteration"].ToString() == "False" || dtb.Rows[0]["chk_adulteration"].ToString() == "")
                    {
                        check_adulteration = false;
                        lbl_show_adu.Text = "ไม่คำนวณ หักสิ่งเจือปน";
                        txi_product_adulteration_kg.Enabled = true;
                    }
                    else
                    {
                        check_adulteration = true;
                        lbl_show_adu.Text = "";
                        if (adulteration_type == "kg")
                        {
                            txi_product_adulteration_kg.Enabled = true;
                            txi_product_adulteration_per.Enabled = false;
                        }
                        else if (adulteration_type == "per")
                        {
                            txi_product_adulteration_per.Enabled = true;
                            txi_product_adulteration_kg.Enabled = false;
                        }
                    }


                }

            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "LoadProduct");
            }
        }

        /// <summary>
        /// Fills the place code and name from tblPlace. No match leaves the controls as they are.
        /// </summary>
        private void LoadPlace(string ID)
        {
            try
            {
                DataTable dtb = new DataTable();
                cnn.GetTable("SELECT * FROM tblPlace WHERE place_id = '" + SqlText(ID) + "' ", ref dtb);
                if (dtb.Rows.Count > 0)
                {
                    cbo_place_id.Text = dtb.Rows[0]["place_id"].ToString();
                    txt_place_name.Text = dtb.Rows[0]["place_name"].ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "LoadPlace");
            }
        }
        /// <summary>
        /// Fires only when the user commits a list choice. GetComboKey supplies the key, and a
        /// blank key is ignored so LoadCar never looks up an empty register.
        /// </summary>
        private void cbo_car_register_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The same key-and-skip pattern is used by the customer, product and place combos
                // below.
                string key = GetComboKey(cbo_car_register);
                if (string.IsNullOrWhiteSpace(key)) return;
                LoadCar(key);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "Combo CAR Register");
            }

        }

        private void cbo_customer_id_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                string key = GetComboKey(cbo_customer_id);
                if (string.IsNullOrWhiteSpace(key)) return;
                LoadCustomer(key);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "Combo Customer");
            }

        }

        private void cbo_product_id_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                string key = GetComboKey(cbo_product_id);
                if (string.IsNullOrWhiteSpace(key)) return;
                LoadProduct(key);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "Combo Prodcut");
            }

        }

        private void cbo_place_id_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                string key = GetComboKey(cbo_place_id);
                if (string.IsNullOrWhiteSpace(key)) return;
                LoadPlace(key);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "Combo Place");
            }

        }

        /// <summary>
        /// Enter (character 13) loads by whatever has been typed, so a register not in the list
        /// still goes through LoadCar and starts as a first weighing. Focus then moves to the weigh
        /// button.
        /// </summary>
        private void cbo_car_register_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    LoadCar(cbo_car_register.Text);
                    bt_weight.Focus();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "KEYPRESS Car Register");
            }

        }

        /// <summary>
        /// Enter loads the typed customer code. If nothing matches, the typed text and the name
        /// stay as they are.
        /// </summary>
        private void cbo_customer_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    LoadCustomer(cbo_customer_id.Text);
                    txt_customer_name.Focus();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "KEYPRESS Customer");
            }
        }

        /// <summary>
        /// Enter loads the typed product code through LoadProduct, which also resets the
        /// deductions.
        /// </summary>
        private void cbo_product_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    LoadProduct(cbo_product_id.Text);
                    txt_product_name.Focus();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "KEYPRESS Product");
            }
        }

        /// <summary>
        /// Enter loads the typed place code. An unknown code leaves the fields unchanged.
        /// </summary>
        private void cbo_place_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    LoadPlace(cbo_place_id.Text);
                    txt_place_name.Focus();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "KEYPRESS Place");
            }
        }

        /// <summary>
        /// Opens the search dialog on pending trucks only (weight_out = 0). Choosing one loads it
        /// through LoadCar, as selecting it in the combo does.
        /// </summary>
        private void bt_find_car_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable data = new DataTable();
                frm_search search = new frm_search();
                cnn.GetTable("select weight_no,car_register,weight_type from tblWeight_4 WHERE (weight_out = 0) ORDER BY car_register ASC", ref data);
                search.AddColumn("weight_no", "ลำดับชั่งรวม", 100);
                search.AddColumn("car_register", "ทะเบียนรถ", 120);
                search.AddColumn("weight_type", "ประเภทการชั่ง", 120);
                search.Text = "ค้นหารายการรถค้างชั่ง";
                search.DataSource = data;
                search.datasort = "weight_no ASC";
                search.DataMember = "weight_no";
                search.Search1 = "car_register";
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection r = search.RowSelect;
                    // Only the first selected row is used, and its car register becomes the
                    // LoadCar key.
                    LoadCar(r[0].Cells["car_register"].Value.ToString());
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "bt_find_customer_Click");
            }
        }

        /// <summary>
        /// The chosen customer's code and name are copied straight from the grid row, with no
        /// second database lookup.
        /// </summary>
        private void bt_find_customer_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable data = new DataTable();
                frm_search search = new frm_search();
                cnn.GetTable("select customer_id,customer_name from tblCustomer ORDER BY customer_id ASC", ref data);
                search.AddColumn("customer_id", "รหัส", 100);
                search.AddColumn("customer_name", "ชื่อลูกค้า/ผู้ขาย", 250);
                search.Text = "ค้นหารายการลูกค้า/ผู้ขาย";
                search.DataSource = data;
                search.datasort = "customer_id ASC";
                search.DataMember = "customer_id";
                search.Search1 = "customer_name";
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection r = search.RowSelect;
                    cbo_customer_id.Text = r[0].Cells["customer_id"].Value.ToString();
                    txt_customer_name.Text = r[0].Cells["customer_name"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "bt_find_customer_Click");
            }


        }

        /// <summary>
        /// The product grid shows unit, per-unit weight and cost, but the choice is reloaded
        /// through LoadProduct so the deduction settings and flags are applied too.
        /// </summary>
        private void txt_find_product_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable data = new DataTable();
                frm_search search = new frm_search();
                cnn.GetTable("select product_id,product_name,product_unit,product_amount,product_cost from tblProduct_4 ORDER BY product_id ASC", ref data);
                search.AddColumn("product_id", "รหัส", 100);
                search.AddColumn("product_name", "ชื่อสินค้า", 250);
                search.AddColumn("product_unit", "หน่วย", 120);
                search.AddColumn("product_amount", "นน./หน่วย", 120);
                search.AddColumn("product_cost", "ราคา/หน่วย", 120);
                search.Text = "ค้นหารายการสินค้า";
                search.DataSource = data;
                search.datasort = "product_id ASC";
                search.DataMember = "product_id";
                search.Search1 = "product_name";
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection r = search.RowSelect;
                    LoadProduct(r[0].Cells["product_id"].Value.ToString());
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "txt_find_product_Click");
            }
        }

        /// <summary>
        /// Like the customer search, the chosen place is copied from the grid row directly.
        /// </summary>
        private void txt_find_place_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable data = new DataTable();
                frm_search search = new frm_search();
                cnn.GetTable("select place_id,place_name from tblPlace ORder by place_id ASC", ref data);
                search.AddColumn("place_id", "รหัส", 100);
                search.AddColumn("place_name", "ชื่อสถานที่ส่ง", 250);
                search.Text = "ค้นหารายการสถานที่ส่ง";
                search.DataSource = data;
                search.datasort = "place_id ASC";
                search.DataMember = "place_id";
                search.Search1 = "place_name";
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection r = search.RowSelect;
                    cbo_place_id.Text = r[0].Cells["place_id"].Value.ToString();
                    txt_place_name.Text = r[0].Cells["place_name"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "txt_find_place_Click");
            }


        }

        /// <summary>
        /// Recomputes the deduction total and remaining weight when the tare changes. It returns
        /// early while any of the three inputs is empty, and uses the check flags rather than the
        /// notice labels to drop deductions that are not counted. The two kg handlers below do
        /// exactly the same.
        /// </summary>
        private void txi_weight_tare_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txi_product_humidity_kg.Text == "")
                    return;
                if (txi_product_adulteration_kg.Text == "")
                    return;
                if (txi_weight_tare.Text == "")
                    return;
                double tare_total;
                double humidity_kg = double.Parse(txi_product_humidity_kg.Text);
                double adulteration_kg = double.Parse(txi_product_adulteration_kg.Text);
                double tare = double.Parse(txi_weight_tare.Text);
                // Net is read from its label. Before a second reading it is "0", so only the
                // deduction total is refreshed.
                double net = double.Parse(lbl_weight_net.Text);
                if(check_adulteration == false)
                {
                    adulteration_kg = 0;
                }
                if(check_humidity == false)
                {
                    humidity_kg = 0;
                }
                tare_total = humidity_kg + adulteration_kg + tare;
                double total = net - tare_total;
                lbl_weight_tare_total.Text = tare_total.ToString("#,##0");
                // The remaining weight is written only once a net exists. Otherwise the label
                // would show a negative value before any weighing, such as 0 minus a 100 tare
                // giving -100.
                if (lbl_weight_net.Text != "0")
                {
                    lbl_weight_total.Text = total.ToString("#,##0");
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "TXT Weight tare Change");
            }


        }

        /// <summary>
        /// A change in remaining weight reprices through Calmoney. This is how every weight change
        /// reaches the price.
        /// </summary>
        private void lbl_weight_total_TextChanged(object sender, EventArgs e)
        {
            Calmoney();
        }

        /// <summary>
        /// Cost per unit changes reprice.
        /// </summary>
        private void txi_product_cost_TextChanged(object sender, EventArgs e)
        {
            Calmoney();
        }

        /// <summary>
        /// Per-unit weight changes reprice.
        /// </summary>
        private void txi_product_amount_TextChanged(object sender, EventArgs e)
        {
            Calmoney();
        }
        /// <summary>
        /// Prices the remaining weight: total weight divided by weight per unit, times cost per
        /// unit, minus other deductions. Example: 9,200 kg with 1,000 kg per unit at 8,500 gives
        /// 78,200, and a 200 deduction leaves 78,000. Empty inputs, or amount and cost both "0",
        /// leave both price labels unchanged.
        /// </summary>
        private void Calmoney()
        {
            try
            {
                if (lbl_weight_total.Text == "")
                    return;
                if (txi_product_cost.Text == "")
                    return;
                if (txi_product_amount.Text == "")
                    return;
                // Both zero usually means the fields were just cleared, and the labels keep their
                // values.
                if (txi_product_amount.Text == "0" && txi_product_cost.Text == "0")
                    return;
                double cost = double.Parse(txi_product_cost.Text);
                double amount = double.Parse(txi_product_amount.Text);
                // A zero per-unit weight would divide by zero, so the product price becomes 0 and
                // the net price is just the negated deduction. For example, a deduction of 200
                // gives -200.
                if (amount == 0)
                {
                    lbl_price_product.Text = "0";
                    var removeAmount = string.IsNullOrWhiteSpace(txi_price_remove.Text) ? 0 : double.Parse(txi_price_remove.Text);
                    lbl_price_total.Text = cs_priceDisplay.FormatNetPrice(-removeAmount);
                    return;
                }
                // lbl_weight_total holds text such as 9,200, which double.Parse reads as 9200.
                double money = double.Parse(lbl_weight_total.Text) / amount * cost;
                lbl_price_product.Text = money.ToString("#,##0.#0");
                // With no deduction text, only the product price is refreshed and the net price
                // label keeps its previous value.
                if (txi_price_remove.Text == "")
                    return;
                double remove_price = double.Parse(txi_price_remove.Text);
                double total = money - remove_price;
                lbl_price_total.Text = cs_priceDisplay.FormatNetPrice(total);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "Calmoney");
            }

        }

        /// <summary>
        /// Asks before closing while a reading is unsaved. Whenever the form does close, it stops
        /// timer1 and the indicator reader and closes the serial port. Answering No cancels the
        /// close and leaves the port open and reading.
        /// </summary>
        private void frm_weight_4_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (bt_weight.Enabled == false && cs_projct.use_weight)
                {
                    if (MessageBox.Show("ยังไม่ได้บันทึกข้อมูล.. ต้องการออกจากเมนูหรือไม่ ?? ",
                        "คำเตือน", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        timer1.Enabled = false;
                        us_weight1.StopT();
                        us_weight1.ClosePort();
                        e.Cancel = false;
                        return;
                    }
                }
                // Reached when no reading is pending or the user lacks the weigh right. The port
                // is released without a prompt.
                timer1.Enabled = false;
                us_weight1.StopT();
                us_weight1.ClosePort();
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "FRM CLOSE");
            }
        }

        /// <summary>
        /// Runs every second to keep the OA day labels on the current date, so a save after
        /// midnight gets the new day number. Exceptions are ignored, so a failing refresh does not
        /// open an error box every second.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                cs_dateHelper.SetOADateLabels(lbl_date_oa_in, lbl_date_oa_out);
            }
            catch (Exception)
            {

            }
        }
        //-------------product humidity KG----------

        private void txi_product_humidity_KG_TextChanged(object sender, EventArgs e)
        {
            // Same calculation as txi_weight_tare_TextChanged, triggered by typing the humidity kg
            // or by the percentage paths writing it. For example, net 10,000 with humidity 500,
            // adulteration 200 and tare 100 gives deductions of 800 and a remaining weight of
            // 9,200.
            try
            {
                if (txi_product_humidity_kg.Text == "")
                    return;
                if (txi_product_adulteration_kg.Text == "")
                    return;
                if (txi_weight_tare.Text == "")
                    return;

                double tare_total;
                double humidity_kg = double.Parse(txi_product_humidity_kg.Text);
                double adulteration_kg = double.Parse(txi_product_adulteration_kg.Text);
                double tare = double.Parse(txi_weight_tare.Text);
                double net = double.Parse(lbl_weight_net.Text);
                if (check_adulteration == false)
                {
                    adulteration_kg = 0;
                }
                if (check_humidity == false)
                {
                    humidity_kg = 0;
                }
                tare_total = humidity_kg + adulteration_kg + tare;
                double total = net - tare_total;
                lbl_weight_tare_total.Text = tare_total.ToString("#,##0");
                if (lbl_weight_net.Text != "0")
                {
                    lbl_weight_total.Text = total.ToString("#,##0");
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "TXT product_humidity_KG Change");
            }
        }
        //-------------------product adulteration KG-------

        private void txi_product_adulteration_KG_TextChanged(object sender, EventArgs e)
        {
            // Same calculation again, triggered by the adulteration kg box. Calweight, LoadProduct
            // and the adulteration percentage handler all write this box and so start it.
            try
            {
                if (txi_product_humidity_kg.Text == "")
                    return;
                if (txi_product_adulteration_kg.Text == "")
                    return;
                if (txi_weight_tare.Text == "")
                    return;

                double tare_total;
                double humidity_kg = double.Parse(txi_product_humidity_kg.Text);
                double adulteration_kg = double.Parse(txi_product_adulteration_kg.Text);
                double tare = double.Parse(txi_weight_tare.Text);
                double net = double.Parse(lbl_weight_net.Text);
                if (check_adulteration == false)
                {
                    adulteration_kg = 0;
                }
                if (check_humidity == false)
                {
                    humidity_kg = 0;
                }
                tare_total = humidity_kg + adulteration_kg + tare;
                double total = net - tare_total;
                lbl_weight_tare_total.Text = tare_total.ToString("#,##0");
                if (lbl_weight_net.Text != "0")
                {
                    lbl_weight_total.Text = total.ToString("#,##0");
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "TXT product_adulteration_KG Change");
            }
        }

        /// <summary>
        /// A humidity percentage change recomputes the humidity kg through calper_humi_hug. That
        /// write then starts the humidity kg handler, which updates the totals.
        /// </summary>
        private void txi_product_humidity_per_TextChanged(object sender, EventArgs e)
        {
            try
            {
                calper_humi_hug();
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "txi_product_humidity_per_TextChanged");
            }

        }

        /// <summary>
        /// Converts the adulteration percentage to kg against the current net. It does nothing
        /// while the box is empty or no net exists yet.
        /// </summary>
        private void txi_product_adulteration_per_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txi_product_adulteration_per.Text == "")
                    return;
                if (lbl_weight_net.Text == "0")
                    return;

                // Example: net 10,000 at 2% gives 200. The value is written unformatted, so 12,345
                // at 1.5% gives 185.175.
                double adulteration_kg = double.Parse(lbl_weight_net.Text) * double.Parse(txi_product_adulteration_per.Text) / 100;
                txi_product_adulteration_kg.Text = adulteration_kg.ToString();
                // Humidity depends on the adulteration kg, so it is recomputed right after the
                // adulteration value changes.
                calper_humi_hug();
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "txi_product_adulteration_per_TextChanged");
            }

        }
        /// <summary>
        /// Converts the humidity percentage to kg on net minus the adulteration kg. The
        /// adulteration kg is included only when that deduction is counted, meaning its notice
        /// label is empty. Without a percentage or a net it does nothing.
        /// </summary>
        private void calper_humi_hug()
        {
            try
            {
                if (txi_product_humidity_per.Text == "")
                    return;
                if (lbl_weight_net.Text == "0")
                    return;
                double adu_kg;
                // An empty adulteration box or an uncounted adulteration contributes zero, so
                // humidity is then taken on the full net.
                if (txi_product_adulteration_kg.Text == "")
                {
                    adu_kg = 0;
                }
                else if (lbl_show_adu.Text == "")
                {
                    adu_kg = double.Parse(txi_product_adulteration_kg.Text);
                }
                else
                {
                    adu_kg = 0;
                }

                // Example: net 10,000, adulteration 200 and humidity 5% give (10,000 − 200) × 5 /
                // 100 = 490. Writing the box starts the humidity kg handler, which refreshes the
                // totals.
                double x = (double.Parse(lbl_weight_net.Text) - adu_kg) * double.Parse(txi_product_humidity_per.Text) / 100;
                txi_product_humidity_kg.Text = x.ToString();

            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "calper_hug");
            }
        }

        /// <summary>
        /// Other deductions only affect the net price, so a change here reprices without touching
        /// the weights.
        /// </summary>
        private void txi_price_remove_TextChanged(object sender, EventArgs e)
        {
            Calmoney();
        }
    }
}
