namespace TruckSTD_weight
{
    partial class frm_weight_4
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_weight_4));
            this.lbl_user_out = new System.Windows.Forms.Label();
            this.bt_weight = new IxraVo.us_button_permission();
            this.lbl_user_in = new System.Windows.Forms.Label();
            this.lbl_date_out = new System.Windows.Forms.Label();
            this.lbl_date_in = new System.Windows.Forms.Label();
            this.lbl_weight_no = new System.Windows.Forms.Label();
            this.lbl_time_out = new System.Windows.Forms.Label();
            this.lbl_time_in = new System.Windows.Forms.Label();
            this.lbl_sequence = new System.Windows.Forms.Label();
            this.panel_type = new System.Windows.Forms.Panel();
            this.rdo_other = new System.Windows.Forms.RadioButton();
            this.rdo_sale = new System.Windows.Forms.RadioButton();
            this.rdo_buy = new System.Windows.Forms.RadioButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.txt_sale_show = new System.Windows.Forms.Label();
            this.txt_buy_show = new System.Windows.Forms.Label();
            this.lbl_price_total = new System.Windows.Forms.Label();
            this.lbl_weight_total = new System.Windows.Forms.Label();
            this.lbl_weight_net = new System.Windows.Forms.Label();
            this.lbl_weight_out = new System.Windows.Forms.Label();
            this.us_weight1 = new TruckSTD_weight.us_weight();
            this.lbl_weight = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lbl_weight_in = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txi_weight_tare = new JallaRel.us_textbox();
            this.bt_new = new IxraVo.us_button_permission();
            this.lb_weight_tare = new System.Windows.Forms.Label();
            this.bt_exit = new IxraVo.us_button_permission();
            this.bt_save = new IxraVo.us_button_permission();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbl_price_product = new System.Windows.Forms.Label();
            this.txi_price_remove = new JallaRel.us_textbox();
            this.label34 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lbl_weight_tare_total = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.lbl_weight_count = new System.Windows.Forms.ToolStripLabel();
            this.label21 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.label15 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txi_weight_test = new JallaRel.us_textbox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_product_name = new JallaRel.us_textbox();
            this.txt_product_unit = new JallaRel.us_textbox();
            this.txi_product_amount = new JallaRel.us_textbox();
            this.label5 = new System.Windows.Forms.Label();
            this.txi_product_cost = new JallaRel.us_textbox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_place_name = new JallaRel.us_textbox();
            this.label10 = new System.Windows.Forms.Label();
            this.txt_weight_desc = new JallaRel.us_textbox();
            this.label11 = new System.Windows.Forms.Label();
            this.txt_customer_name = new JallaRel.us_textbox();
            this.label13 = new System.Windows.Forms.Label();
            this.bt_find_customer = new System.Windows.Forms.Button();
            this.txt_find_product = new System.Windows.Forms.Button();
            this.txt_find_place = new System.Windows.Forms.Button();
            this.bt_find_car = new System.Windows.Forms.Button();
            this.cbo_car_register = new System.Windows.Forms.ComboBox();
            this.cbo_customer_id = new System.Windows.Forms.ComboBox();
            this.cbo_product_id = new System.Windows.Forms.ComboBox();
            this.cbo_place_id = new System.Windows.Forms.ComboBox();
            this.lbl_date_oa_in = new System.Windows.Forms.Label();
            this.lbl_date_oa_out = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txi_product_humidity_per = new JallaRel.us_textbox();
            this.label20 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txi_product_adulteration_per = new JallaRel.us_textbox();
            this.label26 = new System.Windows.Forms.Label();
            this.txi_product_humidity_kg = new JallaRel.us_textbox();
            this.txi_product_adulteration_kg = new JallaRel.us_textbox();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lbl_show_humi = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbl_show_adu = new System.Windows.Forms.Label();
            this.panel_type.SuspendLayout();
            this.panel3.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_user_out
            // 
            this.lbl_user_out.BackColor = System.Drawing.Color.White;
            this.lbl_user_out.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_user_out.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbl_user_out.Location = new System.Drawing.Point(408, 92);
            this.lbl_user_out.Name = "lbl_user_out";
            this.lbl_user_out.Size = new System.Drawing.Size(146, 22);
            this.lbl_user_out.TabIndex = 21;
            this.lbl_user_out.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bt_weight
            // 
            this.bt_weight.BackColor = System.Drawing.SystemColors.Control;
            this.bt_weight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_weight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_weight.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.bt_weight.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.bt_weight.Image = ((System.Drawing.Image)(resources.GetObject("bt_weight.Image")));
            this.bt_weight.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bt_weight.Location = new System.Drawing.Point(905, 12);
            this.bt_weight.Name = "bt_weight";
            this.bt_weight.Size = new System.Drawing.Size(121, 61);
            this.bt_weight.TabIndex = 34;
            this.bt_weight.Text = "รับน้ำหนัก";
            this.bt_weight.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bt_weight.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.test;
            this.bt_weight.UseVisualStyleBackColor = true;
            this.bt_weight.Click += new System.EventHandler(this.bt_weight_Click);
            // 
            // lbl_user_in
            // 
            this.lbl_user_in.BackColor = System.Drawing.Color.White;
            this.lbl_user_in.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_user_in.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbl_user_in.Location = new System.Drawing.Point(408, 65);
            this.lbl_user_in.Name = "lbl_user_in";
            this.lbl_user_in.Size = new System.Drawing.Size(146, 22);
            this.lbl_user_in.TabIndex = 20;
            this.lbl_user_in.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_date_out
            // 
            this.lbl_date_out.BackColor = System.Drawing.Color.White;
            this.lbl_date_out.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_date_out.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbl_date_out.Location = new System.Drawing.Point(114, 92);
            this.lbl_date_out.Name = "lbl_date_out";
            this.lbl_date_out.Size = new System.Drawing.Size(97, 22);
            this.lbl_date_out.TabIndex = 19;
            this.lbl_date_out.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_date_in
            // 
            this.lbl_date_in.BackColor = System.Drawing.Color.White;
            this.lbl_date_in.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_date_in.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbl_date_in.Location = new System.Drawing.Point(114, 65);
            this.lbl_date_in.Name = "lbl_date_in";
            this.lbl_date_in.Size = new System.Drawing.Size(97, 22);
            this.lbl_date_in.TabIndex = 19;
            this.lbl_date_in.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_weight_no
            // 
            this.lbl_weight_no.BackColor = System.Drawing.Color.White;
            this.lbl_weight_no.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_weight_no.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbl_weight_no.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.lbl_weight_no.Location = new System.Drawing.Point(114, 38);
            this.lbl_weight_no.Name = "lbl_weight_no";
            this.lbl_weight_no.Size = new System.Drawing.Size(97, 22);
            this.lbl_weight_no.TabIndex = 19;
            this.lbl_weight_no.Text = "0";
            this.lbl_weight_no.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_time_out
            // 
            this.lbl_time_out.BackColor = System.Drawing.Color.White;
            this.lbl_time_out.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_time_out.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbl_time_out.Location = new System.Drawing.Point(217, 92);
            this.lbl_time_out.Name = "lbl_time_out";
            this.lbl_time_out.Size = new System.Drawing.Size(90, 22);
            this.lbl_time_out.TabIndex = 18;
            this.lbl_time_out.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_time_in
            // 
            this.lbl_time_in.BackColor = System.Drawing.Color.White;
            this.lbl_time_in.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_time_in.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbl_time_in.Location = new System.Drawing.Point(217, 65);
            this.lbl_time_in.Name = "lbl_time_in";
            this.lbl_time_in.Size = new System.Drawing.Size(90, 22);
            this.lbl_time_in.TabIndex = 17;
            this.lbl_time_in.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_sequence
            // 
            this.lbl_sequence.BackColor = System.Drawing.Color.White;
            this.lbl_sequence.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_sequence.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbl_sequence.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.lbl_sequence.Location = new System.Drawing.Point(217, 38);
            this.lbl_sequence.Name = "lbl_sequence";
            this.lbl_sequence.Size = new System.Drawing.Size(90, 22);
            this.lbl_sequence.TabIndex = 16;
            this.lbl_sequence.Text = "0";
            this.lbl_sequence.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_type
            // 
            this.panel_type.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_type.Controls.Add(this.rdo_other);
            this.panel_type.Controls.Add(this.rdo_sale);
            this.panel_type.Controls.Add(this.rdo_buy);
            this.panel_type.Location = new System.Drawing.Point(382, 33);
            this.panel_type.Name = "panel_type";
            this.panel_type.Size = new System.Drawing.Size(172, 28);
            this.panel_type.TabIndex = 7;
            // 
            // rdo_other
            // 
            this.rdo_other.AutoSize = true;
            this.rdo_other.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.rdo_other.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.rdo_other.Location = new System.Drawing.Point(109, 2);
            this.rdo_other.Name = "rdo_other";
            this.rdo_other.Size = new System.Drawing.Size(62, 22);
            this.rdo_other.TabIndex = 10;
            this.rdo_other.Text = "ทั่วไป";
            this.rdo_other.UseVisualStyleBackColor = true;
            this.rdo_other.CheckedChanged += new System.EventHandler(this.rdo_buy_CheckedChanged);
            // 
            // rdo_sale
            // 
            this.rdo_sale.AutoSize = true;
            this.rdo_sale.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.rdo_sale.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.rdo_sale.Location = new System.Drawing.Point(58, 2);
            this.rdo_sale.Name = "rdo_sale";
            this.rdo_sale.Size = new System.Drawing.Size(51, 22);
            this.rdo_sale.TabIndex = 9;
            this.rdo_sale.Text = "ขาย";
            this.rdo_sale.UseVisualStyleBackColor = true;
            this.rdo_sale.CheckedChanged += new System.EventHandler(this.rdo_buy_CheckedChanged);
            // 
            // rdo_buy
            // 
            this.rdo_buy.AutoSize = true;
            this.rdo_buy.Checked = true;
            this.rdo_buy.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.rdo_buy.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.rdo_buy.Location = new System.Drawing.Point(11, 2);
            this.rdo_buy.Name = "rdo_buy";
            this.rdo_buy.Size = new System.Drawing.Size(45, 22);
            this.rdo_buy.TabIndex = 8;
            this.rdo_buy.TabStop = true;
            this.rdo_buy.Text = "ซื้อ";
            this.rdo_buy.UseVisualStyleBackColor = true;
            this.rdo_buy.CheckedChanged += new System.EventHandler(this.rdo_buy_CheckedChanged);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel2.ForeColor = System.Drawing.Color.Yellow;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(79, 22);
            this.toolStripLabel2.Text = "ข้อมูลการชั่ง";
            // 
            // txt_sale_show
            // 
            this.txt_sale_show.BackColor = System.Drawing.Color.White;
            this.txt_sale_show.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_sale_show.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txt_sale_show.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txt_sale_show.Location = new System.Drawing.Point(218, 137);
            this.txt_sale_show.Name = "txt_sale_show";
            this.txt_sale_show.Size = new System.Drawing.Size(85, 34);
            this.txt_sale_show.TabIndex = 36;
            this.txt_sale_show.Text = "ขาย";
            this.txt_sale_show.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_buy_show
            // 
            this.txt_buy_show.BackColor = System.Drawing.Color.SandyBrown;
            this.txt_buy_show.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_buy_show.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txt_buy_show.Location = new System.Drawing.Point(137, 137);
            this.txt_buy_show.Name = "txt_buy_show";
            this.txt_buy_show.Size = new System.Drawing.Size(85, 34);
            this.txt_buy_show.TabIndex = 28;
            this.txt_buy_show.Text = "ซื้อ";
            this.txt_buy_show.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_price_total
            // 
            this.lbl_price_total.BackColor = System.Drawing.Color.White;
            this.lbl_price_total.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_price_total.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl_price_total.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_price_total.ForeColor = System.Drawing.Color.Blue;
            this.lbl_price_total.Location = new System.Drawing.Point(136, 480);
            this.lbl_price_total.Name = "lbl_price_total";
            this.lbl_price_total.Size = new System.Drawing.Size(167, 34);
            this.lbl_price_total.TabIndex = 35;
            this.lbl_price_total.Text = "0";
            this.lbl_price_total.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_weight_total
            // 
            this.lbl_weight_total.BackColor = System.Drawing.Color.White;
            this.lbl_weight_total.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_weight_total.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl_weight_total.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_weight_total.ForeColor = System.Drawing.Color.Blue;
            this.lbl_weight_total.Location = new System.Drawing.Point(136, 364);
            this.lbl_weight_total.Name = "lbl_weight_total";
            this.lbl_weight_total.Size = new System.Drawing.Size(167, 34);
            this.lbl_weight_total.TabIndex = 34;
            this.lbl_weight_total.Text = "0";
            this.lbl_weight_total.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_weight_total.TextChanged += new System.EventHandler(this.lbl_weight_total_TextChanged);
            // 
            // lbl_weight_net
            // 
            this.lbl_weight_net.BackColor = System.Drawing.Color.White;
            this.lbl_weight_net.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_weight_net.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl_weight_net.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_weight_net.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lbl_weight_net.Location = new System.Drawing.Point(136, 250);
            this.lbl_weight_net.Name = "lbl_weight_net";
            this.lbl_weight_net.Size = new System.Drawing.Size(167, 34);
            this.lbl_weight_net.TabIndex = 33;
            this.lbl_weight_net.Text = "0";
            this.lbl_weight_net.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_weight_out
            // 
            this.lbl_weight_out.BackColor = System.Drawing.Color.White;
            this.lbl_weight_out.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_weight_out.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl_weight_out.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_weight_out.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lbl_weight_out.Location = new System.Drawing.Point(136, 213);
            this.lbl_weight_out.Name = "lbl_weight_out";
            this.lbl_weight_out.Size = new System.Drawing.Size(167, 34);
            this.lbl_weight_out.TabIndex = 32;
            this.lbl_weight_out.Text = "0";
            this.lbl_weight_out.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // us_weight1
            // 
            this.us_weight1.Location = new System.Drawing.Point(11, 33);
            this.us_weight1.Name = "us_weight1";
            this.us_weight1.Size = new System.Drawing.Size(292, 91);
            this.us_weight1.TabIndex = 37;
            this.us_weight1.valueDefault = "-----";
            // 
            // lbl_weight
            // 
            this.lbl_weight.BackColor = System.Drawing.Color.Black;
            this.lbl_weight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_weight.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_weight.ForeColor = System.Drawing.Color.PaleTurquoise;
            this.lbl_weight.Location = new System.Drawing.Point(916, 350);
            this.lbl_weight.Name = "lbl_weight";
            this.lbl_weight.Size = new System.Drawing.Size(288, 89);
            this.lbl_weight.TabIndex = 16;
            this.lbl_weight.Text = "123456";
            this.lbl_weight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_weight.Visible = false;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label18.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(15, 137);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(123, 34);
            this.label18.TabIndex = 14;
            this.label18.Text = "ประเภทชั่ง";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_weight_in
            // 
            this.lbl_weight_in.BackColor = System.Drawing.Color.White;
            this.lbl_weight_in.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_weight_in.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl_weight_in.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_weight_in.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lbl_weight_in.Location = new System.Drawing.Point(136, 175);
            this.lbl_weight_in.Name = "lbl_weight_in";
            this.lbl_weight_in.Size = new System.Drawing.Size(167, 34);
            this.lbl_weight_in.TabIndex = 31;
            this.lbl_weight_in.Text = "0";
            this.lbl_weight_in.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label14.Location = new System.Drawing.Point(7, 40);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(106, 18);
            this.label14.TabIndex = 3;
            this.label14.Text = "ลำดับที่รวม/ต่อวัน";
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.label22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label22.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(15, 480);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(123, 34);
            this.label22.TabIndex = 10;
            this.label22.Text = "ราคาสุทธิ";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txi_weight_tare
            // 
            this.txi_weight_tare.BackColor = System.Drawing.Color.White;
            this.txi_weight_tare.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txi_weight_tare.DataType = JallaRel.us_textbox.TypeText.Decimal_;
            this.txi_weight_tare.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txi_weight_tare.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.txi_weight_tare.KeypressType = JallaRel.us_textbox.TypeKeypress.All_;
            this.txi_weight_tare.Location = new System.Drawing.Point(136, 287);
            this.txi_weight_tare.Name = "txi_weight_tare";
            this.txi_weight_tare.Size = new System.Drawing.Size(167, 35);
            this.txi_weight_tare.TabIndex = 27;
            this.txi_weight_tare.Text = "0";
            this.txi_weight_tare.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txi_weight_tare.TextChanged += new System.EventHandler(this.txi_weight_tare_TextChanged);
            // 
            // bt_new
            // 
            this.bt_new.BackColor = System.Drawing.SystemColors.Control;
            this.bt_new.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_new.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_new.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.bt_new.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.bt_new.Image = ((System.Drawing.Image)(resources.GetObject("bt_new.Image")));
            this.bt_new.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bt_new.Location = new System.Drawing.Point(905, 81);
            this.bt_new.Name = "bt_new";
            this.bt_new.Size = new System.Drawing.Size(121, 61);
            this.bt_new.TabIndex = 32;
            this.bt_new.Text = "เคลียร์ข้อมูล";
            this.bt_new.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bt_new.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.clear;
            this.bt_new.UseVisualStyleBackColor = true;
            this.bt_new.Click += new System.EventHandler(this.bt_new_Click);
            // 
            // lb_weight_tare
            // 
            this.lb_weight_tare.BackColor = System.Drawing.Color.Silver;
            this.lb_weight_tare.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_weight_tare.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_weight_tare.Location = new System.Drawing.Point(15, 287);
            this.lb_weight_tare.Name = "lb_weight_tare";
            this.lb_weight_tare.Size = new System.Drawing.Size(123, 35);
            this.lb_weight_tare.TabIndex = 9;
            this.lb_weight_tare.Text = "หักภาชนะ";
            this.lb_weight_tare.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bt_exit
            // 
            this.bt_exit.BackColor = System.Drawing.SystemColors.Control;
            this.bt_exit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_exit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.bt_exit.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.bt_exit.Image = ((System.Drawing.Image)(resources.GetObject("bt_exit.Image")));
            this.bt_exit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bt_exit.Location = new System.Drawing.Point(905, 219);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(121, 61);
            this.bt_exit.TabIndex = 33;
            this.bt_exit.Text = "ออกจากเมนู";
            this.bt_exit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bt_exit.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.eject;
            this.bt_exit.UseVisualStyleBackColor = true;
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // bt_save
            // 
            this.bt_save.BackColor = System.Drawing.SystemColors.Control;
            this.bt_save.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_save.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt_save.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.bt_save.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.bt_save.Image = ((System.Drawing.Image)(resources.GetObject("bt_save.Image")));
            this.bt_save.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bt_save.Location = new System.Drawing.Point(905, 150);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new System.Drawing.Size(121, 61);
            this.bt_save.TabIndex = 31;
            this.bt_save.Text = "บันทึกข้อมูล";
            this.bt_save.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bt_save.UseTypebuttonNa = IxraVo.us_button_permission.TypeButton.save;
            this.bt_save.UseVisualStyleBackColor = true;
            this.bt_save.Click += new System.EventHandler(this.bt_save_Click);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.lbl_price_product);
            this.panel3.Controls.Add(this.txi_price_remove);
            this.panel3.Controls.Add(this.label34);
            this.panel3.Controls.Add(this.label32);
            this.panel3.Controls.Add(this.lbl_weight_tare_total);
            this.panel3.Controls.Add(this.label29);
            this.panel3.Controls.Add(this.txt_sale_show);
            this.panel3.Controls.Add(this.txt_buy_show);
            this.panel3.Controls.Add(this.lbl_price_total);
            this.panel3.Controls.Add(this.lbl_weight_total);
            this.panel3.Controls.Add(this.lbl_weight_net);
            this.panel3.Controls.Add(this.lbl_weight_out);
            this.panel3.Controls.Add(this.lbl_weight_in);
            this.panel3.Controls.Add(this.us_weight1);
            this.panel3.Controls.Add(this.lbl_weight);
            this.panel3.Controls.Add(this.label18);
            this.panel3.Controls.Add(this.label22);
            this.panel3.Controls.Add(this.txi_weight_tare);
            this.panel3.Controls.Add(this.lb_weight_tare);
            this.panel3.Controls.Add(this.label24);
            this.panel3.Controls.Add(this.label16);
            this.panel3.Controls.Add(this.label17);
            this.panel3.Controls.Add(this.toolStrip4);
            this.panel3.Controls.Add(this.label21);
            this.panel3.Location = new System.Drawing.Point(579, 12);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(320, 530);
            this.panel3.TabIndex = 30;
            // 
            // lbl_price_product
            // 
            this.lbl_price_product.BackColor = System.Drawing.Color.White;
            this.lbl_price_product.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_price_product.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl_price_product.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_price_product.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lbl_price_product.Location = new System.Drawing.Point(137, 402);
            this.lbl_price_product.Name = "lbl_price_product";
            this.lbl_price_product.Size = new System.Drawing.Size(166, 35);
            this.lbl_price_product.TabIndex = 42;
            this.lbl_price_product.Text = "0";
            this.lbl_price_product.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txi_price_remove
            // 
            this.txi_price_remove.BackColor = System.Drawing.Color.White;
            this.txi_price_remove.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txi_price_remove.DataType = JallaRel.us_textbox.TypeText.Decimal_;
            this.txi_price_remove.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txi_price_remove.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.txi_price_remove.KeypressType = JallaRel.us_textbox.TypeKeypress.All_;
            this.txi_price_remove.Location = new System.Drawing.Point(137, 441);
            this.txi_price_remove.Name = "txi_price_remove";
            this.txi_price_remove.Size = new System.Drawing.Size(166, 35);
            this.txi_price_remove.TabIndex = 29;
            this.txi_price_remove.Text = "0";
            this.txi_price_remove.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txi_price_remove.TextChanged += new System.EventHandler(this.txi_price_remove_TextChanged);
            // 
            // label34
            // 
            this.label34.BackColor = System.Drawing.Color.Silver;
            this.label34.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label34.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.Location = new System.Drawing.Point(15, 441);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(123, 35);
            this.label34.TabIndex = 41;
            this.label34.Text = "หักเงินอื่นๆ";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.label32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label32.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(15, 402);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(123, 35);
            this.label32.TabIndex = 39;
            this.label32.Text = "ราคาสินค้า";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_weight_tare_total
            // 
            this.lbl_weight_tare_total.BackColor = System.Drawing.Color.White;
            this.lbl_weight_tare_total.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_weight_tare_total.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl_weight_tare_total.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_weight_tare_total.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lbl_weight_tare_total.Location = new System.Drawing.Point(136, 326);
            this.lbl_weight_tare_total.Name = "lbl_weight_tare_total";
            this.lbl_weight_tare_total.Size = new System.Drawing.Size(167, 34);
            this.lbl_weight_tare_total.TabIndex = 38;
            this.lbl_weight_tare_total.Text = "0";
            this.lbl_weight_tare_total.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.label29.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label29.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(15, 326);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(123, 34);
            this.label29.TabIndex = 37;
            this.label29.Text = "หักน้ำหนักรวม";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.label24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label24.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(15, 364);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(123, 34);
            this.label24.TabIndex = 7;
            this.label24.Text = "น้ำหนักคงเหลือ";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Gainsboro;
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label16.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(15, 250);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(123, 34);
            this.label16.TabIndex = 4;
            this.label16.Text = "น้ำหนักสุทธิ";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label17.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(15, 175);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(123, 34);
            this.label17.TabIndex = 3;
            this.label17.Text = "น้ำหนักเข้า";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toolStrip4
            // 
            this.toolStrip4.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.toolStrip4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel4,
            this.lbl_weight_count});
            this.toolStrip4.Location = new System.Drawing.Point(0, 0);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new System.Drawing.Size(318, 25);
            this.toolStrip4.TabIndex = 2;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel4.ForeColor = System.Drawing.Color.Yellow;
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(82, 22);
            this.toolStripLabel4.Text = "แสดงน้ำหนัก";
            // 
            // lbl_weight_count
            // 
            this.lbl_weight_count.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lbl_weight_count.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_weight_count.ForeColor = System.Drawing.Color.PaleTurquoise;
            this.lbl_weight_count.Name = "lbl_weight_count";
            this.lbl_weight_count.Size = new System.Drawing.Size(72, 22);
            this.lbl_weight_count.Text = "ชั่งครั้งที่ 1";
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.label21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label21.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(15, 213);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(123, 34);
            this.label21.TabIndex = 1;
            this.label21.Text = "น้ำหนักออก";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label12.Location = new System.Drawing.Point(332, 94);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(70, 18);
            this.label12.TabIndex = 10;
            this.label12.Text = "ชื่อผู้ชั่งออก";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label9.Location = new System.Drawing.Point(338, 67);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 18);
            this.label9.TabIndex = 8;
            this.label9.Text = "ชื่อผู้ชั่งเข้า";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label19.Location = new System.Drawing.Point(309, 40);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(67, 18);
            this.label19.TabIndex = 15;
            this.label19.Text = "ประเภทชั่ง";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label1.Location = new System.Drawing.Point(40, 94);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 18);
            this.label1.TabIndex = 4;
            this.label1.Text = "วันที่ชั่งออก";
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(562, 25);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label15.Location = new System.Drawing.Point(46, 67);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 18);
            this.label15.TabIndex = 1;
            this.label15.Text = "วันที่ชั่งเข้า";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lbl_user_out);
            this.panel1.Controls.Add(this.lbl_user_in);
            this.panel1.Controls.Add(this.lbl_date_out);
            this.panel1.Controls.Add(this.lbl_date_in);
            this.panel1.Controls.Add(this.lbl_weight_no);
            this.panel1.Controls.Add(this.lbl_time_out);
            this.panel1.Controls.Add(this.lbl_time_in);
            this.panel1.Controls.Add(this.lbl_sequence);
            this.panel1.Controls.Add(this.panel_type);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Location = new System.Drawing.Point(9, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(564, 126);
            this.panel1.TabIndex = 28;
            // 
            // txi_weight_test
            // 
            this.txi_weight_test.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txi_weight_test.DataType = JallaRel.us_textbox.TypeText.Decimal_;
            this.txi_weight_test.KeypressType = JallaRel.us_textbox.TypeKeypress.All_;
            this.txi_weight_test.Location = new System.Drawing.Point(906, 300);
            this.txi_weight_test.Name = "txi_weight_test";
            this.txi_weight_test.Size = new System.Drawing.Size(120, 20);
            this.txi_weight_test.TabIndex = 35;
            this.txi_weight_test.Text = "0";
            this.txi_weight_test.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(562, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Yellow;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(71, 22);
            this.toolStripLabel1.Text = "ข้อมูลทั่วไป";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label2.Location = new System.Drawing.Point(40, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "รหัสสินค้า";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label3.Location = new System.Drawing.Point(62, 119);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 18);
            this.label3.TabIndex = 4;
            this.label3.Text = "หน่วย";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label4.Location = new System.Drawing.Point(5, 148);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 18);
            this.label4.TabIndex = 5;
            this.label4.Text = "น้ำหนักต่อหน่วย";
            // 
            // txt_product_name
            // 
            this.txt_product_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_product_name.DataType = JallaRel.us_textbox.TypeText.All;
            this.txt_product_name.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txt_product_name.KeypressType = JallaRel.us_textbox.TypeKeypress.All_;
            this.txt_product_name.Location = new System.Drawing.Point(261, 91);
            this.txt_product_name.Name = "txt_product_name";
            this.txt_product_name.Size = new System.Drawing.Size(242, 22);
            this.txt_product_name.TabIndex = 16;
            // 
            // txt_product_unit
            // 
            this.txt_product_unit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_product_unit.DataType = JallaRel.us_textbox.TypeText.All;
            this.txt_product_unit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txt_product_unit.KeypressType = JallaRel.us_textbox.TypeKeypress.All_;
            this.txt_product_unit.Location = new System.Drawing.Point(114, 119);
            this.txt_product_unit.Name = "txt_product_unit";
            this.txt_product_unit.Size = new System.Drawing.Size(97, 22);
            this.txt_product_unit.TabIndex = 17;
            // 
            // txi_product_amount
            // 
            this.txi_product_amount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txi_product_amount.DataType = JallaRel.us_textbox.TypeText.Decimal_;
            this.txi_product_amount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txi_product_amount.KeypressType = JallaRel.us_textbox.TypeKeypress.All_;
            this.txi_product_amount.Location = new System.Drawing.Point(114, 148);
            this.txi_product_amount.Name = "txi_product_amount";
            this.txi_product_amount.Size = new System.Drawing.Size(97, 22);
            this.txi_product_amount.TabIndex = 18;
            this.txi_product_amount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txi_product_amount.TextChanged += new System.EventHandler(this.txi_product_amount_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label5.Location = new System.Drawing.Point(19, 176);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 18);
            this.label5.TabIndex = 7;
            this.label5.Text = "ราคาต่อหน่วย";
            // 
            // txi_product_cost
            // 
            this.txi_product_cost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txi_product_cost.DataType = JallaRel.us_textbox.TypeText.Decimal_;
            this.txi_product_cost.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txi_product_cost.KeypressType = JallaRel.us_textbox.TypeKeypress.All_;
            this.txi_product_cost.Location = new System.Drawing.Point(114, 176);
            this.txi_product_cost.Name = "txi_product_cost";
            this.txi_product_cost.Size = new System.Drawing.Size(97, 22);
            this.txi_product_cost.TabIndex = 19;
            this.txi_product_cost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txi_product_cost.TextChanged += new System.EventHandler(this.txi_product_cost_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label7.Location = new System.Drawing.Point(217, 148);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 18);
            this.label7.TabIndex = 10;
            this.label7.Text = "กิโลกรัม";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label8.Location = new System.Drawing.Point(217, 176);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 18);
            this.label8.TabIndex = 11;
            this.label8.Text = "บาท";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label6.Location = new System.Drawing.Point(17, 263);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 18);
            this.label6.TabIndex = 15;
            this.label6.Text = "รหัสสถานที่ส่ง";
            // 
            // txt_place_name
            // 
            this.txt_place_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_place_name.DataType = JallaRel.us_textbox.TypeText.All;
            this.txt_place_name.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txt_place_name.KeypressType = JallaRel.us_textbox.TypeKeypress.All_;
            this.txt_place_name.Location = new System.Drawing.Point(262, 262);
            this.txt_place_name.Name = "txt_place_name";
            this.txt_place_name.Size = new System.Drawing.Size(242, 22);
            this.txt_place_name.TabIndex = 25;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label10.Location = new System.Drawing.Point(42, 290);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(61, 18);
            this.label10.TabIndex = 17;
            this.label10.Text = "หมายเหตุ";
            // 
            // txt_weight_desc
            // 
            this.txt_weight_desc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_weight_desc.DataType = JallaRel.us_textbox.TypeText.All;
            this.txt_weight_desc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txt_weight_desc.KeypressType = JallaRel.us_textbox.TypeKeypress.All_;
            this.txt_weight_desc.Location = new System.Drawing.Point(113, 290);
            this.txt_weight_desc.Name = "txt_weight_desc";
            this.txt_weight_desc.Size = new System.Drawing.Size(390, 22);
            this.txt_weight_desc.TabIndex = 26;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label11.Location = new System.Drawing.Point(8, 65);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(95, 18);
            this.label11.TabIndex = 21;
            this.label11.Text = "รหัสลูกค้า/ผู้ขาย";
            // 
            // txt_customer_name
            // 
            this.txt_customer_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_customer_name.DataType = JallaRel.us_textbox.TypeText.All;
            this.txt_customer_name.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txt_customer_name.KeypressType = JallaRel.us_textbox.TypeKeypress.All_;
            this.txt_customer_name.Location = new System.Drawing.Point(261, 65);
            this.txt_customer_name.Name = "txt_customer_name";
            this.txt_customer_name.Size = new System.Drawing.Size(242, 22);
            this.txt_customer_name.TabIndex = 14;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label13.Location = new System.Drawing.Point(34, 39);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(69, 18);
            this.label13.TabIndex = 23;
            this.label13.Text = "ทะเบียนรถ";
            // 
            // bt_find_customer
            // 
            this.bt_find_customer.Image = ((System.Drawing.Image)(resources.GetObject("bt_find_customer.Image")));
            this.bt_find_customer.Location = new System.Drawing.Point(507, 64);
            this.bt_find_customer.Name = "bt_find_customer";
            this.bt_find_customer.Size = new System.Drawing.Size(31, 23);
            this.bt_find_customer.TabIndex = 31;
            this.bt_find_customer.TabStop = false;
            this.bt_find_customer.UseVisualStyleBackColor = true;
            this.bt_find_customer.Click += new System.EventHandler(this.bt_find_customer_Click);
            // 
            // txt_find_product
            // 
            this.txt_find_product.Image = ((System.Drawing.Image)(resources.GetObject("txt_find_product.Image")));
            this.txt_find_product.Location = new System.Drawing.Point(507, 90);
            this.txt_find_product.Name = "txt_find_product";
            this.txt_find_product.Size = new System.Drawing.Size(31, 23);
            this.txt_find_product.TabIndex = 32;
            this.txt_find_product.TabStop = false;
            this.txt_find_product.UseVisualStyleBackColor = true;
            this.txt_find_product.Click += new System.EventHandler(this.txt_find_product_Click);
            // 
            // txt_find_place
            // 
            this.txt_find_place.Image = ((System.Drawing.Image)(resources.GetObject("txt_find_place.Image")));
            this.txt_find_place.Location = new System.Drawing.Point(508, 261);
            this.txt_find_place.Name = "txt_find_place";
            this.txt_find_place.Size = new System.Drawing.Size(31, 23);
            this.txt_find_place.TabIndex = 33;
            this.txt_find_place.TabStop = false;
            this.txt_find_place.UseVisualStyleBackColor = true;
            this.txt_find_place.Click += new System.EventHandler(this.txt_find_place_Click);
            // 
            // bt_find_car
            // 
            this.bt_find_car.Image = ((System.Drawing.Image)(resources.GetObject("bt_find_car.Image")));
            this.bt_find_car.Location = new System.Drawing.Point(259, 37);
            this.bt_find_car.Name = "bt_find_car";
            this.bt_find_car.Size = new System.Drawing.Size(31, 23);
            this.bt_find_car.TabIndex = 30;
            this.bt_find_car.TabStop = false;
            this.bt_find_car.UseVisualStyleBackColor = true;
            this.bt_find_car.Click += new System.EventHandler(this.bt_find_car_Click);
            // 
            // cbo_car_register
            // 
            this.cbo_car_register.FormattingEnabled = true;
            this.cbo_car_register.Location = new System.Drawing.Point(115, 38);
            this.cbo_car_register.Name = "cbo_car_register";
            this.cbo_car_register.Size = new System.Drawing.Size(142, 21);
            this.cbo_car_register.TabIndex = 12;
            this.cbo_car_register.SelectionChangeCommitted += new System.EventHandler(this.cbo_car_register_SelectionChangeCommitted);
            this.cbo_car_register.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbo_car_register_KeyPress);
            // 
            // cbo_customer_id
            // 
            this.cbo_customer_id.FormattingEnabled = true;
            this.cbo_customer_id.Location = new System.Drawing.Point(115, 65);
            this.cbo_customer_id.Name = "cbo_customer_id";
            this.cbo_customer_id.Size = new System.Drawing.Size(142, 21);
            this.cbo_customer_id.TabIndex = 13;
            this.cbo_customer_id.SelectionChangeCommitted += new System.EventHandler(this.cbo_customer_id_SelectionChangeCommitted);
            this.cbo_customer_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbo_customer_id_KeyPress);
            // 
            // cbo_product_id
            // 
            this.cbo_product_id.FormattingEnabled = true;
            this.cbo_product_id.Location = new System.Drawing.Point(115, 92);
            this.cbo_product_id.Name = "cbo_product_id";
            this.cbo_product_id.Size = new System.Drawing.Size(142, 21);
            this.cbo_product_id.TabIndex = 15;
            this.cbo_product_id.SelectionChangeCommitted += new System.EventHandler(this.cbo_product_id_SelectionChangeCommitted);
            this.cbo_product_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbo_product_id_KeyPress);
            // 
            // cbo_place_id
            // 
            this.cbo_place_id.FormattingEnabled = true;
            this.cbo_place_id.Location = new System.Drawing.Point(114, 263);
            this.cbo_place_id.Name = "cbo_place_id";
            this.cbo_place_id.Size = new System.Drawing.Size(144, 21);
            this.cbo_place_id.TabIndex = 24;
            this.cbo_place_id.SelectionChangeCommitted += new System.EventHandler(this.cbo_place_id_SelectionChangeCommitted);
            this.cbo_place_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbo_place_id_KeyPress);
            // 
            // lbl_date_oa_in
            // 
            this.lbl_date_oa_in.AutoSize = true;
            this.lbl_date_oa_in.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbl_date_oa_in.Location = new System.Drawing.Point(309, 34);
            this.lbl_date_oa_in.Name = "lbl_date_oa_in";
            this.lbl_date_oa_in.Size = new System.Drawing.Size(102, 18);
            this.lbl_date_oa_in.TabIndex = 16;
            this.lbl_date_oa_in.Text = "lbl_date_oa_in";
            this.lbl_date_oa_in.Visible = false;
            // 
            // lbl_date_oa_out
            // 
            this.lbl_date_oa_out.AutoSize = true;
            this.lbl_date_oa_out.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbl_date_oa_out.Location = new System.Drawing.Point(430, 34);
            this.lbl_date_oa_out.Name = "lbl_date_oa_out";
            this.lbl_date_oa_out.Size = new System.Drawing.Size(112, 18);
            this.lbl_date_oa_out.TabIndex = 29;
            this.lbl_date_oa_out.Text = "lbl_date_oa_out";
            this.lbl_date_oa_out.Visible = false;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label25.Location = new System.Drawing.Point(31, 205);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(72, 18);
            this.label25.TabIndex = 34;
            this.label25.Text = "หักความชื้น";
            // 
            // txi_product_humidity_per
            // 
            this.txi_product_humidity_per.BackColor = System.Drawing.Color.White;
            this.txi_product_humidity_per.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txi_product_humidity_per.DataType = JallaRel.us_textbox.TypeText.Decimal_;
            this.txi_product_humidity_per.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txi_product_humidity_per.ForeColor = System.Drawing.Color.Maroon;
            this.txi_product_humidity_per.KeypressType = JallaRel.us_textbox.TypeKeypress.All_;
            this.txi_product_humidity_per.Location = new System.Drawing.Point(114, 205);
            this.txi_product_humidity_per.Name = "txi_product_humidity_per";
            this.txi_product_humidity_per.Size = new System.Drawing.Size(69, 22);
            this.txi_product_humidity_per.TabIndex = 20;
            this.txi_product_humidity_per.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txi_product_humidity_per.TextChanged += new System.EventHandler(this.txi_product_humidity_per_TextChanged);
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.White;
            this.label20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label20.Location = new System.Drawing.Point(181, 205);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(30, 22);
            this.label20.TabIndex = 35;
            this.label20.Text = "%";
            this.label20.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label27.Location = new System.Drawing.Point(27, 233);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(76, 18);
            this.label27.TabIndex = 37;
            this.label27.Text = "หักสิ่งเจือปน";
            // 
            // txi_product_adulteration_per
            // 
            this.txi_product_adulteration_per.BackColor = System.Drawing.Color.White;
            this.txi_product_adulteration_per.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txi_product_adulteration_per.DataType = JallaRel.us_textbox.TypeText.Decimal_;
            this.txi_product_adulteration_per.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txi_product_adulteration_per.ForeColor = System.Drawing.Color.Maroon;
            this.txi_product_adulteration_per.KeypressType = JallaRel.us_textbox.TypeKeypress.All_;
            this.txi_product_adulteration_per.Location = new System.Drawing.Point(114, 233);
            this.txi_product_adulteration_per.Name = "txi_product_adulteration_per";
            this.txi_product_adulteration_per.Size = new System.Drawing.Size(69, 22);
            this.txi_product_adulteration_per.TabIndex = 22;
            this.txi_product_adulteration_per.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txi_product_adulteration_per.TextChanged += new System.EventHandler(this.txi_product_adulteration_per_TextChanged);
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.White;
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label26.Location = new System.Drawing.Point(181, 233);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(30, 22);
            this.label26.TabIndex = 38;
            this.label26.Text = "%";
            this.label26.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txi_product_humidity_kg
            // 
            this.txi_product_humidity_kg.BackColor = System.Drawing.Color.White;
            this.txi_product_humidity_kg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txi_product_humidity_kg.DataType = JallaRel.us_textbox.TypeText.Decimal_;
            this.txi_product_humidity_kg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txi_product_humidity_kg.ForeColor = System.Drawing.Color.Maroon;
            this.txi_product_humidity_kg.KeypressType = JallaRel.us_textbox.TypeKeypress.All_;
            this.txi_product_humidity_kg.Location = new System.Drawing.Point(216, 206);
            this.txi_product_humidity_kg.Name = "txi_product_humidity_kg";
            this.txi_product_humidity_kg.Size = new System.Drawing.Size(97, 22);
            this.txi_product_humidity_kg.TabIndex = 21;
            this.txi_product_humidity_kg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txi_product_humidity_kg.TextChanged += new System.EventHandler(this.txi_product_humidity_KG_TextChanged);
            // 
            // txi_product_adulteration_kg
            // 
            this.txi_product_adulteration_kg.BackColor = System.Drawing.Color.White;
            this.txi_product_adulteration_kg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txi_product_adulteration_kg.DataType = JallaRel.us_textbox.TypeText.Decimal_;
            this.txi_product_adulteration_kg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.txi_product_adulteration_kg.ForeColor = System.Drawing.Color.Maroon;
            this.txi_product_adulteration_kg.KeypressType = JallaRel.us_textbox.TypeKeypress.All_;
            this.txi_product_adulteration_kg.Location = new System.Drawing.Point(216, 234);
            this.txi_product_adulteration_kg.Name = "txi_product_adulteration_kg";
            this.txi_product_adulteration_kg.Size = new System.Drawing.Size(97, 22);
            this.txi_product_adulteration_kg.TabIndex = 23;
            this.txi_product_adulteration_kg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txi_product_adulteration_kg.TextChanged += new System.EventHandler(this.txi_product_adulteration_KG_TextChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label31.Location = new System.Drawing.Point(319, 206);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(53, 18);
            this.label31.TabIndex = 42;
            this.label31.Text = "กิโลกรัม";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.label30.Location = new System.Drawing.Point(319, 234);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(53, 18);
            this.label30.TabIndex = 43;
            this.label30.Text = "กิโลกรัม";
            // 
            // lbl_show_humi
            // 
            this.lbl_show_humi.AutoSize = true;
            this.lbl_show_humi.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbl_show_humi.ForeColor = System.Drawing.Color.Red;
            this.lbl_show_humi.Location = new System.Drawing.Point(381, 208);
            this.lbl_show_humi.Name = "lbl_show_humi";
            this.lbl_show_humi.Size = new System.Drawing.Size(91, 15);
            this.lbl_show_humi.TabIndex = 44;
            this.lbl_show_humi.Text = "lbl_show_humi";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.lbl_show_adu);
            this.panel2.Controls.Add(this.lbl_show_humi);
            this.panel2.Controls.Add(this.label30);
            this.panel2.Controls.Add(this.label31);
            this.panel2.Controls.Add(this.txi_product_adulteration_kg);
            this.panel2.Controls.Add(this.txi_product_humidity_kg);
            this.panel2.Controls.Add(this.label26);
            this.panel2.Controls.Add(this.txi_product_adulteration_per);
            this.panel2.Controls.Add(this.label27);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.txi_product_humidity_per);
            this.panel2.Controls.Add(this.label25);
            this.panel2.Controls.Add(this.lbl_date_oa_out);
            this.panel2.Controls.Add(this.lbl_date_oa_in);
            this.panel2.Controls.Add(this.cbo_place_id);
            this.panel2.Controls.Add(this.cbo_product_id);
            this.panel2.Controls.Add(this.cbo_customer_id);
            this.panel2.Controls.Add(this.cbo_car_register);
            this.panel2.Controls.Add(this.bt_find_car);
            this.panel2.Controls.Add(this.txt_find_place);
            this.panel2.Controls.Add(this.txt_find_product);
            this.panel2.Controls.Add(this.bt_find_customer);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.txt_customer_name);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.txt_weight_desc);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.txt_place_name);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.txi_product_cost);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.txi_product_amount);
            this.panel2.Controls.Add(this.txt_product_unit);
            this.panel2.Controls.Add(this.txt_product_name);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Location = new System.Drawing.Point(9, 151);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(564, 391);
            this.panel2.TabIndex = 29;
            // 
            // lbl_show_adu
            // 
            this.lbl_show_adu.AutoSize = true;
            this.lbl_show_adu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.lbl_show_adu.ForeColor = System.Drawing.Color.Red;
            this.lbl_show_adu.Location = new System.Drawing.Point(381, 236);
            this.lbl_show_adu.Name = "lbl_show_adu";
            this.lbl_show_adu.Size = new System.Drawing.Size(84, 15);
            this.lbl_show_adu.TabIndex = 45;
            this.lbl_show_adu.Text = "lbl_show_adu";
            // 
            // frm_weight_4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1034, 554);
            this.Controls.Add(this.txi_weight_test);
            this.Controls.Add(this.bt_weight);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.bt_new);
            this.Controls.Add(this.bt_exit);
            this.Controls.Add(this.bt_save);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "frm_weight_4";
            this.Text = "ระบบชั่งน้ำหนัก";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_weight_4_FormClosing);
            this.Load += new System.EventHandler(this.frm_weight_4_Load);
            this.panel_type.ResumeLayout(false);
            this.panel_type.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_user_out;
        private IxraVo.us_button_permission bt_weight;
        private System.Windows.Forms.Label lbl_user_in;
        private System.Windows.Forms.Label lbl_date_out;
        private System.Windows.Forms.Label lbl_date_in;
        private System.Windows.Forms.Label lbl_weight_no;
        private System.Windows.Forms.Label lbl_time_out;
        private System.Windows.Forms.Label lbl_time_in;
        private System.Windows.Forms.Label lbl_sequence;
        private System.Windows.Forms.Panel panel_type;
        private System.Windows.Forms.RadioButton rdo_sale;
        private System.Windows.Forms.RadioButton rdo_buy;
        private System.Windows.Forms.RadioButton rdo_other;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.Label txt_sale_show;
        private System.Windows.Forms.Label txt_buy_show;
        private System.Windows.Forms.Label lbl_price_total;
        private System.Windows.Forms.Label lbl_weight_total;
        private System.Windows.Forms.Label lbl_weight_net;
        private System.Windows.Forms.Label lbl_weight_out;
        private us_weight us_weight1;
        private System.Windows.Forms.Label lbl_weight;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lbl_weight_in;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label22;
        private JallaRel.us_textbox txi_weight_tare;
        private IxraVo.us_button_permission bt_new;
        private System.Windows.Forms.Label lb_weight_tare;
        private IxraVo.us_button_permission bt_exit;
        private IxraVo.us_button_permission bt_save;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripLabel lbl_weight_count;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_weight_tare_total;
        private System.Windows.Forms.Label label29;
        private JallaRel.us_textbox txi_weight_test;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private JallaRel.us_textbox txt_product_name;
        private JallaRel.us_textbox txt_product_unit;
        private JallaRel.us_textbox txi_product_amount;
        private System.Windows.Forms.Label label5;
        private JallaRel.us_textbox txi_product_cost;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private JallaRel.us_textbox txt_place_name;
        private System.Windows.Forms.Label label10;
        private JallaRel.us_textbox txt_weight_desc;
        private System.Windows.Forms.Label label11;
        private JallaRel.us_textbox txt_customer_name;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button bt_find_customer;
        private System.Windows.Forms.Button txt_find_product;
        private System.Windows.Forms.Button txt_find_place;
        private System.Windows.Forms.Button bt_find_car;
        private System.Windows.Forms.ComboBox cbo_car_register;
        private System.Windows.Forms.ComboBox cbo_customer_id;
        private System.Windows.Forms.ComboBox cbo_product_id;
        private System.Windows.Forms.ComboBox cbo_place_id;
        private System.Windows.Forms.Label lbl_date_oa_in;
        private System.Windows.Forms.Label lbl_date_oa_out;
        private System.Windows.Forms.Label label25;
        private JallaRel.us_textbox txi_product_humidity_per;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label27;
        private JallaRel.us_textbox txi_product_adulteration_per;
        private System.Windows.Forms.Label label26;
        private JallaRel.us_textbox txi_product_humidity_kg;
        private JallaRel.us_textbox txi_product_adulteration_kg;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lbl_show_humi;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbl_show_adu;
        private JallaRel.us_textbox txi_price_remove;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lbl_price_product;
    }
}
