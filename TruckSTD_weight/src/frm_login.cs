/*
 * Checks a user name and password and, on success, stores the user in cs_projct and loads the
 * rights before the form closes with OK. An empty user name skips the table and is accepted only
 * when cs_projct.CanEditSystemConfig approves. Any other name must match a tblPermission row on
 * both columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    /// <summary>
    /// Login: an empty user with the admin password opens the vendor session; any other user must
    /// match a tblPermission row (user_id, user_password). The user's rights are then loaded.
    /// </summary>
    public class frm_login : frm_temp
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_user;
        private System.Windows.Forms.TextBox txt_password;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_exit;

        public frm_login()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true and fills the cs_projct user fields when the user and password are accepted.
        /// </summary>
        public bool TryLogin(string userId, string password)
        {
            // A null user becomes empty and spaces are trimmed, so "  " takes the vendor path. The
            // password is used exactly as typed, untrimmed.
            userId = (userId ?? "").Trim();
            if (userId == "")
            {
                cs_projct.UserLogin_ID = "";
                cs_projct.UserLogin_password = password ?? "";
                // The ID and password are stored before this call, and nothing else is passed to
                // it. A false result returns without setting the name or level.
                if (!cs_projct.CanEditSystemConfig())
                    return false;
                cs_projct.UserLogin_name = "VENDOR";
                cs_projct.UserLogin_level = "ADMINISTRATOR";
                LoadPermission();
                return true;
            }
            DataTable dt = new DataTable();
            // Fill opens and closes the connection itself, and both the adapter and the connection
            // are disposed at the end of the block.
            using (SqlConnection conn = new SqlConnection(Program.SqlConnectionString))
            using (SqlDataAdapter adp = new SqlDataAdapter(
                "SELECT user_id, user_name, user_level FROM tblPermission WHERE user_id = @user_id AND user_password = @user_password", conn))
            {
                adp.SelectCommand.Parameters.Add("@user_id", SqlDbType.NVarChar, 50).Value = userId;
                adp.SelectCommand.Parameters.Add("@user_password", SqlDbType.NVarChar, 100).Value = password ?? "";
                adp.Fill(dt);
            }
            // No matching row rejects the login without touching cs_projct. With several matches,
            // only the first is used.
            if (dt.Rows.Count == 0)
                return false;
            cs_projct.UserLogin_ID = dt.Rows[0]["user_id"].ToString();
            cs_projct.UserLogin_name = dt.Rows[0]["user_name"].ToString();
            cs_projct.UserLogin_level = dt.Rows[0]["user_level"].ToString();
            // Named users keep no password in cs_projct, unlike the vendor path. LoadPermission
            // runs only after the ID, name and level are filled.
            cs_projct.UserLogin_password = "";
            LoadPermission();
            return true;
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            try
            {
                // Database errors from TryLogin are caught below and shown as errors, not as a
                // wrong password. AcceptButton makes Enter run this handler.
                if (TryLogin(txt_user.Text, txt_password.Text))
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    ShowWarning("ชื่อผู้ใช้หรือรหัสผ่านไม่ถูกต้อง!!", "แจ้งเตือน");
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "Login");
            }
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_user = new System.Windows.Forms.TextBox();
            this.txt_password = new System.Windows.Forms.TextBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_exit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(90, 24);
            this.label1.Text = "ชื่อผู้ใช้";
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Size = new System.Drawing.Size(90, 24);
            this.label2.Text = "รหัสผ่าน";
            this.txt_user.Location = new System.Drawing.Point(105, 12);
            this.txt_user.Name = "txt_user";
            this.txt_user.Size = new System.Drawing.Size(170, 24);
            this.txt_password.Location = new System.Drawing.Point(105, 47);
            this.txt_password.Name = "txt_password";
            this.txt_password.PasswordChar = '●';
            this.txt_password.Size = new System.Drawing.Size(170, 24);
            this.bt_ok.Location = new System.Drawing.Point(105, 85);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(85, 30);
            this.bt_ok.Text = "ตกลง";
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            this.bt_exit.Location = new System.Drawing.Point(190, 85);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(85, 30);
            this.bt_exit.Text = "ยกเลิก";
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            this.AcceptButton = this.bt_ok;
            this.ClientSize = new System.Drawing.Size(290, 130);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_user);
            this.Controls.Add(this.txt_password);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_exit);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frm_login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "เข้าสู่ระบบ";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
