/*
 * Lets a user pick one row from a caller-supplied DataTable. The caller adds columns with
 * AddColumn and sets the public fields, then the Load handler wraps the table in a sorted DataView
 * bound to the grid. Each change to the search text replaces the view's RowFilter on Search1, or
 * on DataMember when Search1 is empty, so the grid narrows while typing. Double-click, Enter in
 * the grid and OK all go through PickRow, which records the selection and closes with OK. Cancel
 * and Escape close with Cancel, and RowSelect is read once ShowDialog returns OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    /// <summary>
    /// The picker the weighing and report forms open: lists DataSource sorted by datasort, filters
    /// the Search1 column by the typed text, and closes with OK on a double-click, Enter or the OK
    /// button. The chosen row is read through RowSelect, by the field names given to AddColumn.
    /// </summary>
    public class frm_search : frm_temp
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lb_search;
        private System.Windows.Forms.TextBox txt_search;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_exit;

        /// <summary>
        /// Read only when the dialog loads; a null table gives an empty grid instead of an error.
        /// </summary>
        public DataTable DataSource;
        /// <summary>
        /// A DataView.Sort expression; when it is empty the rows keep the table's order.
        /// </summary>
        public string datasort = "";
        // The key column; it is the one filtered when Search1 is not set.
        public string DataMember = "";
        /// <summary>
        /// Wrapped in brackets before filtering, so a column name containing spaces still works.
        /// </summary>
        public string Search1 = "";
        /// <summary>
        /// Created in Load; the filter handler does nothing while it is null.
        /// </summary>
        DataView dv;
        DataGridViewSelectedRowCollection rowSelect;

        public frm_search()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The column is named after the field, so callers read the pick as Cells[field].
        /// </summary>
        public void AddColumn(string field, string header, int width)
        {
            // Call before the dialog is shown: no other columns are generated, so a field with no
            // column here is not displayed.
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = field;
            col.DataPropertyName = field;
            col.HeaderText = header;
            col.Width = width;
            dataGridView1.Columns.Add(col);
        }

        /// <summary>
        /// The rows selected when the pick was made; null until then.
        /// </summary>
        public DataGridViewSelectedRowCollection RowSelect
        {
            get { return rowSelect; }
        }

        private void frm_search_Load(object sender, EventArgs e)
        {
            try
            {
                // The callers set DataSource, datasort and Search1 in any order, so the binding
                // is made here, when the dialog opens.
                dv = new DataView(DataSource ?? new DataTable());
                if (!string.IsNullOrEmpty(datasort))
                {
                    dv.Sort = datasort;
                }
                dataGridView1.DataSource = dv;
                // Focus starts in the search box, so the first keystroke already filters.
                ActiveControl = txt_search;
            }
            catch (Exception ex)
            {
                // On failure the message is shown and the dialog stays open with the grid unbound.
                ShowError(ex.Message, "frm_search");
            }
        }

        private void txt_search_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Example: with Search1 empty and DataMember "code", the text filters the [code]
                // column.
                string column = string.IsNullOrEmpty(Search1) ? DataMember : Search1;
                if (dv == null || string.IsNullOrEmpty(column))
                {
                    return;
                }
                // The whole filter is rebuilt from the current text on each change, so filters
                // never stack up.
                dv.RowFilter = cs_searchFilter.BuildColumnLike("[" + column + "]", txt_search.Text);
            }
            catch (Exception ex)
            {
                // The message is shown and typing can go on.
                ShowError(ex.Message, "frm_search");
            }
        }

        /// <summary>
        /// Takes the current row; with no rows (nothing found) the dialog stays open.
        /// </summary>
        private void PickRow()
        {
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            // MultiSelect is off, so marking the current row leaves SelectedRows holding that row.
            dataGridView1.CurrentRow.Selected = true;
            // Kept before closing, so the caller still has the rows after the dialog is gone.
            rowSelect = dataGridView1.SelectedRows;
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            PickRow();
        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            // RowSelect stays null when nothing was picked before cancelling.
            DialogResult = DialogResult.Cancel;
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row (index -1) only sorts.
            if (e.RowIndex >= 0)
            {
                PickRow();
            }
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marks the key handled and drops its KeyPress, so Enter does nothing more after
                // the pick.
                e.SuppressKeyPress = true;
                PickRow();
            }
        }

        private void txt_search_KeyDown(object sender, KeyEventArgs e)
        {
            // Down arrow moves into the list; Enter is the form's AcceptButton (OK).
            if (e.KeyCode == Keys.Down && dataGridView1.Rows.Count > 0)
            {
                // The key is consumed, so only the focus change happens and the text box does not
                // also act on Down.
                e.SuppressKeyPress = true;
                dataGridView1.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only with full-row selection and no generated columns, so it shows only
        /// what AddColumn adds, and any click selects a whole row.
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_search = new System.Windows.Forms.Label();
            this.txt_search = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_exit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_search
            // 
            this.lb_search.AutoSize = true;
            this.lb_search.Location = new System.Drawing.Point(12, 15);
            this.lb_search.Name = "lb_search";
            this.lb_search.Text = "ค้นหา";
            // 
            // txt_search
            // 
            this.txt_search.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_search.Location = new System.Drawing.Point(70, 12);
            this.txt_search.Name = "txt_search";
            this.txt_search.Size = new System.Drawing.Size(502, 24);
            this.txt_search.TabIndex = 0;
            this.txt_search.TextChanged += new System.EventHandler(this.txt_search_TextChanged);
            this.txt_search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_search_KeyDown);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.Location = new System.Drawing.Point(12, 44);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(560, 330);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // bt_ok
            // 
            this.bt_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_ok.Location = new System.Drawing.Point(386, 382);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(90, 32);
            this.bt_ok.TabIndex = 2;
            this.bt_ok.Text = "ตกลง";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_exit
            // 
            this.bt_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_exit.Location = new System.Drawing.Point(482, 382);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(90, 32);
            this.bt_exit.TabIndex = 3;
            this.bt_exit.Text = "ยกเลิก";
            this.bt_exit.UseVisualStyleBackColor = true;
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // frm_search
            // 
            this.AcceptButton = this.bt_ok;
            this.CancelButton = this.bt_exit;
            this.ClientSize = new System.Drawing.Size(584, 424);
            this.Controls.Add(this.lb_search);
            this.Controls.Add(this.txt_search);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_exit);
            this.Font = new System.Drawing.Font("Tahoma", 10F);
            this.MinimizeBox = false;
            this.Name = "frm_search";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ค้นหา";
            this.Load += new System.EventHandler(this.frm_search_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
