/*
 * Wraps a serial port that reads weight values from a device in a Windows Forms program. After
 * construction with the right pass string, the combo-box fillers offer the port names and the port
 * settings that OpenPort understands. OpenPort then opens the shared sp1 with the chosen values,
 * and ReadWeight is called again and again to take whatever text has arrived and turn one
 * fixed-position field into a number in weight_ok. ClosePort ends the session. Most errors are
 * shown in message boxes, while read failures go to Err_readWeight or are ignored.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace JallaRel
{
    public class cs_weight
    {
        /// <summary>
        /// Set only by the constructor. When it is false, every public method returns at once
        /// without touching the port or the combo box, and OpenPort returns false.
        /// </summary>
        private bool chk_passDll;
        private string errorDll;
        private SerialPort sp1;
        public string Err_readWeight;
        public string weight_ok;
        /// <summary>
        /// Counts empty reads in a row in ReadWeight. It keeps rising past 5, so each later empty
        /// read writes the placeholder into weight_ok again.
        /// </summary>
        private int count_error;
        /// <summary>
        /// Public so a caller can read or reset it. It stops the lost-signal message box from
        /// showing again until a non-empty read clears it.
        /// </summary>
        public bool showMessError;
        /// <summary>
        /// Holds the lines of the latest non-empty read; only element 0 is parsed.
        /// </summary>
        public string[] arrayna;

        /// <summary>
        /// Any passDll other than the one fixed string leaves chk_passDll false, which turns off
        /// the whole class.
        /// </summary>
        public cs_weight(string passDll)
        {
            this.chk_passDll = false;
            this.errorDll = "PASS DLL ไม่ถูกสินะ !!!";
            this.sp1 = new SerialPort();
            this.Err_readWeight = "";
            this.weight_ok = "";
            this.count_error = 0;
            this.showMessError = false;
            if (passDll != "WEadmin")
                this.chk_passDll = false;
            else
                this.chk_passDll = true;
        }

        /// <summary>
        /// Lists the ports present at the time of the call. Unlike the other fillers, it leaves the
        /// box's Text as it is.
        /// </summary>
        public void GetPortnameToCombobox(ComboBox ComboboxName)
        {
            string[] portNames;
            try
            {
                if (!this.chk_passDll)
                    return;
                ComboboxName.Items.Clear();
                portNames = SerialPort.GetPortNames();
                for (int index = 0; index < portNames.Length; ++index)
                {
                    ComboboxName.Items.Add(portNames[index]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The values are added as strings, but OpenPort takes the baud rate as an int, so the
        /// caller must parse the chosen text.
        /// </summary>
        public void GetBaudRateToCombobox(ComboBox comboboxname)
        {
            try
            {
                if (!this.chk_passDll)
                    return;
                comboboxname.Items.Clear();
                comboboxname.Items.Add("110");
                comboboxname.Items.Add("300");
                comboboxname.Items.Add("1200");
                comboboxname.Items.Add("2400");
                comboboxname.Items.Add("4800");
                comboboxname.Items.Add("9600");
                comboboxname.Items.Add("19200");
                comboboxname.Items.Add("38400");
                comboboxname.Items.Add("57600");
                comboboxname.Items.Add("115200");
                comboboxname.Items.Add("230400");
                comboboxname.Items.Add("460800");
                comboboxname.Items.Add("921600");
                comboboxname.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void GetDatabitToCombobox(ComboBox comboboxname)
        {
            try
            {
                if (!this.chk_passDll)
                    return;
                comboboxname.Items.Clear();
                comboboxname.Items.Add("5");
                comboboxname.Items.Add("6");
                comboboxname.Items.Add("7");
                comboboxname.Items.Add("8");
                comboboxname.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// These five names are exactly the ones OpenPort compares against. Any other text leaves
        /// the port at its default parity.
        /// </summary>
        public void GetParityToCombobox(ComboBox comboboxname)
        {
            try
            {
                if (!this.chk_passDll)
                    return;
                comboboxname.Items.Clear();
                comboboxname.Items.Add("Even");
                comboboxname.Items.Add("Odd");
                comboboxname.Items.Add("None");
                comboboxname.Items.Add("Mark");
                comboboxname.Items.Add("Space");
                comboboxname.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Likewise, only these three stop-bit strings are matched by OpenPort.
        /// </summary>
        public void GetStopbitToCombobox(ComboBox comboboxname)
        {
            try
            {
                if (!this.chk_passDll)
                    return;
                comboboxname.Items.Clear();
                comboboxname.Items.Add("1");
                comboboxname.Items.Add("1.5");
                comboboxname.Items.Add("2");
                comboboxname.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public bool OpenPort(string PortNo, int Baudrate, string DataBits, string Parity_Bit, string Stop_Bit)
        {
            bool opened = false;
            try
            {
                if (!this.chk_passDll)
                    return false;
                // A port opened by an earlier call is closed before its object is replaced.
                this.sp1.Close();
                this.sp1 = new SerialPort();
                this.sp1.PortName = PortNo;
                this.sp1.BaudRate = Baudrate;
                // A non-numeric DataBits throws here. The catch shows the message and OpenPort
                // returns false, with the earlier port already closed.
                this.sp1.DataBits = int.Parse(DataBits);
                if (Parity_Bit == "Even")
                    this.sp1.Parity = Parity.Even;
                else if (Parity_Bit == "None")
                    this.sp1.Parity = Parity.None;
                else if (Parity_Bit == "Odd")
                    this.sp1.Parity = Parity.Odd;
                else if (Parity_Bit == "Mark")
                    this.sp1.Parity = Parity.Mark;
                else if (Parity_Bit == "Space")
                    this.sp1.Parity = Parity.Space;
                if (Stop_Bit == "1")
                    this.sp1.StopBits = StopBits.One;
                else if (Stop_Bit == "1.5")
                    this.sp1.StopBits = StopBits.OnePointFive;
                else if (Stop_Bit == "2")
                    this.sp1.StopBits = StopBits.Two;
                // sp1 was just created, so it is not open yet.
                if (this.sp1.IsOpen)
                    this.sp1.Close();
                this.sp1.Open();
                opened = true;
            }
            catch (Exception ex)
            {
                opened = false;
                MessageBox.Show(ex.Message, "OpenPort");
            }
            return opened;
        }

        public void ClosePort()
        {
            try
            {
                if (!this.chk_passDll)
                    return;
                this.sp1.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ClosePort");
            }
        }

        public void ReadWeight(int timeSleep, string typeW, int code1, int code2, int point_tidlob, string lobning, string lobmaining)
        {
            try
            {
                string received = "";
                string slice = "";
                if (!this.chk_passDll || !this.sp1.IsOpen)
                    return;
                received = this.sp1.ReadExisting();
                // The sleep comes after the read, so it paces the next call rather than waiting
                // for data in this one.
                System.Threading.Thread.Sleep(timeSleep);
                if (received == "")
                {
                    // Five empty reads in a row mean the signal is lost; a good read starts the
                    // count again.
                    ++this.count_error;
                    if (this.count_error < 5)
                        return;
                    // The placeholder replaces the last weight only after five empty reads.
                    this.weight_ok = "-----";
                    if (this.showMessError)
                        return;
                    this.showMessError = true;
                    MessageBox.Show("กรุณาตรวจสอบสัญญาณ !!!", "แจ้งให้ทราบ");
                }
                else
                {
                    this.showMessError = false;
                    this.count_error = 0;
                    // A typeW of "13" splits on carriage return and any other value splits on line
                    // feed. Only the text before the first separator is used.
                    if (typeW == "13")
                        this.arrayna = received.Split(char.Parse("\r"));
                    else
                        this.arrayna = received.Split(char.Parse("\n"));
                    // Any fault in this block is swallowed and weight_ok keeps its previous value.
                    // Examples are a line shorter than code1 - 1 + code2, or text that is not a
                    // number.
                    try
                    {
                        // code1 is a 1-based start position and code2 is a length. Example: the
                        // first line "ST,+ 12.50kg" with code1 4 and code2 7 gives "+ 12.50".
                        slice = this.arrayna[0].Substring(code1 - 1, code2);
                        string signChar = slice.Substring(point_tidlob, 1);
                        // The sign character at point_tidlob is dropped before parsing. Example:
                        // "+ 12.50" with point_tidlob 0 gives " 12.50", then "12.50" after Trim.
                        string digits = slice.Remove(point_tidlob, 1);
                        string sign;
                        // A sign character equal to either lobning or lobmaining makes the value
                        // negative. With lobning "-", the slice "- 3.20" becomes "-3.20" before
                        // parsing.
                        if (signChar == lobning || signChar == lobmaining)
                            sign = "-";
                        else
                            sign = "";
                        string weightText = sign + digits.Trim();
                        // Parsing and ToString follow the current culture, and trailing zeros are
                        // dropped. Where the dot is the decimal mark, "12.50" is stored as "12.5".
                        this.weight_ok = double.Parse(weightText.Trim()).ToString();
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // Err_readWeight is never cleared after a later good read, so it shows the last
                // failure rather than the current state.
                this.Err_readWeight = ex.Message;
            }
        }
    }
}
