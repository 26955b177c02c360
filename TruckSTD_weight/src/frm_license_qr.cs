/*
 * Shows a given string as a QR code image with the same text printed beneath it, in a fixed-size
 * dialog centred on its parent. The constructor stores the string, and the Load handler encodes it
 * and puts the picture into the picture box. If encoding throws, the text label shows the
 * exception message instead of the string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QRCoder;

namespace TruckSTD_weight
{
    public class frm_license_qr : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbl_title;
        private System.Windows.Forms.PictureBox pic_qr;
        private System.Windows.Forms.Label lbl_value;
        private System.Windows.Forms.Label lbl_hint;
        private System.Windows.Forms.Button bt_close;
        private readonly string _data;

        public frm_license_qr(string data)
        {
            // A null argument becomes an empty string, so the Load handler never passes null to
            // the generator or the label.
            _data = data ?? "";
            InitializeComponent();
        }

        private void frm_license_qr_Load(object sender, EventArgs e)
        {
            lbl_value.Text = _data;
            try
            {
                using (QRCodeGenerator qr = new QRCodeGenerator())
                {
                    // ECCLevel.M is the medium error-correction level, so the code still scans
                    // with some damage while staying smaller than at Q or H.
                    using (QRCodeData data = qr.CreateQrCode(_data, QRCodeGenerator.ECCLevel.M))
                    {
                        using (QRCode code = new QRCode(data))
                        {
                            // The arguments are 10 pixels per module, black on white, and a
                            // quiet-zone border. Only the generator objects are disposed by the
                            // using blocks; the bitmap is kept by the picture box, which zooms it
                            // into its 250×250 frame.
                            Bitmap bmp = code.GetGraphic(10, Color.Black, Color.White, true);
                            pic_qr.Image = bmp;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lbl_value.Text = "ไม่สามารถสร้าง QR ได้: " + ex.Message;
            }
        }

        private void bt_close_Click(object sender, EventArgs e)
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

        private void InitializeComponent()
        {
            this.lbl_title = new System.Windows.Forms.Label();
            this.pic_qr = new System.Windows.Forms.PictureBox();
            this.lbl_value = new System.Windows.Forms.Label();
            this.lbl_hint = new System.Windows.Forms.Label();
            this.bt_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pic_qr)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_title
            // 
            this.lbl_title.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbl_title.Location = new System.Drawing.Point(0, 10);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(300, 26);
            this.lbl_title.TabIndex = 0;
            this.lbl_title.Text = "QR Code — รหัสเครื่อง";
            this.lbl_title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pic_qr
            // 
            this.pic_qr.BackColor = System.Drawing.Color.White;
            this.pic_qr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_qr.Location = new System.Drawing.Point(25, 45);
            this.pic_qr.Name = "pic_qr";
            this.pic_qr.Size = new System.Drawing.Size(250, 250);
            this.pic_qr.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_qr.TabIndex = 1;
            this.pic_qr.TabStop = false;
            // 
            // lbl_value
            // 
            this.lbl_value.Font = new System.Drawing.Font("Courier New", 11F, System.Drawing.FontStyle.Bold);
            this.lbl_value.Location = new System.Drawing.Point(0, 305);
            this.lbl_value.Name = "lbl_value";
            this.lbl_value.Size = new System.Drawing.Size(300, 24);
            this.lbl_value.TabIndex = 2;
            this.lbl_value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_hint
            // 
            this.lbl_hint.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lbl_hint.ForeColor = System.Drawing.Color.Gray;
            this.lbl_hint.Location = new System.Drawing.Point(0, 330);
            this.lbl_hint.Name = "lbl_hint";
            this.lbl_hint.Size = new System.Drawing.Size(300, 20);
            this.lbl_hint.TabIndex = 3;
            this.lbl_hint.Text = "สแกน QR หรือถ่ายภาพส่งให้ผู้ขาย";
            this.lbl_hint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bt_close
            // 
            this.bt_close.Font = new System.Drawing.Font("Tahoma", 10F);
            this.bt_close.Location = new System.Drawing.Point(100, 360);
            this.bt_close.Name = "bt_close";
            this.bt_close.Size = new System.Drawing.Size(100, 30);
            this.bt_close.TabIndex = 4;
            this.bt_close.Text = "ปิด";
            this.bt_close.UseVisualStyleBackColor = true;
            this.bt_close.Click += new System.EventHandler(this.bt_close_Click);
            // 
            // frm_license_qr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 405);
            this.Controls.Add(this.bt_close);
            this.Controls.Add(this.lbl_hint);
            this.Controls.Add(this.lbl_value);
            this.Controls.Add(this.pic_qr);
            this.Controls.Add(this.lbl_title);
            this.Font = new System.Drawing.Font("Tahoma", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_license_qr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QR Code รหัสเครื่อง";
            this.Load += new System.EventHandler(this.frm_license_qr_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic_qr)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
