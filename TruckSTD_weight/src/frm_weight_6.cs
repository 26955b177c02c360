/*
 * Runs a truck-weighing screen. It reads a live scale through us_weight1, collects car, customer,
 * product and place details, and writes one row per weighing into tblWeight_6. In two-pass mode
 * the first save inserts a row with weight_out 0. A later LoadCar on the same registration finds
 * that open row and switches lbl_weight_count to the second-pass text, so the next save updates
 * the row. In single-pass mode (cs_projct.pro_weightType) one save holds both weights. Calweight,
 * the tare handler and Calmoney pass net, total and price to each other through label text, so
 * those labels carry the working state between events.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IxraVo;
using JallaRel;

namespace TruckSTD_weight
{
    /// <summary>
    /// Form built on frm_temp, whose inherited helpers are used throughout: setbuttonForm,
    /// ClearTextinPanel, GetComboKey, the Show* message boxes, and the cnn, csr and csw objects.
    /// Every event handler wraps its work in try/catch and reports failures through ShowError with
    /// a short tag, so an exception ends that one action but leaves the form open.
    /// </summary>
    public class frm_weight_6 : frm_temp
    {
        /// <summary>
        /// Container for components created with it, such as timer1; Dispose releases it.
        /// </summary>
        private IContainer components;
        private Panel panel2;
        private Label label8;
        private Label label7;
        /// <summary>
        /// Unit price; Calmoney multiplies it in, and bt_save_Click saves an empty value as 0.
        /// </summary>
        private us_textbox txi_product_cost;
        private Label label5;
        /// <summary>
        /// Calmoney divides the total weight by this value; when it is 0 the price is forced to
        /// zero, and bt_save_Click turns an empty value into 1 before saving.
        /// </summary>
        private us_textbox txi_product_amount;
        private us_textbox txt_product_unit;
        private us_textbox txt_product_name;
        private Label label4;
        private Label label3;
        private Label label2;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private us_textbox txt_place_name;
        private Label label6;
        private us_textbox txt_weight_desc;
        private Label label10;
        private us_textbox txt_customer_name;
        private Label label11;
        private Label label13;
        private Panel panel1;
        private Label label14;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel2;
        private Label label15;
        private Label label1;
        private Label label9;
        private Label label12;
        private Panel panel3;
        private Label label16;
        private Label label17;
        private ToolStrip toolStrip4;
        private ToolStripLabel toolStripLabel4;
        private Label label21;
        private Label label22;
        /// <summary>
        /// Tare deduction subtracted from the net weight; it can only be edited when
        /// cs_projct.pro_tareWeight is set at load.
        /// </summary>
        private us_textbox txi_weight_tare;
        private Label lb_weight_tare;
        private Label label24;
        private us_button_permission bt_new;
        private us_button_permission bt_exit;
        private us_button_permission bt_save;
        private Label label18;
        private Panel panel_type;
        private RadioButton rdo_sale;
        private RadioButton rdo_buy;
        private Label label19;
        private us_button_permission bt_weight;
        private Button bt_find_car;
        private Button txt_find_product;
        private Button bt_find_customer;
        private ComboBox cbo_car_register;
        private ComboBox cbo_place_id;
        private ComboBox cbo_product_id;
        private ComboBox cbo_customer_id;
        private Button txt_find_place;
        /// <summary>
        /// Hidden label whose text is parsed into DAteOA_Out on save and is used by SendToTelegram
        /// for the outgoing date.
        /// </summary>
        private Label lbl_date_oa_out;
        /// <summary>
        /// Hidden label parsed into DateOA_In on save; LoadCar fills it from an open row so the
        /// second pass keeps the original in-date.
        /// </summary>
        private Label lbl_date_oa_in;
        /// <summary>
        /// Hidden label that bt_new_Click resets to "-----"; nothing on this form reads it back.
        /// </summary>
        private Label lbl_weight;
        /// <summary>
        /// Per-day sequence, taken from GetMax filtered on today's DateOA_In, or from the open row
        /// when a second pass is loaded.
        /// </summary>
        private Label lbl_sequence;
        private Label lbl_date_out;
        private Label lbl_date_in;
        /// <summary>
        /// Weight number padded to seven digits; its text goes into the WHERE clause of every
        /// lookup and update by weight_no.
        /// </summary>
        private Label lbl_weight_no;
        private Label lbl_time_out;
        private Label lbl_time_in;
        private Label lbl_user_out;
        private Label lbl_user_in;
        /// <summary>
        /// The weight labels hold numbers formatted "#,##0"; double.Parse reads the grouped text
        /// back (for example "12,340" becomes 12340) because its default number style allows
        /// thousands separators.
        /// </summary>
        private Label lbl_weight_in;
        private Label lbl_weight_total;
        private Label lbl_weight_net;
        private Label lbl_weight_out;
        private Label lbl_price;
        private Label txt_buy_show;
        /// <summary>
        /// Holds the pass state: the single-pass, first-pass or second-pass text. bt_weight_Click
        /// and bt_save_Click compare this text exactly to choose their branch, so any change to
        /// these strings must be made in every place they appear.
        /// </summary>
        private ToolStripLabel lbl_weight_count;
        /// <summary>
        /// Test input hidden in the Load handler.
        /// </summary>
        private us_textbox txi_weight_test;
        /// <summary>
        /// Ticks every 1000 ms (set in InitializeComponent) to refresh the OA date labels.
        /// </summary>
        private Timer timer1;
        /// <summary>
        /// Scale reader; bt_weight_Click reads its weight_ok text and stable flag.
        /// </summary>
        private us_weight us_weight1;
        private RadioButton rdo_other;

        /// <summary>
        /// Weight type to store. bt_save_Click sets it from the checked radio button and LoadCar
        /// sets it from an open row; the row value then chooses which radio button to check.
        /// </summary>
        private string save_weight_type = "";

        /// <summary>
        /// The instance used only to call SendTelegramNa; the message content is set on static
        /// members of cs_telegram just before that call.
        /// </summary>
        private cs_telegram telegram = new cs_telegram();

        /// <summary>
        /// Only builds the controls and wires the events; the port, timer and first blank record
        /// are set up in frm_weight_6_Load.
        /// </summary>
        public frm_weight_6()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, for example
        /// A'B becomes A''B; a null value becomes an empty string.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Sets up the form at load: it applies button permissions, opens the scale port with the
        /// project serial settings, copies the indicator settings onto us_weight1 before StartT,
        /// starts timer1, sets whether tare can be edited, and ends with bt_new_Click to show a
        /// fresh record.
        /// </summary>
        private void frm_weight_6_Load(object sender, EventArgs e)
        {
            try
            {
                setbuttonForm(cs_projct.use_delete, cs_projct.use_save, cs_projct.use_edit, cs_projct.use_slip, cs_projct.use_report, cs_projct.use_weight, true, true, true);
                // Opens the serial port with the project's port name, baud rate, data bits, parity
                // and stop bits; a failure here jumps to the catch, and the rest of the setup,
                // including bt_new_Click, is skipped.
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
                // timer1 keeps the OA date labels on today (timer1_Tick); FormClosing stops it.
                timer1.Enabled = true;
                txi_weight_test.Visible = false;
                // When tare may be entered, the label turns Silver and the box becomes writable;
                // otherwise the label turns Gainsboro and the box is read-only, so tare can only
                // arrive from a loaded row.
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
                // Reuses the clear routine to fill the combos and reserve numbers; it asks the
                // user only if bt_weight is already disabled while the weigh right is held.
                bt_new_Click(sender, e);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "FRM LOAD");
            }
        }

        /// <summary>
        /// Takes one scale reading into the record. It checks in turn for a registration, a reading
        /// present, a stable reading and a positive reading. Then LoadCar picks the pass, the
        /// reading is written to weight_in or weight_out, and bt_weight is disabled to mark an
        /// unsaved reading.
        /// </summary>
        private void bt_weight_Click(object sender, EventArgs e)
        {
            try
            {
                // The registration must be non-blank after trimming; a blank value returns focus
                // to the combo.
                if (cbo_car_register.Text == "" || cbo_car_register.Text.Trim() == "")
                {
                    ShowWarning("กรุณากรอกทะเบียนรถ ก่อน!!!");
                    cbo_car_register.Focus();
                    return;
                }
                // "-----", "0" and an empty string all count as no reading.
                if (us_weight1.weight_ok == "-----" || us_weight1.weight_ok == "0" || us_weight1.weight_ok == "")
                {
                    ShowWarning("กรุณารับน้ำหนัก ก่อน!!!");
                    cbo_car_register.Focus();
                    return;
                }
                // The value is converted before the stability check, so reading text that is not a
                // number throws and is reported under the BT WEIGHT tag.
                double weight = Convert.ToDouble(us_weight1.weight_ok);
                if (!us_weight1.stable)
                {
                    ShowWarning("กรุณารอน้ำหนักนิ่ง ๆ ก่อน....");
                    return;
                }
                // A negative reading also fails here, for example -20 after a tare drift.
                if (weight <= 0d)
                {
                    ShowWarning("ไม่สามารถรับ นน. ที่มีค่าน้อยกว่าหรือเท่ากับ 0 ได้ !!!");
                    return;
                }
                // LoadCar runs before the reading is written because it resets lbl_weight_out, the
                // net and total labels, and (for a new car) lbl_weight_in to "0"; writing the
                // reading first would lose it.
                LoadCar(cbo_car_register.Text);
                // Single-pass mode always puts the reading in weight_out. weight_in stays at the
                // open row's value, or at 0 for a new car, so Calweight gives out minus in, or the
                // reading itself.
                if (cs_projct.pro_weightType)
                {
                    lbl_weight_out.Text = weight.ToString("#,##0");
                    lbl_date_out.Text = cs_dateHelper.FormatDisplayDate(DateTime.Now);
                    lbl_time_out.Text = cs_dateHelper.FormatGregorianTime(DateTime.Now);
                    lbl_user_out.Text = cs_projct.UserLogin_name;
                    Calweight();
                }
                else if (lbl_weight_count.Text == "ชั่งครั้งที่ 1")
                {
                    lbl_weight_in.Text = weight.ToString("#,##0");
                }
                else if (lbl_weight_count.Text == "ชั่งครั้งที่ 2")
                {
                    lbl_weight_out.Text = weight.ToString("#,##0");
                    lbl_date_out.Text = cs_dateHelper.FormatDisplayDate(DateTime.Now);
                    lbl_time_out.Text = cs_dateHelper.FormatGregorianTime(DateTime.Now);
                    lbl_user_out.Text = cs_projct.UserLogin_name;
                    Calweight();
                }
                // A disabled bt_weight is the form's "unsaved reading" flag: bt_new_Click and
                // FormClosing ask for confirmation while it is off, and each successful save turns
                // it back on.
                bt_weight.Enabled = false;
                cbo_customer_id.Focus();
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "BT WEIGHT");
            }
        }

        /// <summary>
        /// Resets the form to a new blank record: it clears the three panels, sets the pass label
        /// for the mode, resets the labels, reloads the four combos, and reserves the next weight
        /// number and daily sequence.
        /// </summary>
        private void bt_new_Click(object sender, EventArgs e)
        {
            try
            {
                // A user without the weigh right has the button disabled by setbuttonForm and
                // never holds a reading.
                if (!bt_weight.Enabled && cs_projct.use_weight && MessageBox.Show("ยังไม่ได้บันทึกข้อมูล.. ต้องการเคลียร์ข้อมูลหรือไม่ ?? ", "คำเตือน", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return;
                }
                // Re-enabled only for users with the weigh right, which also clears the unsaved
                // flag.
                bt_weight.Enabled = cs_projct.use_weight;
                ClearTextinPanel(panel1);
                ClearTextinPanel(panel2);
                ClearTextinPanel(panel3);
                if (cs_projct.pro_weightType)
                {
                    // Single-pass label; bt_weight_Click and bt_save_Click test pro_weightType
                    // directly in this mode rather than this text.
                    lbl_weight_count.Text = "ชั่งครั้งเดียว";
                }
                else
                {
                    lbl_weight_count.Text = "ชั่งครั้งที่ 1";
                }
                lbl_weight.Text = "-----";
                lbl_sequence.Text = "0";
                lbl_weight_no.Text = "0";
                lbl_date_in.Text = cs_dateHelper.FormatDisplayDate(DateTime.Now);
                lbl_time_in.Text = cs_dateHelper.FormatGregorianTime(DateTime.Now);
                lbl_user_in.Text = cs_projct.UserLogin_name;
                lbl_date_out.Text = "";
                lbl_time_out.Text = "";
                lbl_user_out.Text = "";
                lbl_price.Text = "0";
                lbl_weight_in.Text = "0";
                lbl_weight_net.Text = "0";
                lbl_weight_out.Text = "0";
                lbl_weight_total.Text = "0";
                // Selects the project's default buy, sale or other radio button; the shared
                // CheckedChanged handler then updates txt_buy_show.
                cs_weightTypeSettings.ApplyProjectDefault(rdo_buy, rdo_sale, rdo_other);
                // The registration list shows only cars with an open first-pass row (weight_out =
                // 0), so choosing one leads LoadCar into the second pass.
                cnn.AddDataToCombobox(cbo_car_register, "SELECT * FROM tblWeight_6 WHERE (weight_out = 0)", "car_register", "car_register");
                cnn.AddDataToCombobox(cbo_customer_id, "SELECT * FROM tblCustomer", "customer_id", "customer_id");
                cnn.AddDataToCombobox(cbo_place_id, "SELECT * FROM tblPlace", "place_id", "place_id");
                cnn.AddDataToCombobox(cbo_product_id, "SELECT * FROM tblProduct_6", "product_id", "product_id");
                cs_dateHelper.SetOADateLabels(lbl_date_oa_in, lbl_date_oa_out);
                int todayOA = cs_dateHelper.GetTodayOADateInt();
                // The value GetMax returns is shown as the new weight number, padded to seven
                // digits, for example 42 becomes "0000042".
                int weightNo = cnn.GetMax("tblWeight_6", "weight_no");
                lbl_weight_no.Text = weightNo.ToString("0000000");
                // Sequence is counted only among rows whose DateOA_In equals today's OA date
                // integer, so it restarts each day.
                int sequence = cnn.GetMax("tblWeight_6", "sequence", "DateOA_In = " + todayOA.ToString());
                lbl_sequence.Text = sequence.ToString();
                cbo_car_register.Focus();
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "BT NEW");
            }
        }

        /// <summary>
        /// Shared tail of every save that records an out weight. When pro_print2 is set and the
        /// user agrees, it prints the out slip directly (pro_printType) or shows it. In every case
        /// it then calls bt_new_Click, which does not ask again because the save has already
        /// re-enabled bt_weight.
        /// </summary>
        private void AskPrintSlipOut(object sender, EventArgs e)
        {
            if (cs_projct.pro_print2 && MessageBox.Show("ต้องการพิมพ์ใบชั่งน้ำหนักหรือไม่", "ยืนยัน", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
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
            bt_new_Click(sender, e);
        }

        /// <summary>
        /// Saves the record in one of four ways: single-pass update, single-pass insert, first-pass
        /// insert, or second-pass update. Each path first checks that the needed reading is above
        /// zero and that a row with this weight_no exists (updates) or does not exist (inserts).
        /// When that existence check fails, nothing is written and no message is shown.
        /// </summary>
        private void bt_save_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an exactly empty registration is refused here; whitespace passes this test.
                if (cbo_car_register.Text == "")
                {
                    ShowWarning("กรุณากรอกทะเบียนรถ ก่อน!!!");
                    cbo_car_register.Focus();
                    return;
                }
                // The checked radio button's text becomes the stored weight type; if neither buy
                // nor sale is checked, other is used.
                if (rdo_buy.Checked)
                {
                    save_weight_type = rdo_buy.Text;
                }
                else if (rdo_sale.Checked)
                {
                    save_weight_type = rdo_sale.Text;
                }
                else
                {
                    save_weight_type = rdo_other.Text;
                }
                // Filling these defaults raises their TextChanged handlers, so Calmoney and the
                // tare recalculation run again before the labels are parsed below.
                if (txi_product_amount.Text == "")
                {
                    txi_product_amount.Text = "1";
                }
                if (txi_product_cost.Text == "")
                {
                    txi_product_cost.Text = "0";
                }
                if (txi_weight_tare.Text == "")
                {
                    txi_weight_tare.Text = "0";
                }
                // All five weights are read back from their display text; text that is not a
                // number throws and is reported under the BT SAVE tag.
                double weightIn = double.Parse(lbl_weight_in.Text);
                double weightOut = double.Parse(lbl_weight_out.Text);
                double weightNet = double.Parse(lbl_weight_net.Text);
                double weightTare = double.Parse(txi_weight_tare.Text);
                double weightTotal = double.Parse(lbl_weight_total.Text);
                double price = cs_priceDisplay.ParseNetPrice(lbl_price.Text);
                // Lookup used by each path to decide between insert and update; weight_no is
                // placed unquoted, so the padded text such as "0000042" is compared as a number.
                string byWeightNo = "select * from tblWeight_6 WHERE weight_no = " + lbl_weight_no.Text;

                if (cs_projct.pro_weightType)
                {
                    // A weight_in other than "0" means LoadCar found an open row for this car, so
                    // the single-pass save updates that row instead of inserting.
                    if (lbl_weight_in.Text != "0")
                    {
                        if (weightOut <= 0d)
                        {
                            ShowWarning("กรุณารับน้ำหนัก ก่อน!!!");
                            cbo_car_register.Focus();
                            return;
                        }
                        // The update sets only the out-side and descriptive columns; weight_no,
                        // sequence, car_register and the weight_in fields keep the values from the
                        // first pass.
                        object[] parameters = new object[]
                        {
                            cnn.CreateParameter("weight_type", DbType.String, save_weight_type),
                            cnn.CreateParameter("customer_id", DbType.String, cbo_customer_id.Text),
                            cnn.CreateParameter("customer_name", DbType.String, txt_customer_name.Text),
                            cnn.CreateParameter("product_id", DbType.String, cbo_product_id.Text),
                            cnn.CreateParameter("product_name", DbType.String, txt_product_name.Text),
                            cnn.CreateParameter("product_unit", DbType.String, txt_product_unit.Text),
                            cnn.CreateParameter("product_amount", DbType.Int32, txi_product_amount.Text),
                            cnn.CreateParameter("product_cost", DbType.Double, txi_product_cost.Text),
                            cnn.CreateParameter("place_id", DbType.String, cbo_place_id.Text),
                            cnn.CreateParameter("place_name", DbType.String, txt_place_name.Text),
                            cnn.CreateParameter("weight_out", DbType.Int32, weightOut),
                            cnn.CreateParameter("datetime_out", DbType.DateTime, DateTime.Now),
                            cnn.CreateParameter("user_out", DbType.String, lbl_user_out.Text),
                            cnn.CreateParameter("weight_net", DbType.Int32, weightNet),
                            cnn.CreateParameter("weight_tare", DbType.Int32, weightTare),
                            cnn.CreateParameter("weight_total", DbType.Int32, weightTotal),
                            cnn.CreateParameter("price", DbType.Double, price),
                            cnn.CreateParameter("weight_desc", DbType.String, txt_weight_desc.Text),
                            cnn.CreateParameter("DAteOA_Out", DbType.Int32, cs_dateHelper.ParseOADateInt(lbl_date_oa_out.Text)),
                            cnn.CreateParameter("Timetext_out", DbType.String, cs_dateHelper.FormatGregorianTime(DateTime.Now)),
                            cnn.CreateParameter("DateOutText", DbType.String, cs_dateHelper.FormatGregorianDate(DateTime.Now))
                        };
                        DataTable existing = new DataTable();
                        cnn.GetTable(byWeightNo, ref existing);
                        if (existing.Rows.Count > 0)
                        {
                            // Updates by weight_no; on success it stamps the out-side computer
                            // number, sends the Telegram message, shows completion, clears the
                            // unsaved flag and goes on to the print prompt.
                            if (cnn.ExecuteParameterVerObrodex("tblWeight_6", parameters, cs_sql.SelectTypeVerObrodex.Update, "weight_no = " + lbl_weight_no.Text))
                            {
                                StampWeightComputerNoOut("tblWeight_6", lbl_weight_no.Text);
                                SendToTelegram();
                                ShowMessageSaveComplete();
                                bt_weight.Enabled = true;
                                AskPrintSlipOut(sender, e);
                            }
                            else
                            {
                                ShowMessageErrorQuery();
                            }
                        }
                    }
                    else
                    {
                        // No open row: one insert records both readings. weight_in is 0 here, so
                        // net equals the reading, for example out 8,000 gives net 8,000.
                        if (weightOut <= 0d)
                        {
                            ShowWarning("กรุณารับน้ำหนัก ก่อน!!!");
                            cbo_car_register.Focus();
                            return;
                        }
                        // Resets the pass label, since LoadCar may have set the first-pass text
                        // during weighing.
                        lbl_weight_count.Text = "ชั่งครั้งเดียว";
                        // Both datetime_in and datetime_out take the same moment, because one save
                        // holds both readings.
                        object[] parameters = new object[]
                        {
                            cnn.CreateParameter("weight_no", DbType.Int32, lbl_weight_no.Text),
                            cnn.CreateParameter("sequence", DbType.Int32, lbl_sequence.Text),
                            cnn.CreateParameter("car_register", DbType.String, cbo_car_register.Text),
                            cnn.CreateParameter("customer_id", DbType.String, cbo_customer_id.Text),
                            cnn.CreateParameter("customer_name", DbType.String, txt_customer_name.Text),
                            cnn.CreateParameter("datetime_in", DbType.DateTime, DateTime.Now),
                            cnn.CreateParameter("weight_in", DbType.Int32, weightIn),
                            cnn.CreateParameter("datetime_out", DbType.DateTime, DateTime.Now),
                            cnn.CreateParameter("weight_out", DbType.Int32, weightOut),
                            cnn.CreateParameter("weight_net", DbType.Int32, weightNet),
                            cnn.CreateParameter("weight_tare", DbType.Int32, weightTare),
                            cnn.CreateParameter("weight_total", DbType.Int32, weightTotal),
                            cnn.CreateParameter("price", DbType.Double, price),
                            cnn.CreateParameter("weight_type", DbType.String, save_weight_type),
                            cnn.CreateParameter("user_in", DbType.String, lbl_user_in.Text),
                            cnn.CreateParameter("user_out", DbType.String, lbl_user_out.Text),
                            cnn.CreateParameter("product_id", DbType.String, cbo_product_id.Text),
                            cnn.CreateParameter("product_name", DbType.String, txt_product_name.Text),
                            cnn.CreateParameter("product_unit", DbType.String, txt_product_unit.Text),
                            cnn.CreateParameter("product_amount", DbType.Int32, txi_product_amount.Text),
                            cnn.CreateParameter("product_cost", DbType.Double, txi_product_cost.Text),
                            cnn.CreateParameter("place_id", DbType.String, cbo_place_id.Text),
                            cnn.CreateParameter("place_name", DbType.String, txt_place_name.Text),
                            cnn.CreateParameter("weight_desc", DbType.String, txt_weight_desc.Text),
                            cnn.CreateParameter("DateOA_In", DbType.Int32, cs_dateHelper.ParseOADateInt(lbl_date_oa_in.Text)),
                            cnn.CreateParameter("DAteOA_Out", DbType.Int32, cs_dateHelper.ParseOADateInt(lbl_date_oa_out.Text)),
                            cnn.CreateParameter("Timetext_in", DbType.String, cs_dateHelper.FormatGregorianTime(DateTime.Now)),
                            cnn.CreateParameter("Timetext_out", DbType.String, cs_dateHelper.FormatGregorianTime(DateTime.Now)),
                            cnn.CreateParameter("DateInText", DbType.String, cs_dateHelper.FormatGregorianDate(DateTime.Now)),
                            cnn.CreateParameter("DateOutText", DbType.String, cs_dateHelper.FormatGregorianDate(DateTime.Now))
                        };
                        DataTable existing = new DataTable();
                        cnn.GetTable(byWeightNo, ref existing);
                        // Inserts only when no row already uses this weight_no; afterwards both
                        // the in and out computer numbers are stamped. This path makes no
                        // SendToTelegram call.
                        if (existing.Rows.Count == 0)
                        {
                            if (cnn.ExecuteParameterVerObrodex("tblWeight_6", parameters, cs_sql.SelectTypeVerObrodex.Insert, ""))
                            {
                                StampWeightComputerNoIn("tblWeight_6", lbl_weight_no.Text);
                                StampWeightComputerNoOut("tblWeight_6", lbl_weight_no.Text);
                                ShowMessageSaveComplete();
                                bt_weight.Enabled = true;
                                AskPrintSlipOut(sender, e);
                            }
                            else
                            {
                                ShowMessageErrorQuery();
                            }
                        }
                    }
                }
                else if (lbl_weight_count.Text == "ชั่งครั้งที่ 1")
                {
                    if (weightIn <= 0d)
                    {
                        ShowWarning("กรุณารับน้ำหนัก ก่อน!!!");
                        cbo_car_register.Focus();
                        return;
                    }
                    object[] parameters = new object[]
                    {
                        cnn.CreateParameter("weight_no", DbType.Int32, lbl_weight_no.Text),
                        cnn.CreateParameter("sequence", DbType.Int32, lbl_sequence.Text),
                        cnn.CreateParameter("car_register", DbType.String, cbo_car_register.Text),
                        cnn.CreateParameter("weight_type", DbType.String, save_weight_type),
                        cnn.CreateParameter("customer_id", DbType.String, cbo_customer_id.Text),
                        cnn.CreateParameter("customer_name", DbType.String, txt_customer_name.Text),
                        cnn.CreateParameter("product_id", DbType.String, cbo_product_id.Text),
                        cnn.CreateParameter("product_name", DbType.String, txt_product_name.Text),
                        cnn.CreateParameter("product_unit", DbType.String, txt_product_unit.Text),
                        cnn.CreateParameter("product_amount", DbType.Int32, txi_product_amount.Text),
                        cnn.CreateParameter("product_cost", DbType.Double, txi_product_cost.Text),
                        cnn.CreateParameter("place_id", DbType.String, cbo_place_id.Text),
                        cnn.CreateParameter("place_name", DbType.String, txt_place_name.Text),
                        cnn.CreateParameter("weight_in", DbType.Int32, weightIn),
                        cnn.CreateParameter("datetime_in", DbType.DateTime, DateTime.Now),
                        cnn.CreateParameter("user_in", DbType.String, lbl_user_in.Text),
                        cnn.CreateParameter("weight_net", DbType.Int32, weightNet),
                        cnn.CreateParameter("weight_tare", DbType.Int32, weightTare),
                        cnn.CreateParameter("weight_total", DbType.Int32, weightTotal),
                        cnn.CreateParameter("price", DbType.Double, price),
                        cnn.CreateParameter("weight_desc", DbType.String, txt_weight_desc.Text),
                        cnn.CreateParameter("DateOA_In", DbType.Int32, cs_dateHelper.ParseOADateInt(lbl_date_oa_in.Text)),
                        cnn.CreateParameter("weight_out", DbType.Int32, "0"),
                        cnn.CreateParameter("Timetext_in", DbType.String, cs_dateHelper.FormatGregorianTime(DateTime.Now)),
                        cnn.CreateParameter("DateInText", DbType.String, cs_dateHelper.FormatGregorianDate(DateTime.Now))
                    };
                    DataTable existing = new DataTable();
                    cnn.GetTable(byWeightNo, ref existing);
                    if (existing.Rows.Count == 0)
                    {
                        if (cnn.ExecuteParameterVerObrodex("tblWeight_6", parameters, cs_sql.SelectTypeVerObrodex.Insert, ""))
                        {
                            StampWeightComputerNoIn("tblWeight_6", lbl_weight_no.Text);
                            ShowMessageSaveComplete();
                            bt_weight.Enabled = true;
                            // The in slip uses its own switch, pro_print1; pro_printType chooses
                            // direct printing or on-screen display.
                            if (cs_projct.pro_print1 && MessageBox.Show("ต้องการพิมพ์ใบชั่งน้ำหนักหรือไม่", "ยืนยัน", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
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
                            // Clears the form straight away so the next truck can be weighed; the
                            // open row waits for the same car's second pass.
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
                    if (weightOut <= 0d)
                    {
                        ShowWarning("กรุณารับน้ำหนัก ก่อน!!!");
                        cbo_car_register.Focus();
                        return;
                    }
                    object[] parameters = new object[]
                    {
                        cnn.CreateParameter("weight_type", DbType.String, save_weight_type),
                        cnn.CreateParameter("customer_id", DbType.String, cbo_customer_id.Text),
                        cnn.CreateParameter("customer_name", DbType.String, txt_customer_name.Text),
                        cnn.CreateParameter("product_id", DbType.String, cbo_product_id.Text),
                        cnn.CreateParameter("product_name", DbType.String, txt_product_name.Text),
                        cnn.CreateParameter("product_unit", DbType.String, txt_product_unit.Text),
                        cnn.CreateParameter("product_amount", DbType.Int32, txi_product_amount.Text),
                        cnn.CreateParameter("product_cost", DbType.Double, txi_product_cost.Text),
                        cnn.CreateParameter("place_id", DbType.String, cbo_place_id.Text),
                        cnn.CreateParameter("place_name", DbType.String, txt_place_name.Text),
                        cnn.CreateParameter("weight_out", DbType.Int32, weightOut),
                        cnn.CreateParameter("datetime_out", DbType.DateTime, DateTime.Now),
                        cnn.CreateParameter("user_out", DbType.String, lbl_user_out.Text),
                        cnn.CreateParameter("weight_net", DbType.Int32, weightNet),
                        cnn.CreateParameter("weight_tare", DbType.Int32, weightTare),
                        cnn.CreateParameter("weight_total", DbType.Int32, weightTotal),
                        cnn.CreateParameter("price", DbType.Double, price),
                        cnn.CreateParameter("weight_desc", DbType.String, txt_weight_desc.Text),
                        cnn.CreateParameter("DAteOA_Out", DbType.Int32, cs_dateHelper.ParseOADateInt(lbl_date_oa_out.Text)),
                        cnn.CreateParameter("Timetext_out", DbType.String, cs_dateHelper.FormatGregorianTime(DateTime.Now)),
                        cnn.CreateParameter("DateOutText", DbType.String, cs_dateHelper.FormatGregorianDate(DateTime.Now))
                    };
                    DataTable existing = new DataTable();
                    cnn.GetTable(byWeightNo, ref existing);
                    if (existing.Rows.Count > 0)
                    {
                        if (cnn.ExecuteParameterVerObrodex("tblWeight_6", parameters, cs_sql.SelectTypeVerObrodex.Update, "weight_no = " + lbl_weight_no.Text))
                        {
                            StampWeightComputerNoOut("tblWeight_6", lbl_weight_no.Text);
                            SendToTelegram();
                            ShowMessageSaveComplete();
                            bt_weight.Enabled = true;
                            AskPrintSlipOut(sender, e);
                        }
                        else
                        {
                            ShowMessageErrorQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "BT SAVE");
            }
        }

        /// <summary>
        /// Close raises FormClosing, which can still cancel if a reading is unsaved.
        /// </summary>
        private void bt_exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shared by all three weight-type radio buttons. It shows the checked one's text in
        /// txt_buy_show, and it fires for both the button losing and the button gaining the check,
        /// giving the same result each time.
        /// </summary>
        private void rdo_buy_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdo_buy.Checked)
                {
                    txt_buy_show.Text = rdo_buy.Text;
                }
                else if (rdo_sale.Checked)
                {
                    txt_buy_show.Text = rdo_sale.Text;
                }
                else
                {
                    txt_buy_show.Text = rdo_other.Text;
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "rdo_buy_CheckedChanged");
            }
        }

        /// <summary>
        /// Works out net as the absolute difference of the in and out labels, then total as net
        /// minus tare. For example, in 12,000 and out 4,500 give net 7,500; with tare 500 the total
        /// is 7,000. Writing the total label fires Calmoney, which updates the price.
        /// </summary>
        private void Calweight()
        {
            try
            {
                double net;
                double tare = 0d;
                double weightIn = double.Parse(lbl_weight_in.Text);
                double weightOut = double.Parse(lbl_weight_out.Text);
                // The absolute difference lets either pass be the heavier one, so a truck that
                // arrives loaded and one that leaves loaded both give a positive net.
                if (weightIn > weightOut)
                {
                    net = weightIn - weightOut;
                }
                else
                {
                    net = weightOut - weightIn;
                }
                lbl_weight_net.Text = net.ToString("#,##0");
                // An empty tare box counts as 0.
                if (txi_weight_tare.Text != "")
                {
                    tare = double.Parse(txi_weight_tare.Text);
                }
                double total = net - tare;
                lbl_weight_total.Text = total.ToString("#,##0");
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "calprice");
            }
        }

        /// <summary>
        /// Decides the pass for a registration. If the car has an open row (weight_out = 0), it
        /// loads that row into the form and sets the second-pass label. Otherwise it sets the
        /// first-pass label, stamps the in date, time and user, and reserves a new weight number
        /// and sequence.
        /// </summary>
        private void LoadCar(string ID)
        {
            try
            {
                // Re-enables weighing for users with the right, so picking a car after a reading
                // clears the unsaved flag.
                bt_weight.Enabled = cs_projct.use_weight;
                DataTable table = new DataTable();
                // The registration is quoted through SqlQuote because it comes straight from the
                // editable combo text.
                cnn.GetTable("SELECT * FROM tblWeight_6 WHERE car_register = '" + SqlQuote(ID) + "' AND (weight_out = 0)", ref table);
                if (table.Rows.Count > 0)
                {
                    // When a car has several open rows, the first returned row is used.
                    DataRow row = table.Rows[0];
                    lbl_weight_count.Text = "ชั่งครั้งที่ 2";
                    // The stored number is parsed and re-padded to seven digits so it matches the
                    // format bt_new_Click uses.
                    lbl_weight_no.Text = Convert.ToInt64(row["weight_no"].ToString()).ToString("0000000");
                    lbl_sequence.Text = row["sequence"].ToString();
                    cbo_car_register.Text = row["car_register"].ToString();
                    save_weight_type = row["weight_type"].ToString();
                    // A stored type that matches neither the sale nor the buy text checks the
                    // other radio button.
                    if (save_weight_type == rdo_sale.Text)
                    {
                        rdo_sale.Checked = true;
                    }
                    else if (save_weight_type == rdo_buy.Text)
                    {
                        rdo_buy.Checked = true;
                    }
                    else
                    {
                        rdo_other.Checked = true;
                    }
                    cbo_customer_id.Text = row["customer_id"].ToString();
                    txt_customer_name.Text = row["customer_name"].ToString();
                    cbo_product_id.Text = row["product_id"].ToString();
                    txt_product_name.Text = row["product_name"].ToString();
                    txt_product_unit.Text = row["product_unit"].ToString();
                    txi_product_amount.Text = row["product_amount"].ToString();
                    txi_product_cost.Text = row["product_cost"].ToString();
                    cbo_place_id.Text = row["place_id"].ToString();
                    txt_place_name.Text = row["place_name"].ToString();
                    lbl_weight_in.Text = double.Parse(row["weight_in"].ToString()).ToString("#,##0");
                    // An empty datetime_in leaves the in date and time labels as they were.
                    if (row["datetime_in"].ToString() != "")
                    {
                        DateTime dateIn = cs_dateHelper.ParseDbDateTime(row["datetime_in"]);
                        lbl_date_in.Text = cs_dateHelper.FormatDisplayDate(dateIn);
                        lbl_time_in.Text = cs_dateHelper.FormatGregorianTime(dateIn);
                    }
                    lbl_user_in.Text = row["user_in"].ToString();
                    // Stored net, total and price are shown here but are reset to "0" a few lines
                    // below, so the second pass recalculates them from the new reading; each write
                    // to the total label also fires Calmoney.
                    lbl_weight_net.Text = row["weight_net"].ToString();
                    txi_weight_tare.Text = row["weight_tare"].ToString();
                    lbl_weight_total.Text = row["weight_total"].ToString();
                    lbl_price.Text = cs_priceDisplay.FormatNetPrice(double.Parse(row["price"].ToString()));
                    txt_weight_desc.Text = row["weight_desc"].ToString();
                    // The original in-day OA date is restored so the update saves the first-pass
                    // date rather than today's.
                    lbl_date_oa_in.Text = row["DateOA_In"].ToString();
                    lbl_date_out.Text = "";
                    lbl_time_out.Text = "";
                    lbl_user_out.Text = "";
                    lbl_price.Text = "0";
                    lbl_weight_net.Text = "0";
                    lbl_weight_out.Text = "0";
                    lbl_weight_total.Text = "0";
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
                    lbl_price.Text = "0";
                    lbl_weight_in.Text = "0";
                    lbl_weight_net.Text = "0";
                    lbl_weight_out.Text = "0";
                    lbl_weight_total.Text = "0";
                    cs_dateHelper.SetOADateLabels(lbl_date_oa_in, lbl_date_oa_out);
                    int todayOA = cs_dateHelper.GetTodayOADateInt();
                    int weightNo = cnn.GetMax("tblWeight_6", "weight_no");
                    lbl_weight_no.Text = weightNo.ToString("0000000");
                    int sequence = cnn.GetMax("tblWeight_6", "sequence", "DateOA_In = " + todayOA.ToString());
                    lbl_sequence.Text = sequence.ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "LoadCar");
            }
        }

        /// <summary>
        /// Looks up a customer by exact id and fills the id and name; when nothing matches, both
        /// fields are left unchanged.
        /// </summary>
        private void LoadCustomer(string ID)
        {
            try
            {
                DataTable table = new DataTable();
                cnn.GetTable("SELECT * FROM tblCustomer WHERE customer_id = '" + SqlQuote(ID) + "' ", ref table);
                if (table.Rows.Count > 0)
                {
                    cbo_customer_id.Text = table.Rows[0]["customer_id"].ToString();
                    txt_customer_name.Text = table.Rows[0]["customer_name"].ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "LoadCustomer");
            }
        }

        /// <summary>
        /// Fills the product fields from tblProduct_6; writing cost and amount fires Calmoney, so
        /// the price follows the product's rates.
        /// </summary>
        private void LoadProduct(string ID)
        {
            try
            {
                DataTable table = new DataTable();
                cnn.GetTable("SELECT * FROM tblProduct_6 WHERE product_id = '" + SqlQuote(ID) + "' ", ref table);
                if (table.Rows.Count > 0)
                {
                    cbo_product_id.Text = table.Rows[0]["product_id"].ToString();
                    txt_product_name.Text = table.Rows[0]["product_name"].ToString();
                    txi_product_cost.Text = table.Rows[0]["product_cost"].ToString();
                    txt_product_unit.Text = table.Rows[0]["product_unit"].ToString();
                    txi_product_amount.Text = table.Rows[0]["product_amount"].ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "LoadProduct");
            }
        }

        /// <summary>
        /// Looks up a place by exact id and fills the id and name; an unknown id changes nothing.
        /// </summary>
        private void LoadPlace(string ID)
        {
            try
            {
                DataTable table = new DataTable();
                cnn.GetTable("SELECT * FROM tblPlace WHERE place_id = '" + SqlQuote(ID) + "' ", ref table);
                if (table.Rows.Count > 0)
                {
                    cbo_place_id.Text = table.Rows[0]["place_id"].ToString();
                    txt_place_name.Text = table.Rows[0]["place_name"].ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "LoadPlace");
            }
        }

        /// <summary>
        /// Runs when the user commits a list choice; a blank key from GetComboKey is ignored, so an
        /// empty list entry does not reset the pass.
        /// </summary>
        private void cbo_car_register_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                string key = GetComboKey(cbo_car_register);
                if (string.IsNullOrWhiteSpace(key))
                {
                    return;
                }
                LoadCar(key);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "Combo CAR Register");
            }
        }

        /// <summary>
        /// Same pattern for customers: a non-blank committed key goes to LoadCustomer.
        /// </summary>
        private void cbo_customer_id_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                string key = GetComboKey(cbo_customer_id);
                if (string.IsNullOrWhiteSpace(key))
                {
                    return;
                }
                LoadCustomer(key);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "Combo Customer");
            }
        }

        /// <summary>
        /// Same pattern for products; LoadProduct also refreshes the price through Calmoney.
        /// </summary>
        private void cbo_product_id_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                string key = GetComboKey(cbo_product_id);
                if (string.IsNullOrWhiteSpace(key))
                {
                    return;
                }
                LoadProduct(key);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "Combo Prodcut");
            }
        }

        /// <summary>
        /// Same pattern for places.
        /// </summary>
        private void cbo_place_id_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                string key = GetComboKey(cbo_place_id);
                if (string.IsNullOrWhiteSpace(key))
                {
                    return;
                }
                LoadPlace(key);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "Combo Place");
            }
        }

        /// <summary>
        /// Enter ('\r') loads whatever registration was typed, even one not in the list, which
        /// starts a first pass; focus then moves to the weigh button.
        /// </summary>
        private void cbo_car_register_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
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
        /// Enter looks up the typed customer id and moves focus to the name box, where the name can
        /// be typed when no match was found.
        /// </summary>
        private void cbo_customer_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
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
        /// Enter looks up the typed product id and moves focus to the name box.
        /// </summary>
        private void cbo_product_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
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
        /// Enter looks up the typed place id and moves focus to the name box.
        /// </summary>
        private void cbo_place_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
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
        /// Opens a search dialog over open rows only (weight_out = 0), sorted by weight_no and
        /// searchable by registration. The chosen car then goes through LoadCar, so it always
        /// enters the second pass.
        /// </summary>
        private void bt_find_car_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable table = new DataTable();
                frm_search search = new frm_search();
                cnn.GetTable("select weight_no,car_register,weight_type from tblWeight_6 WHERE (weight_out = 0)", ref table);
                search.AddColumn("weight_no", "ลำดับชั่งรวม", 100);
                search.AddColumn("car_register", "ทะเบียนรถ", 120);
                search.AddColumn("weight_type", "ประเภทการชั่ง", 120);
                search.Text = "ค้นหารายการรถค้างชั่ง";
                search.DataSource = table;
                search.datasort = "weight_no ASC";
                search.DataMember = "weight_no";
                search.Search1 = "car_register";
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    // The first selected row is taken.
                    DataGridViewSelectedRowCollection rows = search.RowSelect;
                    // Only the first selected row is used.
                    LoadCar(rows[0].Cells["car_register"].Value.ToString());
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "bt_find_customer_Click");
            }
        }

        /// <summary>
        /// Copies the chosen customer's id and name straight into the fields without calling
        /// LoadCustomer.
        /// </summary>
        private void bt_find_customer_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable table = new DataTable();
                frm_search search = new frm_search();
                cnn.GetTable("select customer_id,customer_name from tblCustomer", ref table);
                search.AddColumn("customer_id", "รหัส", 100);
                search.AddColumn("customer_name", "ชื่อลูกค้า/ผู้ขาย", 250);
                search.Text = "ค้นหารายการลูกค้า/ผู้ขาย";
                search.DataSource = table;
                search.datasort = "customer_id ASC";
                search.DataMember = "customer_id";
                search.Search1 = "customer_name";
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection rows = search.RowSelect;
                    cbo_customer_id.Text = rows[0].Cells["customer_id"].Value.ToString();
                    txt_customer_name.Text = rows[0].Cells["customer_name"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "bt_find_customer_Click");
            }
        }

        /// <summary>
        /// The chosen product goes through LoadProduct, so cost, unit and amount come from
        /// tblProduct_6 rather than from the grid cells.
        /// </summary>
        private void txt_find_product_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable table = new DataTable();
                frm_search search = new frm_search();
                cnn.GetTable("select product_id,product_name,product_unit,product_amount,product_cost from tblProduct_6", ref table);
                search.AddColumn("product_id", "รหัส", 100);
                search.AddColumn("product_name", "ชื่อสินค้า", 250);
                search.AddColumn("product_unit", "หน่วย", 120);
                search.AddColumn("product_amount", "นน./หน่วย", 120);
                search.AddColumn("product_cost", "ราคา/หน่วย", 120);
                search.Text = "ค้นหารายการสินค้า";
                search.DataSource = table;
                search.datasort = "product_id ASC";
                search.DataMember = "product_id";
                search.Search1 = "product_name";
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection rows = search.RowSelect;
                    LoadProduct(rows[0].Cells["product_id"].Value.ToString());
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "txt_find_product_Click");
            }
        }

        /// <summary>
        /// Copies the chosen place's id and name straight into the fields.
        /// </summary>
        private void txt_find_place_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable table = new DataTable();
                frm_search search = new frm_search();
                cnn.GetTable("select place_id,place_name from tblPlace", ref table);
                search.AddColumn("place_id", "รหัส", 100);
                search.AddColumn("place_name", "ชื่อสถานที่ส่ง", 250);
                search.Text = "ค้นหารายการสถานที่ส่ง";
                search.DataSource = table;
                search.datasort = "place_id ASC";
                search.DataMember = "place_id";
                search.Search1 = "place_name";
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    DataGridViewSelectedRowCollection rows = search.RowSelect;
                    cbo_place_id.Text = rows[0].Cells["place_id"].Value.ToString();
                    txt_place_name.Text = rows[0].Cells["place_name"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "txt_find_place_Click");
            }
        }

        /// <summary>
        /// Recomputes total as net minus the typed tare, for example net 7,500 and tare 300 give
        /// 7,200. The change to the total label then fires Calmoney. An empty box is skipped, and
        /// text that is not a number is reported under its tag.
        /// </summary>
        private void txi_weight_tare_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txi_weight_tare.Text == "")
                {
                    return;
                }
                double total = double.Parse(lbl_weight_net.Text) - double.Parse(txi_weight_tare.Text);
                lbl_weight_total.Text = total.ToString("#,##0");
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "TXT Weight tare Change");
            }
        }

        /// <summary>
        /// Any change to the total, from Calweight, the tare handler, LoadCar or a panel clear,
        /// updates the price.
        /// </summary>
        private void lbl_weight_total_TextChanged(object sender, EventArgs e)
        {
            Calmoney();
        }

        private void txi_product_amount_TextChanged(object sender, EventArgs e)
        {
            Calmoney();
        }

        private void txi_product_cost_TextChanged(object sender, EventArgs e)
        {
            Calmoney();
        }

        /// <summary>
        /// Works out price as total divided by amount times cost; for example, total 7,000, amount
        /// 50 and cost 100 give 14,000, formatted by FormatNetPrice. It returns early when any
        /// input is empty, leaves the price unchanged when amount and cost are both the text "0",
        /// and sets the price to zero when amount is zero.
        /// </summary>
        private void Calmoney()
        {
            try
            {
                if (lbl_weight_total.Text == "" || txi_product_cost.Text == "" || txi_product_amount.Text == "")
                {
                    return;
                }
                // Compared as exact text, so "0.0" does not match and goes on to the calculation.
                if (txi_product_amount.Text == "0" && txi_product_cost.Text == "0")
                {
                    return;
                }
                double cost = double.Parse(txi_product_cost.Text);
                double amount = double.Parse(txi_product_amount.Text);
                if (amount == 0d)
                {
                    lbl_price.Text = cs_priceDisplay.FormatNetPrice(0d);
                    return;
                }
                double price = double.Parse(lbl_weight_total.Text) / amount * cost;
                lbl_price.Text = cs_priceDisplay.FormatNetPrice(price);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "Calmoney");
            }
        }

        /// <summary>
        /// Stops the date timer, closes the csw port, then stops us_weight1's reading with StopT
        /// before closing its port.
        /// </summary>
        private void ClosePorts()
        {
            timer1.Enabled = false;
            csw.ClosePort();
            us_weight1.StopT();
            us_weight1.ClosePort();
        }

        /// <summary>
        /// Ports are closed only when the form will really close: if a reading is unsaved and the
        /// user answers No, closing is cancelled and the ports stay open; every other case closes
        /// them.
        /// </summary>
        private void frm_weight_6_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!bt_weight.Enabled && cs_projct.use_weight)
                {
                    if (MessageBox.Show("ยังไม่ได้บันทึกข้อมูล.. ต้องการออกจากเมนูหรือไม่ ?? ", "คำเตือน", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        ClosePorts();
                        e.Cancel = false;
                    }
                }
                else
                {
                    ClosePorts();
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "FRM CLOSE");
            }
        }

        /// <summary>
        /// Runs every second. Errors are swallowed so a failing refresh does not open a dialog on
        /// each tick.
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

        /// <summary>
        /// Fills the static fields of cs_telegram from the on-screen labels, which still hold
        /// "#,##0" text such as "7,500", and turns the OA labels into dates. It then sends the
        /// message; a send failure is reported but does not undo the save that came before it.
        /// </summary>
        private void SendToTelegram()
        {
            try
            {
                cs_telegram._CarID = cbo_car_register.Text;
                cs_telegram._customer_name = txt_customer_name.Text;
                cs_telegram._date_in = cs_dateHelper.FormatDateFromOAText(lbl_date_oa_in.Text);
                cs_telegram._time_in = lbl_time_in.Text;
                cs_telegram._date_out = cs_dateHelper.FormatDateFromOAText(lbl_date_oa_out.Text);
                cs_telegram._time_out = lbl_time_out.Text;
                cs_telegram._product_name = txt_product_name.Text;
                cs_telegram._sequence = lbl_sequence.Text;
                cs_telegram._sW_in = lbl_weight_in.Text;
                cs_telegram._sW_out = lbl_weight_out.Text;
                cs_telegram._sW_net = lbl_weight_net.Text;
                cs_telegram._weightNo = lbl_weight_no.Text;
                // Takes the weight type from the checked radio button, the same rule bt_save_Click
                // uses for save_weight_type.
                if (rdo_buy.Checked)
                {
                    cs_telegram._weightType = rdo_buy.Text;
                }
                else if (rdo_sale.Checked)
                {
                    cs_telegram._weightType = rdo_sale.Text;
                }
                else
                {
                    cs_telegram._weightType = rdo_other.Text;
                }
                telegram.SendTelegramNa(false);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "SendToTelegram");
            }
        }

        /// <summary>
        /// Disposes components, including timer1, when disposing; the scale port is closed earlier
        /// in FormClosing through ClosePorts.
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
        /// Builds the three panels and side buttons and wires every handler used above, including
        /// the shared radio handler, the TextChanged chain on tare, amount, cost and total, and the
        /// Load and FormClosing events.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_weight_6));
            bt_weight = new us_button_permission();
            bt_new = new us_button_permission();
            bt_exit = new us_button_permission();
            bt_save = new us_button_permission();
            panel3 = new Panel();
            us_weight1 = new us_weight();
            txt_buy_show = new Label();
            lbl_price = new Label();
            lbl_weight_total = new Label();
            lbl_weight_net = new Label();
            lbl_weight_out = new Label();
            lbl_weight_in = new Label();
            label18 = new Label();
            label22 = new Label();
            txi_weight_tare = new us_textbox();
            lb_weight_tare = new Label();
            label24 = new Label();
            label16 = new Label();
            label17 = new Label();
            toolStrip4 = new ToolStrip();
            toolStripLabel4 = new ToolStripLabel();
            lbl_weight_count = new ToolStripLabel();
            label21 = new Label();
            lbl_weight = new Label();
            panel1 = new Panel();
            lbl_user_out = new Label();
            lbl_user_in = new Label();
            lbl_date_out = new Label();
            lbl_date_in = new Label();
            lbl_weight_no = new Label();
            lbl_time_out = new Label();
            lbl_time_in = new Label();
            lbl_sequence = new Label();
            panel_type = new Panel();
            rdo_sale = new RadioButton();
            rdo_buy = new RadioButton();
            label19 = new Label();
            label12 = new Label();
            label9 = new Label();
            label1 = new Label();
            label14 = new Label();
            toolStrip2 = new ToolStrip();
            toolStripLabel2 = new ToolStripLabel();
            label15 = new Label();
            panel2 = new Panel();
            lbl_date_oa_out = new Label();
            lbl_date_oa_in = new Label();
            cbo_place_id = new ComboBox();
            cbo_product_id = new ComboBox();
            cbo_customer_id = new ComboBox();
            cbo_car_register = new ComboBox();
            bt_find_car = new Button();
            txt_find_place = new Button();
            txt_find_product = new Button();
            bt_find_customer = new Button();
            label13 = new Label();
            txt_customer_name = new us_textbox();
            label11 = new Label();
            txt_weight_desc = new us_textbox();
            label10 = new Label();
            txt_place_name = new us_textbox();
            label6 = new Label();
            label8 = new Label();
            label7 = new Label();
            txi_product_cost = new us_textbox();
            label5 = new Label();
            txi_product_amount = new us_textbox();
            txt_product_unit = new us_textbox();
            txt_product_name = new us_textbox();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            toolStrip1 = new ToolStrip();
            toolStripLabel1 = new ToolStripLabel();
            txi_weight_test = new us_textbox();
            timer1 = new Timer(components);
            rdo_other = new RadioButton();
            panel3.SuspendLayout();
            toolStrip4.SuspendLayout();
            panel1.SuspendLayout();
            panel_type.SuspendLayout();
            toolStrip2.SuspendLayout();
            panel2.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // bt_weight
            // 
            bt_weight.BackColor = SystemColors.Control;
            bt_weight.BackgroundImageLayout = ImageLayout.Stretch;
            bt_weight.Cursor = Cursors.Hand;
            bt_weight.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 222);
            bt_weight.ForeColor = Color.FromArgb(64, 64, 64);
            bt_weight.Image = (Image)resources.GetObject("bt_weight.Image");
            bt_weight.ImageAlign = ContentAlignment.TopCenter;
            bt_weight.Location = new Point(904, 12);
            bt_weight.Name = "bt_weight";
            bt_weight.Size = new Size(121, 61);
            bt_weight.TabIndex = 27;
            bt_weight.Text = "รับน้ำหนัก";
            bt_weight.TextAlign = ContentAlignment.BottomCenter;
            bt_weight.UseTypebuttonNa = us_button_permission.TypeButton.Weight;
            bt_weight.UseVisualStyleBackColor = true;
            bt_weight.Click += new EventHandler(bt_weight_Click);
            // 
            // bt_new
            // 
            bt_new.BackColor = SystemColors.Control;
            bt_new.BackgroundImageLayout = ImageLayout.Stretch;
            bt_new.Cursor = Cursors.Hand;
            bt_new.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 222);
            bt_new.ForeColor = Color.FromArgb(64, 64, 64);
            bt_new.Image = (Image)resources.GetObject("bt_new.Image");
            bt_new.ImageAlign = ContentAlignment.TopCenter;
            bt_new.Location = new Point(904, 81);
            bt_new.Name = "bt_new";
            bt_new.Size = new Size(121, 61);
            bt_new.TabIndex = 25;
            bt_new.Text = "เคลียร์ข้อมูล";
            bt_new.TextAlign = ContentAlignment.BottomCenter;
            bt_new.UseTypebuttonNa = us_button_permission.TypeButton.New;
            bt_new.UseVisualStyleBackColor = true;
            bt_new.Click += new EventHandler(bt_new_Click);
            // 
            // bt_exit
            // 
            bt_exit.BackColor = SystemColors.Control;
            bt_exit.Cursor = Cursors.Hand;
            bt_exit.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 222);
            bt_exit.ForeColor = Color.FromArgb(64, 64, 64);
            bt_exit.Image = (Image)resources.GetObject("bt_exit.Image");
            bt_exit.ImageAlign = ContentAlignment.TopCenter;
            bt_exit.Location = new Point(904, 219);
            bt_exit.Name = "bt_exit";
            bt_exit.Size = new Size(121, 61);
            bt_exit.TabIndex = 26;
            bt_exit.Text = "ออกจากเมนู";
            bt_exit.TextAlign = ContentAlignment.BottomCenter;
            bt_exit.UseTypebuttonNa = us_button_permission.TypeButton.Exit;
            bt_exit.UseVisualStyleBackColor = true;
            bt_exit.Click += new EventHandler(bt_exit_Click);
            // 
            // bt_save
            // 
            bt_save.BackColor = SystemColors.Control;
            bt_save.BackgroundImageLayout = ImageLayout.Stretch;
            bt_save.Cursor = Cursors.Hand;
            bt_save.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 222);
            bt_save.ForeColor = Color.FromArgb(64, 64, 64);
            bt_save.Image = (Image)resources.GetObject("bt_save.Image");
            bt_save.ImageAlign = ContentAlignment.TopCenter;
            bt_save.Location = new Point(904, 150);
            bt_save.Name = "bt_save";
            bt_save.Size = new Size(121, 61);
            bt_save.TabIndex = 24;
            bt_save.Text = "บันทึกข้อมูล";
            bt_save.TextAlign = ContentAlignment.BottomCenter;
            bt_save.UseTypebuttonNa = us_button_permission.TypeButton.Save;
            bt_save.UseVisualStyleBackColor = true;
            bt_save.Click += new EventHandler(bt_save_Click);
            // 
            // panel3
            // 
            panel3.BorderStyle = BorderStyle.FixedSingle;
            panel3.Controls.Add(us_weight1);
            panel3.Controls.Add(txt_buy_show);
            panel3.Controls.Add(lbl_price);
            panel3.Controls.Add(lbl_weight_total);
            panel3.Controls.Add(lbl_weight_net);
            panel3.Controls.Add(lbl_weight_out);
            panel3.Controls.Add(lbl_weight_in);
            panel3.Controls.Add(label18);
            panel3.Controls.Add(label22);
            panel3.Controls.Add(txi_weight_tare);
            panel3.Controls.Add(lb_weight_tare);
            panel3.Controls.Add(label24);
            panel3.Controls.Add(label16);
            panel3.Controls.Add(label17);
            panel3.Controls.Add(toolStrip4);
            panel3.Controls.Add(label21);
            panel3.Location = new Point(578, 12);
            panel3.Name = "panel3";
            panel3.Size = new Size(320, 424);
            panel3.TabIndex = 2;
            // 
            // us_weight1
            // 
            us_weight1.Location = new Point(11, 33);
            us_weight1.Name = "us_weight1";
            us_weight1.Size = new Size(292, 91);
            us_weight1.TabIndex = 37;
            us_weight1.valueDefault = "5555592";
            // 
            // txt_buy_show
            // 
            txt_buy_show.BackColor = Color.SandyBrown;
            txt_buy_show.BorderStyle = BorderStyle.FixedSingle;
            txt_buy_show.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 222);
            txt_buy_show.Location = new Point(137, 141);
            txt_buy_show.Name = "txt_buy_show";
            txt_buy_show.Size = new Size(166, 34);
            txt_buy_show.TabIndex = 28;
            txt_buy_show.Text = "ซื้อ";
            txt_buy_show.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbl_price
            // 
            lbl_price.BackColor = Color.White;
            lbl_price.BorderStyle = BorderStyle.FixedSingle;
            lbl_price.FlatStyle = FlatStyle.System;
            lbl_price.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbl_price.ForeColor = Color.FromArgb(0, 64, 64);
            lbl_price.Location = new Point(136, 373);
            lbl_price.Name = "lbl_price";
            lbl_price.Size = new Size(167, 34);
            lbl_price.TabIndex = 35;
            lbl_price.Text = "0";
            lbl_price.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbl_weight_total
            // 
            lbl_weight_total.BackColor = Color.White;
            lbl_weight_total.BorderStyle = BorderStyle.FixedSingle;
            lbl_weight_total.FlatStyle = FlatStyle.System;
            lbl_weight_total.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbl_weight_total.ForeColor = Color.FromArgb(0, 64, 64);
            lbl_weight_total.Location = new Point(136, 334);
            lbl_weight_total.Name = "lbl_weight_total";
            lbl_weight_total.Size = new Size(167, 34);
            lbl_weight_total.TabIndex = 34;
            lbl_weight_total.Text = "0";
            lbl_weight_total.TextAlign = ContentAlignment.MiddleRight;
            lbl_weight_total.TextChanged += new EventHandler(lbl_weight_total_TextChanged);
            // 
            // lbl_weight_net
            // 
            lbl_weight_net.BackColor = Color.White;
            lbl_weight_net.BorderStyle = BorderStyle.FixedSingle;
            lbl_weight_net.FlatStyle = FlatStyle.System;
            lbl_weight_net.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbl_weight_net.ForeColor = Color.FromArgb(64, 64, 64);
            lbl_weight_net.Location = new Point(136, 256);
            lbl_weight_net.Name = "lbl_weight_net";
            lbl_weight_net.Size = new Size(167, 34);
            lbl_weight_net.TabIndex = 33;
            lbl_weight_net.Text = "0";
            lbl_weight_net.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbl_weight_out
            // 
            lbl_weight_out.BackColor = Color.White;
            lbl_weight_out.BorderStyle = BorderStyle.FixedSingle;
            lbl_weight_out.FlatStyle = FlatStyle.System;
            lbl_weight_out.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbl_weight_out.ForeColor = Color.FromArgb(64, 64, 64);
            lbl_weight_out.Location = new Point(136, 217);
            lbl_weight_out.Name = "lbl_weight_out";
            lbl_weight_out.Size = new Size(167, 34);
            lbl_weight_out.TabIndex = 32;
            lbl_weight_out.Text = "0";
            lbl_weight_out.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbl_weight_in
            // 
            lbl_weight_in.BackColor = Color.White;
            lbl_weight_in.BorderStyle = BorderStyle.FixedSingle;
            lbl_weight_in.FlatStyle = FlatStyle.System;
            lbl_weight_in.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbl_weight_in.ForeColor = Color.FromArgb(64, 64, 64);
            lbl_weight_in.Location = new Point(136, 179);
            lbl_weight_in.Name = "lbl_weight_in";
            lbl_weight_in.Size = new Size(167, 34);
            lbl_weight_in.TabIndex = 31;
            lbl_weight_in.Text = "0";
            lbl_weight_in.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            label18.BackColor = Color.FromArgb(224, 224, 224);
            label18.BorderStyle = BorderStyle.FixedSingle;
            label18.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label18.Location = new Point(15, 141);
            label18.Name = "label18";
            label18.Size = new Size(123, 34);
            label18.TabIndex = 14;
            label18.Text = "ประเภทชั่ง";
            label18.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label22
            // 
            label22.BackColor = Color.FromArgb(224, 224, 224);
            label22.BorderStyle = BorderStyle.FixedSingle;
            label22.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label22.Location = new Point(15, 373);
            label22.Name = "label22";
            label22.Size = new Size(123, 34);
            label22.TabIndex = 10;
            label22.Text = "ราคา";
            label22.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txi_weight_tare
            // 
            txi_weight_tare.BorderStyle = BorderStyle.FixedSingle;
            txi_weight_tare.DataType = us_textbox.TypeText.Number;
            txi_weight_tare.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
            txi_weight_tare.ForeColor = Color.FromArgb(192, 0, 0);
            txi_weight_tare.KeypressType = us_textbox.TypeKeypress.Enter;
            txi_weight_tare.Location = new Point(136, 295);
            txi_weight_tare.Name = "txi_weight_tare";
            txi_weight_tare.Size = new Size(167, 35);
            txi_weight_tare.TabIndex = 23;
            txi_weight_tare.Text = "0";
            txi_weight_tare.TextAlign = HorizontalAlignment.Right;
            txi_weight_tare.TextChanged += new EventHandler(txi_weight_tare_TextChanged);
            // 
            // lb_weight_tare
            // 
            lb_weight_tare.BackColor = Color.FromArgb(224, 224, 224);
            lb_weight_tare.BorderStyle = BorderStyle.FixedSingle;
            lb_weight_tare.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lb_weight_tare.Location = new Point(15, 295);
            lb_weight_tare.Name = "lb_weight_tare";
            lb_weight_tare.Size = new Size(123, 34);
            lb_weight_tare.TabIndex = 9;
            lb_weight_tare.Text = "น้ำหนักหัก";
            lb_weight_tare.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label24
            // 
            label24.BackColor = Color.FromArgb(224, 224, 224);
            label24.BorderStyle = BorderStyle.FixedSingle;
            label24.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label24.Location = new Point(15, 334);
            label24.Name = "label24";
            label24.Size = new Size(123, 34);
            label24.TabIndex = 7;
            label24.Text = "น้ำหนักคงเหลือ";
            label24.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            label16.BackColor = Color.FromArgb(224, 224, 224);
            label16.BorderStyle = BorderStyle.FixedSingle;
            label16.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label16.Location = new Point(15, 256);
            label16.Name = "label16";
            label16.Size = new Size(123, 34);
            label16.TabIndex = 4;
            label16.Text = "น้ำหนักสุทธิ";
            label16.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            label17.BackColor = Color.FromArgb(224, 224, 224);
            label17.BorderStyle = BorderStyle.FixedSingle;
            label17.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label17.Location = new Point(15, 179);
            label17.Name = "label17";
            label17.Size = new Size(123, 34);
            label17.TabIndex = 3;
            label17.Text = "น้ำหนักเข้า";
            label17.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // toolStrip4
            // 
            toolStrip4.BackColor = Color.FromArgb(64, 64, 64);
            toolStrip4.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip4.Items.AddRange(new ToolStripItem[] { toolStripLabel4, lbl_weight_count });
            toolStrip4.Location = new Point(0, 0);
            toolStrip4.Name = "toolStrip4";
            toolStrip4.Size = new Size(318, 25);
            toolStrip4.TabIndex = 2;
            toolStrip4.Text = "toolStrip4";
            // 
            // toolStripLabel4
            // 
            toolStripLabel4.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            toolStripLabel4.ForeColor = Color.Yellow;
            toolStripLabel4.Name = "toolStripLabel4";
            toolStripLabel4.Size = new Size(82, 22);
            toolStripLabel4.Text = "แสดงน้ำหนัก";
            // 
            // lbl_weight_count
            // 
            lbl_weight_count.Alignment = ToolStripItemAlignment.Right;
            lbl_weight_count.Font = new Font("Segoe UI Semibold", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbl_weight_count.ForeColor = Color.PaleTurquoise;
            lbl_weight_count.Name = "lbl_weight_count";
            lbl_weight_count.Size = new Size(72, 22);
            lbl_weight_count.Text = "ชั่งครั้งที่ 1";
            // 
            // label21
            // 
            label21.BackColor = Color.FromArgb(224, 224, 224);
            label21.BorderStyle = BorderStyle.FixedSingle;
            label21.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label21.Location = new Point(15, 217);
            label21.Name = "label21";
            label21.Size = new Size(123, 34);
            label21.TabIndex = 1;
            label21.Text = "น้ำหนักออก";
            label21.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbl_weight
            // 
            lbl_weight.BackColor = Color.Black;
            lbl_weight.BorderStyle = BorderStyle.FixedSingle;
            lbl_weight.Font = new Font("Microsoft Sans Serif", 48f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbl_weight.ForeColor = Color.PaleTurquoise;
            lbl_weight.Location = new Point(916, 350);
            lbl_weight.Name = "lbl_weight";
            lbl_weight.Size = new Size(288, 89);
            lbl_weight.TabIndex = 16;
            lbl_weight.Text = "5555592";
            lbl_weight.TextAlign = ContentAlignment.MiddleCenter;
            lbl_weight.Visible = false;
            // 
            // panel1
            // 
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(lbl_user_out);
            panel1.Controls.Add(lbl_user_in);
            panel1.Controls.Add(lbl_date_out);
            panel1.Controls.Add(lbl_date_in);
            panel1.Controls.Add(lbl_weight_no);
            panel1.Controls.Add(lbl_time_out);
            panel1.Controls.Add(lbl_time_in);
            panel1.Controls.Add(lbl_sequence);
            panel1.Controls.Add(panel_type);
            panel1.Controls.Add(label19);
            panel1.Controls.Add(label12);
            panel1.Controls.Add(label9);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(label14);
            panel1.Controls.Add(toolStrip2);
            panel1.Controls.Add(label15);
            panel1.Location = new Point(8, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(564, 126);
            panel1.TabIndex = 0;
            // 
            // lbl_user_out
            // 
            lbl_user_out.BackColor = Color.White;
            lbl_user_out.BorderStyle = BorderStyle.FixedSingle;
            lbl_user_out.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            lbl_user_out.Location = new Point(408, 92);
            lbl_user_out.Name = "lbl_user_out";
            lbl_user_out.Size = new Size(146, 22);
            lbl_user_out.TabIndex = 21;
            lbl_user_out.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbl_user_in
            // 
            lbl_user_in.BackColor = Color.White;
            lbl_user_in.BorderStyle = BorderStyle.FixedSingle;
            lbl_user_in.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            lbl_user_in.Location = new Point(408, 65);
            lbl_user_in.Name = "lbl_user_in";
            lbl_user_in.Size = new Size(146, 22);
            lbl_user_in.TabIndex = 20;
            lbl_user_in.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbl_date_out
            // 
            lbl_date_out.BackColor = Color.White;
            lbl_date_out.BorderStyle = BorderStyle.FixedSingle;
            lbl_date_out.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            lbl_date_out.Location = new Point(114, 92);
            lbl_date_out.Name = "lbl_date_out";
            lbl_date_out.Size = new Size(97, 22);
            lbl_date_out.TabIndex = 19;
            lbl_date_out.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbl_date_in
            // 
            lbl_date_in.BackColor = Color.White;
            lbl_date_in.BorderStyle = BorderStyle.FixedSingle;
            lbl_date_in.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            lbl_date_in.Location = new Point(114, 65);
            lbl_date_in.Name = "lbl_date_in";
            lbl_date_in.Size = new Size(97, 22);
            lbl_date_in.TabIndex = 19;
            lbl_date_in.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbl_weight_no
            // 
            lbl_weight_no.BackColor = Color.White;
            lbl_weight_no.BorderStyle = BorderStyle.FixedSingle;
            lbl_weight_no.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 222);
            lbl_weight_no.ForeColor = Color.FromArgb(0, 64, 0);
            lbl_weight_no.Location = new Point(114, 38);
            lbl_weight_no.Name = "lbl_weight_no";
            lbl_weight_no.Size = new Size(97, 22);
            lbl_weight_no.TabIndex = 19;
            lbl_weight_no.Text = "0";
            lbl_weight_no.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbl_time_out
            // 
            lbl_time_out.BackColor = Color.White;
            lbl_time_out.BorderStyle = BorderStyle.FixedSingle;
            lbl_time_out.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            lbl_time_out.Location = new Point(217, 92);
            lbl_time_out.Name = "lbl_time_out";
            lbl_time_out.Size = new Size(90, 22);
            lbl_time_out.TabIndex = 18;
            lbl_time_out.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbl_time_in
            // 
            lbl_time_in.BackColor = Color.White;
            lbl_time_in.BorderStyle = BorderStyle.FixedSingle;
            lbl_time_in.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            lbl_time_in.Location = new Point(217, 65);
            lbl_time_in.Name = "lbl_time_in";
            lbl_time_in.Size = new Size(90, 22);
            lbl_time_in.TabIndex = 17;
            lbl_time_in.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbl_sequence
            // 
            lbl_sequence.BackColor = Color.White;
            lbl_sequence.BorderStyle = BorderStyle.FixedSingle;
            lbl_sequence.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 222);
            lbl_sequence.ForeColor = Color.FromArgb(0, 64, 0);
            lbl_sequence.Location = new Point(217, 38);
            lbl_sequence.Name = "lbl_sequence";
            lbl_sequence.Size = new Size(90, 22);
            lbl_sequence.TabIndex = 16;
            lbl_sequence.Text = "0";
            lbl_sequence.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel_type
            // 
            panel_type.BorderStyle = BorderStyle.FixedSingle;
            panel_type.Controls.Add(rdo_other);
            panel_type.Controls.Add(rdo_sale);
            panel_type.Controls.Add(rdo_buy);
            panel_type.Location = new Point(382, 33);
            panel_type.Name = "panel_type";
            panel_type.Size = new Size(172, 28);
            panel_type.TabIndex = 7;
            // 
            // rdo_sale
            // 
            rdo_sale.AutoSize = true;
            rdo_sale.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 222);
            rdo_sale.ForeColor = Color.FromArgb(0, 64, 0);
            rdo_sale.Location = new Point(58, 2);
            rdo_sale.Name = "rdo_sale";
            rdo_sale.Size = new Size(51, 22);
            rdo_sale.TabIndex = 9;
            rdo_sale.Text = "ขาย";
            rdo_sale.UseVisualStyleBackColor = true;
            rdo_sale.CheckedChanged += new EventHandler(rdo_buy_CheckedChanged);
            // 
            // rdo_buy
            // 
            rdo_buy.AutoSize = true;
            rdo_buy.Checked = true;
            rdo_buy.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 222);
            rdo_buy.ForeColor = Color.FromArgb(0, 64, 0);
            rdo_buy.Location = new Point(11, 2);
            rdo_buy.Name = "rdo_buy";
            rdo_buy.Size = new Size(45, 22);
            rdo_buy.TabIndex = 8;
            rdo_buy.TabStop = true;
            rdo_buy.Text = "ซื้อ";
            rdo_buy.UseVisualStyleBackColor = true;
            rdo_buy.CheckedChanged += new EventHandler(rdo_buy_CheckedChanged);
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label19.Location = new Point(309, 36);
            label19.Name = "label19";
            label19.Size = new Size(67, 18);
            label19.TabIndex = 15;
            label19.Text = "ประเภทชั่ง";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label12.Location = new Point(332, 94);
            label12.Name = "label12";
            label12.Size = new Size(70, 18);
            label12.TabIndex = 10;
            label12.Text = "ชื่อผู้ชั่งออก";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label9.Location = new Point(338, 67);
            label9.Name = "label9";
            label9.Size = new Size(64, 18);
            label9.TabIndex = 8;
            label9.Text = "ชื่อผู้ชั่งเข้า";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label1.Location = new Point(40, 94);
            label1.Name = "label1";
            label1.Size = new Size(71, 18);
            label1.TabIndex = 4;
            label1.Text = "วันที่ชั่งออก";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label14.Location = new Point(7, 40);
            label14.Name = "label14";
            label14.Size = new Size(106, 18);
            label14.TabIndex = 3;
            label14.Text = "ลำดับที่รวม/ต่อวัน";
            // 
            // toolStrip2
            // 
            toolStrip2.BackColor = Color.FromArgb(64, 64, 64);
            toolStrip2.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip2.Items.AddRange(new ToolStripItem[] { toolStripLabel2 });
            toolStrip2.Location = new Point(0, 0);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new Size(562, 25);
            toolStrip2.TabIndex = 2;
            toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel2
            // 
            toolStripLabel2.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            toolStripLabel2.ForeColor = Color.Yellow;
            toolStripLabel2.Name = "toolStripLabel2";
            toolStripLabel2.Size = new Size(79, 22);
            toolStripLabel2.Text = "ข้อมูลการชั่ง";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label15.Location = new Point(46, 67);
            label15.Name = "label15";
            label15.Size = new Size(65, 18);
            label15.TabIndex = 1;
            label15.Text = "วันที่ชั่งเข้า";
            // 
            // panel2
            // 
            panel2.BorderStyle = BorderStyle.FixedSingle;
            panel2.Controls.Add(lbl_date_oa_out);
            panel2.Controls.Add(lbl_date_oa_in);
            panel2.Controls.Add(cbo_place_id);
            panel2.Controls.Add(cbo_product_id);
            panel2.Controls.Add(cbo_customer_id);
            panel2.Controls.Add(cbo_car_register);
            panel2.Controls.Add(bt_find_car);
            panel2.Controls.Add(txt_find_place);
            panel2.Controls.Add(txt_find_product);
            panel2.Controls.Add(bt_find_customer);
            panel2.Controls.Add(label13);
            panel2.Controls.Add(txt_customer_name);
            panel2.Controls.Add(label11);
            panel2.Controls.Add(txt_weight_desc);
            panel2.Controls.Add(label10);
            panel2.Controls.Add(txt_place_name);
            panel2.Controls.Add(label6);
            panel2.Controls.Add(label8);
            panel2.Controls.Add(label7);
            panel2.Controls.Add(txi_product_cost);
            panel2.Controls.Add(label5);
            panel2.Controls.Add(txi_product_amount);
            panel2.Controls.Add(txt_product_unit);
            panel2.Controls.Add(txt_product_name);
            panel2.Controls.Add(label4);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(label2);
            panel2.Controls.Add(toolStrip1);
            panel2.Location = new Point(8, 151);
            panel2.Name = "panel2";
            panel2.Size = new Size(564, 285);
            panel2.TabIndex = 1;
            // 
            // lbl_date_oa_out
            // 
            lbl_date_oa_out.AutoSize = true;
            lbl_date_oa_out.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            lbl_date_oa_out.Location = new Point(430, 34);
            lbl_date_oa_out.Name = "lbl_date_oa_out";
            lbl_date_oa_out.Size = new Size(112, 18);
            lbl_date_oa_out.TabIndex = 29;
            lbl_date_oa_out.Text = "lbl_date_oa_out";
            lbl_date_oa_out.Visible = false;
            // 
            // lbl_date_oa_in
            // 
            lbl_date_oa_in.AutoSize = true;
            lbl_date_oa_in.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            lbl_date_oa_in.Location = new Point(309, 34);
            lbl_date_oa_in.Name = "lbl_date_oa_in";
            lbl_date_oa_in.Size = new Size(102, 18);
            lbl_date_oa_in.TabIndex = 16;
            lbl_date_oa_in.Text = "lbl_date_oa_in";
            lbl_date_oa_in.Visible = false;
            // 
            // cbo_place_id
            // 
            cbo_place_id.FormattingEnabled = true;
            cbo_place_id.Location = new Point(115, 206);
            cbo_place_id.Name = "cbo_place_id";
            cbo_place_id.Size = new Size(142, 21);
            cbo_place_id.TabIndex = 20;
            cbo_place_id.SelectionChangeCommitted += new EventHandler(cbo_place_id_SelectionChangeCommitted);
            cbo_place_id.KeyPress += new KeyPressEventHandler(cbo_place_id_KeyPress);
            // 
            // cbo_product_id
            // 
            cbo_product_id.FormattingEnabled = true;
            cbo_product_id.Location = new Point(115, 95);
            cbo_product_id.Name = "cbo_product_id";
            cbo_product_id.Size = new Size(142, 21);
            cbo_product_id.TabIndex = 15;
            cbo_product_id.SelectionChangeCommitted += new EventHandler(cbo_product_id_SelectionChangeCommitted);
            cbo_product_id.KeyPress += new KeyPressEventHandler(cbo_product_id_KeyPress);
            // 
            // cbo_customer_id
            // 
            cbo_customer_id.FormattingEnabled = true;
            cbo_customer_id.Location = new Point(115, 66);
            cbo_customer_id.Name = "cbo_customer_id";
            cbo_customer_id.Size = new Size(142, 21);
            cbo_customer_id.TabIndex = 13;
            cbo_customer_id.SelectionChangeCommitted += new EventHandler(cbo_customer_id_SelectionChangeCommitted);
            cbo_customer_id.KeyPress += new KeyPressEventHandler(cbo_customer_id_KeyPress);
            // 
            // cbo_car_register
            // 
            cbo_car_register.FormattingEnabled = true;
            cbo_car_register.Location = new Point(115, 38);
            cbo_car_register.Name = "cbo_car_register";
            cbo_car_register.Size = new Size(142, 21);
            cbo_car_register.TabIndex = 12;
            cbo_car_register.SelectionChangeCommitted += new EventHandler(cbo_car_register_SelectionChangeCommitted);
            cbo_car_register.KeyPress += new KeyPressEventHandler(cbo_car_register_KeyPress);
            // 
            // bt_find_car
            // 
            bt_find_car.Image = (Image)resources.GetObject("bt_find_car.Image");
            bt_find_car.Location = new Point(258, 37);
            bt_find_car.Name = "bt_find_car";
            bt_find_car.Size = new Size(31, 23);
            bt_find_car.TabIndex = 30;
            bt_find_car.TabStop = false;
            bt_find_car.UseVisualStyleBackColor = true;
            bt_find_car.Click += new EventHandler(bt_find_car_Click);
            // 
            // txt_find_place
            // 
            txt_find_place.Image = (Image)resources.GetObject("txt_find_place.Image");
            txt_find_place.Location = new Point(506, 206);
            txt_find_place.Name = "txt_find_place";
            txt_find_place.Size = new Size(31, 23);
            txt_find_place.TabIndex = 33;
            txt_find_place.TabStop = false;
            txt_find_place.UseVisualStyleBackColor = true;
            txt_find_place.Click += new EventHandler(txt_find_place_Click);
            // 
            // txt_find_product
            // 
            txt_find_product.Image = (Image)resources.GetObject("txt_find_product.Image");
            txt_find_product.Location = new Point(506, 93);
            txt_find_product.Name = "txt_find_product";
            txt_find_product.Size = new Size(31, 23);
            txt_find_product.TabIndex = 32;
            txt_find_product.TabStop = false;
            txt_find_product.UseVisualStyleBackColor = true;
            txt_find_product.Click += new EventHandler(txt_find_product_Click);
            // 
            // bt_find_customer
            // 
            bt_find_customer.Image = (Image)resources.GetObject("bt_find_customer.Image");
            bt_find_customer.Location = new Point(506, 65);
            bt_find_customer.Name = "bt_find_customer";
            bt_find_customer.Size = new Size(31, 23);
            bt_find_customer.TabIndex = 31;
            bt_find_customer.TabStop = false;
            bt_find_customer.UseVisualStyleBackColor = true;
            bt_find_customer.Click += new EventHandler(bt_find_customer_Click);
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label13.Location = new Point(42, 39);
            label13.Name = "label13";
            label13.Size = new Size(69, 18);
            label13.TabIndex = 23;
            label13.Text = "ทะเบียนรถ";
            // 
            // txt_customer_name
            // 
            txt_customer_name.BorderStyle = BorderStyle.FixedSingle;
            txt_customer_name.DataType = us_textbox.TypeText.Text;
            txt_customer_name.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 222);
            txt_customer_name.KeypressType = us_textbox.TypeKeypress.Enter;
            txt_customer_name.Location = new Point(263, 66);
            txt_customer_name.Name = "txt_customer_name";
            txt_customer_name.Size = new Size(242, 22);
            txt_customer_name.TabIndex = 14;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label11.Location = new Point(16, 66);
            label11.Name = "label11";
            label11.Size = new Size(95, 18);
            label11.TabIndex = 21;
            label11.Text = "รหัสลูกค้า/ผู้ขาย";
            // 
            // txt_weight_desc
            // 
            txt_weight_desc.BorderStyle = BorderStyle.FixedSingle;
            txt_weight_desc.DataType = us_textbox.TypeText.Text;
            txt_weight_desc.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 222);
            txt_weight_desc.KeypressType = us_textbox.TypeKeypress.Enter;
            txt_weight_desc.Location = new Point(115, 234);
            txt_weight_desc.Name = "txt_weight_desc";
            txt_weight_desc.Size = new Size(390, 22);
            txt_weight_desc.TabIndex = 22;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label10.Location = new Point(50, 234);
            label10.Name = "label10";
            label10.Size = new Size(61, 18);
            label10.TabIndex = 17;
            label10.Text = "หมายเหตุ";
            // 
            // txt_place_name
            // 
            txt_place_name.BorderStyle = BorderStyle.FixedSingle;
            txt_place_name.DataType = us_textbox.TypeText.Text;
            txt_place_name.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 222);
            txt_place_name.KeypressType = us_textbox.TypeKeypress.Enter;
            txt_place_name.Location = new Point(263, 206);
            txt_place_name.Name = "txt_place_name";
            txt_place_name.Size = new Size(242, 22);
            txt_place_name.TabIndex = 21;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label6.Location = new Point(25, 206);
            label6.Name = "label6";
            label6.Size = new Size(86, 18);
            label6.TabIndex = 15;
            label6.Text = "รหัสสถานที่ส่ง";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label8.Location = new Point(218, 178);
            label8.Name = "label8";
            label8.Size = new Size(32, 18);
            label8.TabIndex = 11;
            label8.Text = "บาท";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label7.Location = new Point(218, 150);
            label7.Name = "label7";
            label7.Size = new Size(53, 18);
            label7.TabIndex = 10;
            label7.Text = "กิโลกรัม";
            // 
            // txi_product_cost
            // 
            txi_product_cost.BorderStyle = BorderStyle.FixedSingle;
            txi_product_cost.DataType = us_textbox.TypeText.Number;
            txi_product_cost.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 222);
            txi_product_cost.KeypressType = us_textbox.TypeKeypress.Enter;
            txi_product_cost.Location = new Point(115, 178);
            txi_product_cost.Name = "txi_product_cost";
            txi_product_cost.Size = new Size(97, 22);
            txi_product_cost.TabIndex = 19;
            txi_product_cost.TextAlign = HorizontalAlignment.Right;
            txi_product_cost.TextChanged += new EventHandler(txi_product_cost_TextChanged);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label5.Location = new Point(27, 178);
            label5.Name = "label5";
            label5.Size = new Size(84, 18);
            label5.TabIndex = 7;
            label5.Text = "ราคาต่อหน่วย";
            // 
            // txi_product_amount
            // 
            txi_product_amount.BorderStyle = BorderStyle.FixedSingle;
            txi_product_amount.DataType = us_textbox.TypeText.Number;
            txi_product_amount.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 222);
            txi_product_amount.KeypressType = us_textbox.TypeKeypress.Enter;
            txi_product_amount.Location = new Point(115, 150);
            txi_product_amount.Name = "txi_product_amount";
            txi_product_amount.Size = new Size(97, 22);
            txi_product_amount.TabIndex = 18;
            txi_product_amount.TextAlign = HorizontalAlignment.Right;
            txi_product_amount.TextChanged += new EventHandler(txi_product_amount_TextChanged);
            // 
            // txt_product_unit
            // 
            txt_product_unit.BorderStyle = BorderStyle.FixedSingle;
            txt_product_unit.DataType = us_textbox.TypeText.Text;
            txt_product_unit.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 222);
            txt_product_unit.KeypressType = us_textbox.TypeKeypress.Enter;
            txt_product_unit.Location = new Point(115, 122);
            txt_product_unit.Name = "txt_product_unit";
            txt_product_unit.Size = new Size(142, 22);
            txt_product_unit.TabIndex = 17;
            // 
            // txt_product_name
            // 
            txt_product_name.BorderStyle = BorderStyle.FixedSingle;
            txt_product_name.DataType = us_textbox.TypeText.Text;
            txt_product_name.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 222);
            txt_product_name.KeypressType = us_textbox.TypeKeypress.Enter;
            txt_product_name.Location = new Point(263, 94);
            txt_product_name.Name = "txt_product_name";
            txt_product_name.Size = new Size(242, 22);
            txt_product_name.TabIndex = 16;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label4.Location = new Point(13, 150);
            label4.Name = "label4";
            label4.Size = new Size(98, 18);
            label4.TabIndex = 5;
            label4.Text = "น้ำหนักต่อหน่วย";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label3.Location = new Point(70, 122);
            label3.Name = "label3";
            label3.Size = new Size(41, 18);
            label3.TabIndex = 4;
            label3.Text = "หน่วย";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 222);
            label2.Location = new Point(48, 94);
            label2.Name = "label2";
            label2.Size = new Size(63, 18);
            label2.TabIndex = 3;
            label2.Text = "รหัสสินค้า";
            // 
            // toolStrip1
            // 
            toolStrip1.BackColor = Color.FromArgb(64, 64, 64);
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripLabel1 });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(562, 25);
            toolStrip1.TabIndex = 2;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            toolStripLabel1.ForeColor = Color.Yellow;
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new Size(71, 22);
            toolStripLabel1.Text = "ข้อมูลทั่วไป";
            // 
            // txi_weight_test
            // 
            txi_weight_test.BorderStyle = BorderStyle.FixedSingle;
            txi_weight_test.DataType = us_textbox.TypeText.Number;
            txi_weight_test.KeypressType = us_textbox.TypeKeypress.Enter;
            txi_weight_test.Location = new Point(905, 302);
            txi_weight_test.Name = "txi_weight_test";
            txi_weight_test.Size = new Size(120, 20);
            txi_weight_test.TabIndex = 28;
            txi_weight_test.Text = "0";
            txi_weight_test.TextAlign = HorizontalAlignment.Right;
            // 
            // timer1
            // 
            timer1.Interval = 1000;
            timer1.Tick += new EventHandler(timer1_Tick);
            // 
            // rdo_other
            // 
            rdo_other.AutoSize = true;
            rdo_other.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 222);
            rdo_other.ForeColor = Color.FromArgb(0, 64, 0);
            rdo_other.Location = new Point(109, 2);
            rdo_other.Name = "rdo_other";
            rdo_other.Size = new Size(62, 22);
            rdo_other.TabIndex = 10;
            rdo_other.Text = "ทั่วไป";
            rdo_other.UseVisualStyleBackColor = true;
            rdo_other.CheckedChanged += new EventHandler(rdo_buy_CheckedChanged);
            // 
            // frm_weight_6
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1034, 448);
            Controls.Add(txi_weight_test);
            Controls.Add(bt_weight);
            Controls.Add(bt_new);
            Controls.Add(bt_exit);
            Controls.Add(bt_save);
            Controls.Add(panel3);
            Controls.Add(panel1);
            Controls.Add(lbl_weight);
            Controls.Add(panel2);
            Name = "frm_weight_6";
            Text = "ระบบชั่งน้ำหนัก";
            FormClosing += new FormClosingEventHandler(frm_weight_6_FormClosing);
            Load += new EventHandler(frm_weight_6_Load);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            toolStrip4.ResumeLayout(false);
            toolStrip4.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel_type.ResumeLayout(false);
            panel_type.PerformLayout();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
