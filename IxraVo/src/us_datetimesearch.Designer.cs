namespace IxraVo
{
    partial class us_datetimesearch
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(us_datetimesearch));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.bt_find = new System.Windows.Forms.Button();
            this.DTP_Dstart = new System.Windows.Forms.DateTimePicker();
            this.DTP_Tstop = new System.Windows.Forms.DateTimePicker();
            this.DTP_Tstart = new System.Windows.Forms.DateTimePicker();
            this.DTP_Dstop = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.bt_find);
            this.panel1.Controls.Add(this.DTP_Dstart);
            this.panel1.Controls.Add(this.DTP_Tstop);
            this.panel1.Controls.Add(this.DTP_Tstart);
            this.panel1.Controls.Add(this.DTP_Dstop);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(389, 63);
            this.panel1.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "วันที่เริ่มต้น";
            // 
            // bt_find
            // 
            this.bt_find.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.bt_find.Image = ((System.Drawing.Image)(resources.GetObject("bt_find.Image")));
            this.bt_find.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bt_find.Location = new System.Drawing.Point(300, 7);
            this.bt_find.Name = "bt_find";
            this.bt_find.Size = new System.Drawing.Size(81, 46);
            this.bt_find.TabIndex = 6;
            this.bt_find.Text = "ค้นหา";
            this.bt_find.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bt_find.UseVisualStyleBackColor = true;
            this.bt_find.Click += new System.EventHandler(this.bt_find_Click);
            // 
            // DTP_Dstart
            // 
            this.DTP_Dstart.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.DTP_Dstart.Location = new System.Drawing.Point(72, 7);
            this.DTP_Dstart.Name = "DTP_Dstart";
            this.DTP_Dstart.Size = new System.Drawing.Size(135, 20);
            this.DTP_Dstart.TabIndex = 1;
            // 
            // DTP_Tstop
            // 
            this.DTP_Tstop.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.DTP_Tstop.Checked = false;
            this.DTP_Tstop.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.DTP_Tstop.Location = new System.Drawing.Point(213, 33);
            this.DTP_Tstop.Name = "DTP_Tstop";
            this.DTP_Tstop.ShowUpDown = true;
            this.DTP_Tstop.Size = new System.Drawing.Size(81, 20);
            this.DTP_Tstop.TabIndex = 5;
            this.DTP_Tstop.Value = new System.DateTime(2013, 10, 25, 23, 59, 59, 0);
            // 
            // DTP_Tstart
            // 
            this.DTP_Tstart.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.DTP_Tstart.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.DTP_Tstart.Location = new System.Drawing.Point(213, 7);
            this.DTP_Tstart.Name = "DTP_Tstart";
            this.DTP_Tstart.ShowUpDown = true;
            this.DTP_Tstart.Size = new System.Drawing.Size(81, 20);
            this.DTP_Tstart.TabIndex = 2;
            this.DTP_Tstart.Value = new System.DateTime(2013, 10, 25, 0, 0, 0, 0);
            // 
            // DTP_Dstop
            // 
            this.DTP_Dstop.CalendarFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
            this.DTP_Dstop.Location = new System.Drawing.Point(72, 33);
            this.DTP_Dstop.Name = "DTP_Dstop";
            this.DTP_Dstop.Size = new System.Drawing.Size(135, 20);
            this.DTP_Dstop.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "วันที่สิ้นสุด";
            // 
            // us_datetimesearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "us_datetimesearch";
            this.Size = new System.Drawing.Size(395, 69);
            this.Load += new System.EventHandler(this.us_datetimesearch_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bt_find;
        private System.Windows.Forms.DateTimePicker DTP_Dstart;
        private System.Windows.Forms.DateTimePicker DTP_Tstop;
        private System.Windows.Forms.DateTimePicker DTP_Tstart;
        private System.Windows.Forms.DateTimePicker DTP_Dstop;
        private System.Windows.Forms.Label label2;
    }
}
