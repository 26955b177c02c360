/*
 * Drives three us_pgBar segments placed side by side as one three-colour bar. Callers set values
 * and maxima through properties that only store numbers. A timer started on load copies them into
 * the segments every 300 ms, so a change appears on the next tick rather than at once. Segments 2
 * and 3 are filled only once their value reaches the previous segment's maximum. The colour
 * properties, by contrast, write to the segments directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxraVo
{
    ///<summary> ใช้แสดง progressBAR แบบ 3 สี เป็นการใช้ 3 usercontrols นำมาต่อกัน. ใช้งานง่ายมาก
    ///</summary>
    public partial class us_progressBar3color : UserControl
    {
        /// <summary>
        /// The value and maximum fields reach the segments only through timer1_Tick. Until they are
        /// set they stay at 0.
        /// </summary>
        private int _value1, _value2, _value3, _maxv1, _maxv2, _maxv3, _minv1, _minv2, _minv3;
        private string _sdataShow;
        public us_progressBar3color()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting a value only stores it. The bar changes on the next timer tick.
        /// </summary>
        public int Value1
        {
            get { return _value1; }
            set { _value1 = value; }

        }
        public int Value2
        {
            get { return _value2; }
            set { _value2 = value; }
        }
        public int Value3
        {
            get { return _value3; }
            set { _value3 = value; }
        }
        public int MaxV1
        {
            get { return _maxv1; }
            set { _maxv1 = value; }
        }
        public int MaxV2
        {
            get { return _maxv2; }
            set { _maxv2 = value; }
        }
        public int MaxV3
        {
            get { return _maxv3; }
            set { _maxv3 = value; }
        }
        public int MinV1
        {
            get { return _minv1; }
            set { _minv1 = value; }
        }
        public int MinV2
        {
            get { return _minv2; }
            set { _minv2 = value; }
        }
        public int MinV3
        {
            get { return _minv3; }
            set { _minv3 = value; }
        }
        public string SdataShow
        {
            get { return _sdataShow; }
            set { _sdataShow = value; }
        }

        /// <summary>
        /// Each tick re-applies all three maxima and values. If a segment throws, the rest of the
        /// assignments for that tick are skipped and the error is swallowed, so the bar may show a
        /// partial update until a later tick succeeds.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                us_pgBar1.Maximum = MaxV1;
                us_pgBar1.Value = Value1;
                
                us_pgBar2.Maximum = MaxV2;
                // Segment 2 shows its value only once Value2 reaches MaxV1, so the values are
                // read as one running total. With MaxV1 = 50 and Value2 = 30, segment 2 stays
                // at 0.
                if (Value2 >= MaxV1)
                {
                    // Value2 is passed as it is, not reduced by MaxV1. With MaxV1 = 50, MaxV2 =
                    // 100 and Value2 = 70, segment 2 is set to 70 of 100.
                    us_pgBar2.Value = Value2;
                }
                else
                {
                    us_pgBar2.Value = 0;
                }
                
                // Same rule for segment 3, which waits for Value3 to reach MaxV2.
                us_pgBar3.Maximum = MaxV3;
                if (Value3 >= MaxV2)
                {
                    us_pgBar3.Value = Value3;
                }
                else
                {
                    us_pgBar3.Value = 0;
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Colours are written to the segment at once rather than through the timer.
        /// </summary>
        public Color fc1
        {
            get { return us_pgBar1.ForeColor; }
            set { us_pgBar1.ForeColor = value; }
        }
        public Color bc1
        {
            get { return us_pgBar1.BackColor; }
            set { us_pgBar1.BackColor = value; }
        }

        public Color fg2
        {
            get { return us_pgBar2.ForeColor; }
            set { us_pgBar2.ForeColor = value; }
        }
        public Color bc2
        {
            get { return us_pgBar2.BackColor; }
            set { us_pgBar2.BackColor = value; }
        }

        public Color fg3
        {
            get { return us_pgBar3.ForeColor; }
            set { us_pgBar3.ForeColor = value; }
        }
        public Color bc3
        {
            get { return us_pgBar3.BackColor; }
            set { us_pgBar3.BackColor = value; }
        }


        /// <summary>
        /// Zeroes both the stored values and the segments, so the bar empties without waiting for a
        /// tick. The maxima are kept. An exception from a segment silently skips the remaining
        /// resets.
        /// </summary>
        public void ClearValue()
        {
            try
            {
                Value1 = 0;
                Value2 = 0;
                Value3 = 0;

                us_pgBar1.Value = 0;
                us_pgBar2.Value = 0;
                us_pgBar3.Value = 0;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The timer only starts here, so the bar does not follow its properties until the control
        /// has loaded. With 300 ms ticks, a value change can take up to that long to appear.
        /// </summary>
        private void us_progressBar3color_Load(object sender, EventArgs e)
        {
            timer1.Interval = 300;
            timer1.Enabled = true;
        }

    }
}
