/*
 * Extends the date picker so it shows the chosen date as day/month/year numbers and returns that
 * date as strings: a tick count, OLE Automation date numbers, and zero-padded year-month-day text
 * with or without a time. OnValueChanged keeps the displayed format in step with Value. Each
 * accessor reads Value when called and shares no state with the others. Every accessor catches its
 * own exception, shows the message in a message box and returns an empty string, so callers must
 * treat "" as failure. The three YearGregorian accessors take years above 2500 as Buddhist-era
 * years.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace IxraVo
{
    public class us_DateTimePickerEN : System.Windows.Forms.DateTimePicker
    {
        private System.ComponentModel.IContainer components = null;
        public us_DateTimePickerEN()
        {
            // The final CustomFormat is empty; OnValueChanged replaces it with the selected date's
            // numbers on every later change.
            InitializeComponent();
            this.CustomFormat = DateTime.Now.Day + "/" + DateTime.Now.Month + "/" + DateTime.Now.Year;
            this.Format = DateTimePickerFormat.Custom;
            this.CustomFormat = "";
        }
        private void us_DateTimePickerEN_Load(object sender, EventArgs e)
        {
            try
            {
                this.Value = DateTime.Now;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "us_DateTimePickerEN_Load");
            }
        }


        /// <summary>
        /// The base call runs first, so ValueChanged subscribers run before the display format is
        /// rebuilt. The new format is built from the date's numbers without leading zeros, so 5
        /// March 2024 gives "5/3/2024".
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            try
            {
                base.OnValueChanged(eventargs);
                this.CustomFormat = this.Value.Day + "/" + this.Value.Month + "/" + this.Value.Year;
                this.Format = DateTimePickerFormat.Custom;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "OnValueChanged");
            }
        }

        /// <summary>
        /// Returns the tick count of midnight on the selected day. The day, month and year are
        /// joined as text and parsed back with d/M/yyyy in the invariant culture, which drops the
        /// time of day. For example, 5 March 2024 14:30 becomes "5/3/2024" and then the ticks of
        /// 2024-03-05 00:00:00.
        /// </summary>
        public string SendTick()
        {
            string TickOut = "";
            try
            {
                string dateText = this.Value.Day + "/" + this.Value.Month + "/" + this.Value.Year;
                DateTime DateDay = DateTime.ParseExact(dateText, "d/M/yyyy", CultureInfo.InvariantCulture);
                TickOut = DateDay.Ticks.ToString();
            }
            catch (Exception Ex) { MessageBox.Show(Ex.Message, "SendTick"); }
            return TickOut;
        }

        /// <summary>
        /// Takes the first five characters of the OLE Automation date number, written as text in
        /// the current culture. For a day count with five digits this keeps the whole-day part, so
        /// 45356.604 gives "45356". A shorter string makes Substring throw, and "" is returned
        /// after the message box.
        /// </summary>
        public string SendOA5()
        {
            string TickOut = "";
            try { TickOut = this.Value.ToOADate().ToString().Substring(0, 5); }
            catch (Exception Ex) { MessageBox.Show(Ex.Message, "SendTick"); }
            return TickOut;
        }

        /// <summary>
        /// The full OLE Automation date is the number of days since 30 December 1899, with the time
        /// of day as the fraction, written with the current culture's decimal separator.
        /// </summary>
        public string SendOAFull()
        {
            string TickOut = "";
            try { TickOut = this.Value.ToOADate().ToString(); }
            catch (Exception Ex) { MessageBox.Show(Ex.Message, "SendOAFull"); }
            return TickOut;
        }

        public string SendDate_EN_Format()
        {
            string TickOut = "";
            try
            {
                // Builds zero-padded year-month-day text, for example "2024-03-05".
                string dateText = this.Value.Year.ToString("0000") + "-" + this.Value.Month.ToString("00") + "-" + this.Value.Day.ToString("00");
                // A format specifier has no effect on a string argument, so this returns the text
                // built on the line above unchanged.
                TickOut = String.Format("{0:yyyy-MM-dd}", dateText);
            }
            catch (Exception Ex) { MessageBox.Show(Ex.Message, "SendDate_EN_Format"); }
            return TickOut;
        }

        public string SendDateTime_EN_Format()
        {
            string TickOut = "";
            try
            {
                string dateText = this.Value.Year.ToString("0000") + "-" + this.Value.Month.ToString("00") + "-" + this.Value.Day.ToString("00");
                // The date part comes from Value, but the time part comes from the clock at call
                // time, giving for example "2024-03-05 14:07:09".
                TickOut = String.Format("{0:yyyy-MM-dd} {1:HH:mm:ss}", dateText, DateTime.Now);
            }
            catch (Exception Ex) { MessageBox.Show(Ex.Message, "SendDateTime_EN_Format"); }
            return TickOut;
        }


        public string SendDateTimeForAccess()
        {
            string TickOut = "";
            try
            {


                // Wraps the padded date in '#' delimiters and drops the time of day, for example
                // "#2024-03-05#".
                return "#" + this.Value.Year.ToString("0000") + "-" + this.Value.Month.ToString("00")
                + "-" + this.Value.Day.ToString("00") + "#";
            }
            catch (Exception Ex) { MessageBox.Show(Ex.Message); }
            return TickOut;
        }


        public string SendDateFormat_YearGregorian()
        {
            string TickOut = "";
            try
            {
                int Year = this.Value.Year;
                int YearNew = 0;
                // A Buddhist-era year is 543 above the Gregorian one, so 2567 becomes 2024, while
                // years up to 2500 pass through unchanged.
                if (Year > 2500) //แสดงว่าเป็นปี พ.ศ.
                {
                    YearNew = Year - 543;
                }
                else
                {
                    YearNew = Year;
                }
                string dateText = YearNew.ToString("0000") + "-" + this.Value.Month.ToString("00") + "-" + this.Value.Day.ToString("00");
                // As in SendDate_EN_Format, the specifier is ignored for a string argument, so the
                // result is the padded text itself.
                TickOut = String.Format("{0:yyyy-MM-dd}", dateText);
            }
            catch (Exception Ex) { MessageBox.Show(Ex.Message, "SendDateFormat_YearGrean"); }
            return TickOut;
        }

        /// <summary>
        /// Same year conversion as SendDateFormat_YearGregorian, with a fixed 00:00:00 time so the
        /// result can open a whole-day range.
        /// </summary>
        public string SendDateFormat_YearGregorianStart()
        {
            string TickOut = "";
            try
            {
                int Year = this.Value.Year;
                int YearNew = 0;
                if (Year > 2500) //แสดงว่าเป็นปี พ.ศ.
                {
                    YearNew = Year - 543;
                }
                else
                {
                    YearNew = Year;
                }
                string dateText = YearNew.ToString("0000") + "-" + this.Value.Month.ToString("00") + "-" + this.Value.Day.ToString("00");
                // Both arguments are strings, so the specifiers are ignored and the literal
                // "00:00:00" is appended after a space, for example "2024-03-05 00:00:00".
                TickOut = String.Format("{0:yyyy-MM-dd} {1:HH:mm:ss}", dateText, "00:00:00");
            }
            catch (Exception Ex) { MessageBox.Show(Ex.Message, "SendDateFormat_YearGreanStart"); }
            return TickOut;
        }

        /// <summary>
        /// Same year conversion, with a fixed 23:59:59 time so the result can close a whole-day
        /// range started by SendDateFormat_YearGregorianStart.
        /// </summary>
        public string SendDateFormat_YearGregorianStop()
        {
            string TickOut = "";
            try
            {
                int Year = this.Value.Year;
                int YearNew = 0;
                if (Year > 2500) //แสดงว่าเป็นปี พ.ศ.
                {
                    YearNew = Year - 543;
                }
                else
                {
                    YearNew = Year;
                }
                string dateText = YearNew.ToString("0000") + "-" + this.Value.Month.ToString("00") + "-" + this.Value.Day.ToString("00");
                // Gives for example "2024-03-05 23:59:59", the last whole second of the day.
                TickOut = String.Format("{0:yyyy-MM-dd} {1:HH:mm:ss}", dateText, "23:59:59");
            }
            catch (Exception Ex) { MessageBox.Show(Ex.Message, "SendDateFormat_YearGreanStart"); }
            return TickOut;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // us_DateTimePickerEN
            // 
            this.Name = "us_DateTimePickerEN";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
