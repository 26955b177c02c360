/*
 * Wraps two date pickers and two time pickers into a search bar that turns a chosen start and stop
 * moment into strings in several formats, and raises OnClickNa when the search button is pressed.
 * On load the dates are set to today and the times to the start and end of the day, so the default
 * range covers today. Each string property reads the pickers at the moment it is called, taking
 * the date from a date picker and the clock time from the matching time picker. Their setters do
 * nothing.
 */
using System;
using System.Windows.Forms;
namespace IxraVo
{
    ///<summary> User control for searching by date. Has a search button Can return format as datetime for other software.
    ///</summary>
    public partial class us_datetimesearch : UserControl
    {
        public us_datetimesearch()
        {
            InitializeComponent();
        }
        /// <summary>เวลาเริ่มต้น
        /// </summary>
        public DateTime ValueTimeIn { get { return DTP_Tstart.Value; } set { DTP_Tstart.Value = value; } }
        /// <summary>
        /// These four properties pass straight through to the pickers, so a value set here shows in
        /// the control at once.
        /// </summary>
        public DateTime ValueTimeOut { get { return DTP_Tstop.Value; } set { DTP_Tstop.Value = value; } }
        public DateTime ValueDateIn { get { return DTP_Dstart.Value; } set { DTP_Dstart.Value = value; } }
        public DateTime ValueDateOut { get { return DTP_Dstop.Value; } set { DTP_Dstop.Value = value; } }



        private void us_datetimesearch_Load(object sender, EventArgs e)
        {
            DTP_Dstart.Value = DateTime.Now;
            DTP_Dstop.Value = DateTime.Now;
            // The format "00:00:00" holds no date or time specifiers, so ToString yields that
            // clock text and Convert.ToDateTime reads it as midnight of the current day. The next
            // line does the same for 23:59:59.
            DTP_Tstart.Value = Convert.ToDateTime(DateTime.Now.ToString("00:00:00"));
            DTP_Tstop.Value = Convert.ToDateTime(DateTime.Now.ToString("23:59:59"));
        }
        /// <summary>
        /// The date part comes only from DTP_Dstart and the time part only from DTP_Tstart. The
        /// other half of each picker is ignored, so a start time of 08:30 gives the DTP_Dstart day
        /// followed by 08:30:00. The empty setter discards any assignment.
        /// </summary>
        public string StartDateTime { get { return String.Format("{0:yyyy-MM-dd} {1:HH:mm:ss}", DTP_Dstart.Value, DTP_Tstart.Value); } set { } }
        public string StopDatetime { get { return String.Format("{0:yyyy-MM-dd} {1:HH:mm:ss}", DTP_Dstop.Value, DTP_Tstop.Value); } set { } }
        /// <summary>
        /// dateText is already a string, so the yyyy-MM-dd format has no effect on it and month and
        /// day are not zero-padded. For March 7 the date part reads yyyy-3-7.
        /// </summary>
        public string StartDateTimeEn { get {  string dateText=DTP_Dstart.Value.Year+"-"+DTP_Dstart.Value.Month+"-"+DTP_Dstart.Value.Day;  return String.Format("{0:yyyy-MM-dd} {1:HH:mm:ss}", dateText, DTP_Tstart.Value); } set { } }
        /// <summary>
        /// Same unpadded date text as StartDateTimeEn, built from the stop pickers.
        /// </summary>
        public string StopDatetimeEn { get { string dateText = DTP_Dstop.Value.Year + "-" + DTP_Dstop.Value.Month + "-" + DTP_Dstop.Value.Day; return String.Format("{0:yyyy-MM-dd} {1:HH:mm:ss}", dateText, DTP_Tstop.Value); } set { } }
        public string StartDateOnly { get { return String.Format("{0:yyyy-MM-dd}", DTP_Dstart.Value); } set { } }
        public string StopDateOnly { get { return String.Format("{0:yyyy-MM-dd}", DTP_Dstop.Value); } set { } }
        /// <summary>
        /// ToOADate counts days as a double, with the time of day as the fraction. Keeping the
        /// first five characters leaves the whole-day number for dates whose day count has five
        /// digits.
        /// </summary>
        public string StartDateOA { get { return DTP_Dstart.Value.ToOADate().ToString().Substring(0, 5); } set { } }
        public string StopDateOA { get { return DTP_Dstop.Value.ToOADate().ToString().Substring(0,5); } set { } }
        /// <summary>
        /// The clock time has no separators, so 08:05:09 becomes 080509.
        /// </summary>
        public string StartTimeNoDot { get { return String.Format("{0:HHmmss}", DTP_Tstart.Value); } set { } }
        public string StopTimeNoDot { get { return String.Format("{0:HHmmss}", DTP_Tstop.Value); } set { } }

        /// <summary>
        /// Raises OnClickNa only when a handler is attached. An exception thrown by a handler is
        /// caught and shown in a message box instead of escaping the click.
        /// </summary>
        private void bt_find_Click(object sender, EventArgs e)
        {
            try
            {
                if (OnClickNa != null)
                {
                    OnClickNa(this, e);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Day-first order for display, unlike the year-first strings above.
        /// </summary>
        public string StartDateShowOnly { get { return String.Format("{0:dd-MM-yyyy}", DTP_Dstart.Value); } set { } }
        public string StopDateShowOnly { get { return String.Format("{0:dd-MM-yyyy}", DTP_Dstop.Value); } set { } }
        public event EventHandler OnClickNa;

    }
}
