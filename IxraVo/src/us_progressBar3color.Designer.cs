namespace IxraVo
{
    partial class us_progressBar3color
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
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.us_pgBar1 = new IxraVo.us_pgBar();
            this.us_pgBar2 = new IxraVo.us_pgBar();
            this.us_pgBar3 = new IxraVo.us_pgBar();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 53.8652F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.66827F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.46653F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.us_pgBar1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.us_pgBar2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.us_pgBar3, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(505, 42);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // us_pgBar1
            // 
            this.us_pgBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.us_pgBar1.Location = new System.Drawing.Point(0, 0);
            this.us_pgBar1.Margin = new System.Windows.Forms.Padding(0);
            this.us_pgBar1.Name = "us_pgBar1";
            this.us_pgBar1.Size = new System.Drawing.Size(272, 42);
            this.us_pgBar1.TabIndex = 0;
            // 
            // us_pgBar2
            // 
            this.us_pgBar2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.us_pgBar2.Location = new System.Drawing.Point(272, 0);
            this.us_pgBar2.Margin = new System.Windows.Forms.Padding(0);
            this.us_pgBar2.Name = "us_pgBar2";
            this.us_pgBar2.Size = new System.Drawing.Size(114, 42);
            this.us_pgBar2.TabIndex = 1;
            // 
            // us_pgBar3
            // 
            this.us_pgBar3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.us_pgBar3.Location = new System.Drawing.Point(386, 0);
            this.us_pgBar3.Margin = new System.Windows.Forms.Padding(0);
            this.us_pgBar3.Name = "us_pgBar3";
            this.us_pgBar3.Size = new System.Drawing.Size(119, 42);
            this.us_pgBar3.TabIndex = 2;
            // 
            // us_progressBar3color
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "us_progressBar3color";
            this.Size = new System.Drawing.Size(505, 42);
            this.Load += new System.EventHandler(this.us_progressBar3color_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Timer timer1;
        private us_pgBar us_pgBar1;
        private us_pgBar us_pgBar2;
        private us_pgBar us_pgBar3;
    }
}
