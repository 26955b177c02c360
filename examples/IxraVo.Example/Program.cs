/*
 * Builds one demonstration form that lays each control out in a two-column table, a name label
 * beside it, and logs the values the controls return both to a list box on the form and to the
 * console. Main creates the form and, only when the --close argument is present, arms a two-second
 * timer that starts after the form is first shown, so the form can run and exit without a user.
 * The form's Shown handler reads the date picker's conversion methods once layout is done, then
 * unchecks the delete box, which runs SetButtons and logs each permission button's enabled state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxraVo.Example
{
    /// <summary>
    /// One form showing every IxraVo control. The values it reads are listed on the form and
    /// printed. "--close" closes the form two seconds after it is shown.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms controls expect the UI thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            frm_example frm = new frm_example();
            // IndexOf returns -1 when the flag is absent, so the flag may stand anywhere among the
            // arguments.
            if (Array.IndexOf(args, "--close") >= 0)
            {
                Timer close = new Timer();
                close.Interval = 2000;
                // Stopping first makes the tick act once; closing the main form ends
                // Application.Run and so the program.
                close.Tick += (s, e) => { close.Stop(); frm.Close(); };
                // Starting the timer on Shown rather than here counts the two seconds from when
                // the form appears, not from construction.
                frm.Shown += (s, e) => close.Start();
            }
            Application.Run(frm);
        }
    }

    public class frm_example : Form
    {
        private TableLayoutPanel panel = new TableLayoutPanel();
        private ListBox lst_values = new ListBox();
        private us_DateTimePickerEN dtp_date = new us_DateTimePickerEN();
        /// <summary>
        /// Left unassigned here because its constructor can throw; it stays null in that case,
        /// which the Shown handler checks.
        /// </summary>
        private us_datetimesearch dts_search;
        private CheckBox chk_delete = new CheckBox();

        public frm_example()
        {
            this.Text = "IxraVo example";
            this.Size = new Size(760, 720);
            panel.Dock = DockStyle.Fill;
            // With two columns, each AddRow call fills one row: the label goes to the first cell
            // and the control to the second.
            panel.ColumnCount = 2;
            panel.AutoScroll = true;
            this.Controls.Add(panel);

            us_buttonCircular bt_circular = new us_buttonCircular();
            bt_circular.Size = new Size(60, 60);
            bt_circular.Text = "OK";
            bt_circular.BackColor = Color.SkyBlue;
            AddRow("us_buttonCircular", bt_circular);

            dtp_date.Value = new DateTime(2024, 3, 5, 14, 30, 0);
            AddRow("us_DateTimePickerEN", dtp_date);

            // bt_find.Image comes from the control's resources; without them the constructor throws.
            try
            {
                dts_search = new us_datetimesearch();
                dts_search.OnClickNa += (s, e) => Print("us_datetimesearch.OnClickNa " + dts_search.StartDateTime + " - " + dts_search.StopDatetime);
                AddRow("us_datetimesearch", dts_search);
            }
            catch (Exception ex)
            {
                // A label takes the control's place so the row still has two cells and every later
                // row keeps its label beside its own control.
                AddRow("us_datetimesearch", new Label { Text = "not shown: " + ex.GetType().Name, AutoSize = true });
                Console.WriteLine("us_datetimesearch not shown: " + ex.GetType().Name + ": " + ex.Message);
            }

            us_pgBar pg_bar = new us_pgBar();
            pg_bar.Value = 30;
            pg_bar.ForeColor = Color.LimeGreen;
            AddRow("us_pgBar (30)", pg_bar);

            us_progressbar progressbar = new us_progressbar();
            progressbar.Value = 50;
            progressbar.ForeColor = Color.Orange;
            progressbar.Size = new Size(200, 23);
            AddRow("us_progressbar (50)", progressbar);

            // Segment 2 and 3 show their values once they reach the previous segment's maximum.
            us_progressBar3color bar3 = new us_progressBar3color();
            bar3.MaxV1 = 50; bar3.MaxV2 = 100; bar3.MaxV3 = 150;
            bar3.Value1 = 50; bar3.Value2 = 80; bar3.Value3 = 120;
            AddRow("us_progressBar3color", bar3);

            AddRow("us_textWaterMark", new us_textWaterMark());

            us_textboxFixBorder txt_number = new us_textboxFixBorder();
            txt_number.DataType = us_textboxFixBorder.TypeText.IntNa;
            AddRow("us_textboxFixBorder (IntNa)", txt_number);

            // As frm_temp.setbuttonForm does: each button is enabled by the right its type names.
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.AutoSize = true;
            buttons.Controls.Add(NewButton("Save", us_button_permission.TypeButton.save));
            buttons.Controls.Add(NewButton("Report", us_button_permission.TypeButton.PrintButton));
            buttons.Controls.Add(NewButton("Delete", us_button_permission.TypeButton.DeleteButton));
            chk_delete.Text = "use_delete";
            chk_delete.Checked = true;
            // SetButtons runs on every change of the box, including the one the Shown handler
            // makes.
            chk_delete.CheckedChanged += (s, e) => SetButtons(buttons);
            buttons.Controls.Add(chk_delete);
            AddRow("us_button_permission", buttons);

            lst_values.Size = new Size(480, 230);
            AddRow("values", lst_values);

            this.Shown += (s, e) =>
            {
                Print("us_DateTimePickerEN.SendTick " + dtp_date.SendTick());
                Print("us_DateTimePickerEN.SendOA5 " + dtp_date.SendOA5());
                Print("us_DateTimePickerEN.SendOAFull " + dtp_date.SendOAFull());
                Print("us_DateTimePickerEN.SendDate_EN_Format " + dtp_date.SendDate_EN_Format());
                Print("us_DateTimePickerEN.SendDateTime_EN_Format " + dtp_date.SendDateTime_EN_Format());
                Print("us_DateTimePickerEN.SendDateTimeForAccess " + dtp_date.SendDateTimeForAccess());
                Print("us_DateTimePickerEN.SendDateFormat_YearGregorian " + dtp_date.SendDateFormat_YearGregorian());
                Print("us_DateTimePickerEN.SendDateFormat_YearGregorianStart " + dtp_date.SendDateFormat_YearGregorianStart());
                Print("us_DateTimePickerEN.SendDateFormat_YearGregorianStop " + dtp_date.SendDateFormat_YearGregorianStop());
                if (dts_search != null)
                {
                    Print("us_datetimesearch.StartDateTime " + dts_search.StartDateTime + " StopDatetime " + dts_search.StopDatetime);
                }
                Print("us_textboxFixBorder.DataType " + txt_number.DataType);
                // The box starts checked, so setting it false raises CheckedChanged once and the
                // button states are logged; setting a value it already has would raise nothing.
                chk_delete.Checked = false;
            };
        }

        /// <summary>
        /// The table fills cells in the order controls are added, so the label must be added before
        /// its control.
        /// </summary>
        private void AddRow(string name, Control control)
        {
            panel.Controls.Add(new Label { Text = name, AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(control);
        }

        /// <summary>
        /// The type picks which right enables the button, as the existing comment above the button
        /// row describes.
        /// </summary>
        private us_button_permission NewButton(string text, us_button_permission.TypeButton type)
        {
            us_button_permission button = new us_button_permission();
            button.Text = text;
            button.UseTypebuttonNa = type;
            return button;
        }

        /// <summary>
        /// Looks only at the direct children of parent; the as-cast yields null for the checkbox
        /// and any other control, which are skipped.
        /// </summary>
        private void SetButtons(Control parent)
        {
            foreach (Control item in parent.Controls)
            {
                us_button_permission button = item as us_button_permission;
                if (button == null) continue;
                if (button.UseTypebuttonNa == us_button_permission.TypeButton.Delete) { button.Enabled = chk_delete.Checked; }
                if (button.UseTypebuttonNa == us_button_permission.TypeButton.Save) { button.Enabled = true; }
                if (button.UseTypebuttonNa == us_button_permission.TypeButton.Report) { button.Enabled = true; }
                Print("us_button_permission " + button.Text + " Enabled=" + button.Enabled);
            }
        }

        /// <summary>
        /// Writing to both places keeps the values visible on the form and in the console output
        /// when the form closes itself under --close.
        /// </summary>
        private void Print(string line)
        {
            lst_values.Items.Add(line);
            Console.WriteLine(line);
        }
    }
}
