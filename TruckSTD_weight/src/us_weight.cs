using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    /// <summary>
    /// Shows the live weight from the scale indicator in big digits. OpenPort opens the serial port,
    /// StartT starts a timer that reads the port every timeSleep ms, and each complete line is parsed
    /// by cs_indicatorParser with the indicator settings the form copies in. weight_ok holds the last
    /// reading ("" before the first one, "-----" when the signal is lost) and stable is true once the
    /// same reading has held for cs_projct.stable_time ms.
    /// </summary>
    public class us_weight : UserControl
    {
        private SerialPort sp1 = new SerialPort();
        private readonly SerialLineAccumulator accumulator = new SerialLineAccumulator();
        private readonly Timer timer1 = new Timer();
        private readonly Label lbl_weight = new Label();
        private string _valueDefault = "-----";
        private double lastWeight;
        private DateTime lastChange;
        private int count_error;

        public int timeSleep;
        public int code1;
        public int code2;
        public int point_tidlob;
        public string indicatorName = "";
        public string typeW = "";
        public string lobning = "";
        public string lobmaining = "";

        public string weight_ok { get; private set; } = "";
        public bool stable { get; private set; }

        public us_weight()
        {
            lbl_weight.Dock = DockStyle.Fill;
            lbl_weight.BackColor = Color.Black;
            lbl_weight.ForeColor = Color.Yellow;
            lbl_weight.Font = new Font("Microsoft Sans Serif", 42F, FontStyle.Bold);
            lbl_weight.TextAlign = ContentAlignment.MiddleRight;
            lbl_weight.Text = _valueDefault;
            Controls.Add(lbl_weight);
            Size = new Size(292, 91);
            timer1.Tick += new EventHandler(timer1_Tick);
        }

        /// <summary>Text shown while there is no reading (the form sets it again on clear).</summary>
        public string valueDefault
        {
            get { return _valueDefault; }
            set
            {
                _valueDefault = value;
                lbl_weight.Text = value;
                lbl_weight.ForeColor = Color.Yellow;
            }
        }

        /// <summary>
        /// Returns true only when the port opened; errors show a message box instead of propagating,
        /// so the form's Load carries on. Stop bits may be given as "1"/"1.5"/"2" or by their names.
        /// </summary>
        public bool OpenPort(string port, int baud, string dataBits, string parity, string stopBits)
        {
            try
            {
                ClosePort();
                sp1 = new SerialPort(port, baud, (Parity)Enum.Parse(typeof(Parity), parity, true), int.Parse(dataBits));
                if (stopBits == "1")
                    sp1.StopBits = StopBits.One;
                else if (stopBits == "1.5")
                    sp1.StopBits = StopBits.OnePointFive;
                else if (stopBits == "2")
                    sp1.StopBits = StopBits.Two;
                else
                    sp1.StopBits = (StopBits)Enum.Parse(typeof(StopBits), stopBits, true);
                sp1.Open();
                // Only lines sent from now on count; anything queued before is old.
                sp1.DiscardInBuffer();
                accumulator.Reset();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "OpenPort");
                return false;
            }
        }

        public void ClosePort()
        {
            try
            {
                if (sp1.IsOpen)
                    sp1.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ClosePort");
            }
        }

        /// <summary>Starts reading every timeSleep ms (100 ms when it is not set).</summary>
        public void StartT()
        {
            count_error = 0;
            timer1.Interval = timeSleep > 0 ? timeSleep : 100;
            timer1.Enabled = true;
        }

        public void StopT()
        {
            timer1.Enabled = false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // ReadExisting is only called with data waiting: on Mono it blocks when there is none.
                if (sp1.IsOpen)
                    ReadText(sp1.BytesToRead > 0 ? sp1.ReadExisting() : "", DateTime.Now);
            }
            catch (Exception)
            {
                // A read error counts as no data for this tick; a message box here would come
                // back on every tick.
                ReadText("", DateTime.Now);
            }
        }

        /// <summary>
        /// Takes the text read from the port at time now. Complete lines are parsed (the line is
        /// picked by cs_projct.NumArrayUseReadWeight, else the newest one); a line that does not
        /// parse keeps the last reading. Five reads in a row with no text mean the signal is lost:
        /// weight_ok becomes "-----" and the part line kept so far is dropped. Returns true when a
        /// weight was read.
        /// </summary>
        public bool ReadText(string data, DateTime now)
        {
            if (string.IsNullOrEmpty(data))
            {
                ++count_error;
                if (count_error >= 5 && weight_ok != "-----")
                {
                    accumulator.Reset();
                    weight_ok = "-----";
                    stable = false;
                    lbl_weight.Text = weight_ok;
                    lbl_weight.ForeColor = Color.Yellow;
                }
                return false;
            }
            count_error = 0;
            string[] lines = accumulator.Append(data, typeW, indicatorName);
            double w;
            string segment;
            if (!cs_indicatorParser.TryParseWeightValue(indicatorName, lines, cs_projct.NumArrayUseReadWeight,
                code1, code2, point_tidlob, lobning, lobmaining, out w, out segment))
                return false;
            // Stable: the same weight for at least stable_time ms; any change starts the wait again.
            if (weight_ok == "" || weight_ok == "-----" || w != lastWeight)
            {
                lastWeight = w;
                lastChange = now;
            }
            weight_ok = w.ToString();
            stable = (now - lastChange).TotalMilliseconds >= cs_projct.stable_time;
            lbl_weight.Text = w.ToString("#,##0");
            lbl_weight.ForeColor = stable ? Color.Lime : Color.Yellow;
            return true;
        }
    }
}
