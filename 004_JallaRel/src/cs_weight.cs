/*
 * Wraps one serial port for reading a scale's weight. Combo-box helpers fill WinForms lists with
 * port names and standard line settings, and OpenPort builds and opens the port from those text
 * choices. ReadWeight is then polled: it pulls buffered text, cuts a fixed-position field from the
 * first line and publishes the parsed number in weight_ok. Each public method returns without
 * acting when the constructor's flag is false. The helpers and port calls report errors in message
 * boxes, while ReadWeight records them in Err_readWeight; the expected order is construct,
 * OpenPort, repeated ReadWeight, then ClosePort.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace JallaRel
{
    public class cs_weight
    {
        /// <summary>
        /// Set once by the constructor; while it is false every public method returns early, and
        /// OpenPort returns false.
        /// </summary>
        private bool chk_passDll;
        public string []  arrayna ;
        /// <summary>
        /// Counts consecutive ReadWeight polls that found no buffered text; it is reset to 0
        /// whenever text arrives.
        /// </summary>
        private int count_error;
        /// <summary>
        /// Keeps the no-signal message box from repeating: it is set when the box is shown and
        /// cleared when data returns, so the box reappears only after a new run of five empty
        /// reads.
        /// </summary>
        public bool showMessError;
        private string errorDll = "PASS DLL ไม่ถูกสินะ !!!";
        /// <summary>
        /// Created unconfigured here so ClosePort and ReadWeight can run before OpenPort, which
        /// replaces it.
        /// </summary>
        private System.IO.Ports.SerialPort sp1 = new System.IO.Ports.SerialPort();
        /// <summary>
        /// Holds the message of the last exception caught by ReadWeight's outer handler; this class
        /// never clears it.
        /// </summary>
        public string Err_readWeight = "";
        /// <summary>
        /// Holds the last published weight text, either a parsed number or the "-----" placeholder;
        /// a failed parse leaves the previous value in place.
        /// </summary>
        public string weight_ok = "";

        public cs_weight(string passDll)
        {            
            // Only an exact, case-sensitive match enables the object; any other value, including
            // null, leaves it inert without throwing.
            if (passDll != "WEadmin")
            {
                chk_passDll = false;
                return;
            }
            chk_passDll = true;
            
        }
        public void GetPortnameToCombobox(ComboBox ComboboxName)
        {

            try
            {
                if (!chk_passDll)
                {
                    return;
                }
                // Clearing first makes repeated calls refresh the list instead of appending
                // duplicates.
                ComboboxName.Items.Clear();
                foreach (string s in System.IO.Ports.SerialPort.GetPortNames())
                {
                    ComboboxName.Items.Add(s);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        public void GetBaudRateToCombobox(ComboBox comboboxname)
        {
            try
            {
                if (!chk_passDll)
                {
                    return;
                }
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
                // Empty text leaves no rate selected; the caller must turn the chosen text into
                // the int that OpenPort takes.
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
                if (!chk_passDll)
                {
                    return;
                }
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
        public void GetParityToCombobox(ComboBox comboboxname)
        {
            try
            {
                if (!chk_passDll)
                {
                    return;
                }
                comboboxname.Items.Clear();
                // OpenPort matches only these exact spellings for parity; any other text keeps the
                // port's default parity.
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
        public void GetStopbitToCombobox(ComboBox comboboxname)
        {
            try
            {
                if (!chk_passDll)
                {
                    return;
                }
                comboboxname.Items.Clear();
                // OpenPort matches only "1", "1.5" and "2"; any other text keeps the port's
                // default stop bits.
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

        

         public bool OpenPort(string PortNo, int Baudrate, string DataBits,string Parity_Bit,string Stop_Bit)
         {
           bool opened = false;

           try
           {
               if (!chk_passDll)
               {
                   return false;
               }
                // Each call builds a new SerialPort with the chosen settings rather than
                // reconfiguring the existing one; a port opened by an earlier call is closed first.
                sp1.Close();
                sp1 = new System.IO.Ports.SerialPort();
                sp1.PortName = PortNo;
                sp1.BaudRate = Baudrate;
                // Non-numeric DataBits throws here; the catch shows the message and the method
                // returns false.
                sp1.DataBits = int.Parse(DataBits);
                if (Parity_Bit == "Even")
                {
                    sp1.Parity = System.IO.Ports.Parity.Even;
                }
                else if (Parity_Bit == "None")
                {
                    sp1.Parity = System.IO.Ports.Parity.None;
                }
                else if (Parity_Bit == "Odd")
                {
                    sp1.Parity = System.IO.Ports.Parity.Odd;
                }
                else if (Parity_Bit == "Mark")
                {
                    sp1.Parity = System.IO.Ports.Parity.Mark;
                }
                else if (Parity_Bit == "Space")
                {
                    sp1.Parity = System.IO.Ports.Parity.Space;
                }
                if (Stop_Bit == "1")
                {
                    sp1.StopBits = System.IO.Ports.StopBits.One;
                }
                else if (Stop_Bit == "1.5")
                {
                    sp1.StopBits = System.IO.Ports.StopBits.OnePointFive;
                }
                else if (Stop_Bit == "2")
                {
                    sp1.StopBits = System.IO.Ports.StopBits.Two;
                }
                if (sp1.IsOpen)
                {
                    sp1.Close();
                }
                // Open throws if the port is missing or already in use; the catch then reports it
                // and sp1 stays as the new, closed port.
                sp1.Open();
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
                 if (!chk_passDll)
                 {
                     return;
                 }
                // Closing a port that is not open does nothing, so calling this twice or before
                // OpenPort raises no error.
                sp1.Close();
             }
             catch (Exception ex)
             {
                 MessageBox.Show(ex.Message, "ClosePort");
             }
         }


         public void ReadWeight(int timeSleep,string typeW, int code1, int code2, int point_tidlob, string lobning,string lobmaining)
         {
             try
             {
                string received = "";
                string slice = "";
                if(!chk_passDll)
                {
                    return ;
                }
                 // While the port is closed the poll does nothing, so weight_ok and the counters
                 // keep their values.
                 if (sp1.IsOpen)
                 {
                     // ReadExisting returns whatever is buffered without waiting; the sleep
                     // afterward gives the device time to send more before the next poll.
                     received = sp1.ReadExisting();
                     System.Threading.Thread.Sleep(timeSleep);
                     if (received == "")
                     {
                         // count_error is cleared when data arrives, so five empty reads in a row
                         // set the "-----" placeholder.
                         count_error++;
                         // For example, after four empty polls count_error is 4; the fifth makes
                         // it 5 and sets weight_ok to "-----", and the box appears only if
                         // showMessError was false.
                         if(count_error >= 5)
                         {
                             weight_ok = "-----";

                             if (!showMessError)
                             {
                                 showMessError = true;
                                 MessageBox.Show("กรุณาตรวจสอบสัญญาณ !!!", "แจ้งให้ทราบ");
                             }                            
                             
                         }
                     }
                     else
                     {
                         showMessError = false;
                         count_error = 0;
                         // A typeW of "13" splits on carriage return and any other value on line
                         // feed; only the first piece is parsed, so a buffer that starts mid-frame
                         // yields a partial line.
                         if (typeW == "13")
                         {
                             arrayna = received.Split('\r');
                         }
                         else
                         {
                             arrayna = received.Split('\n');   
                         }                            
                         try
                         {
                             // code1 is a 1-based start column and code2 the field length; a line
                             // shorter than code1 - 1 + code2 throws, and the empty catch leaves
                             // weight_ok unchanged.
                             slice = arrayna[0].Substring(code1 - 1, code2);
                             string sign;
                             string digits;
                             double weight;

                             // The sign is read from position point_tidlob of the slice and digits is
                             // the slice without it. For example, with line "X-0012.50", code1=2,
                             // code2=8, point_tidlob=0 and lobning "-", slice is "-0012.50", sign
                             // becomes "-", digits is "0012.50", and the weight is -12.5.
                             sign = ((slice.Substring(point_tidlob, 1)));
                             digits = (slice.Remove(point_tidlob, 1));
                             // Either configured sign character marks a negative value; any other
                             // character at that position, such as a plus or a space, gives a
                             // positive weight.
                             if (sign == lobning || sign == lobmaining)
                             {
                                 sign = "-";
                             }
                             else
                             {
                                 sign = "";
                             }

                             // double.Parse follows the current culture, so the device's decimal
                             // separator must match it; a failure here also falls into the empty
                             // catch.
                             weight = double.Parse((sign + digits.Trim()).Trim()) ;
                             weight_ok = weight.ToString();
                         }
                         catch
                         {
                         }
                     }
                 }
             }
             catch(Exception  ex)
             {
                 // Only failures outside the inner parse block reach here, such as a port read
                 // error; the message is stored rather than shown.
                 this.Err_readWeight = ex.Message;                 
             }
 
         }

        


    }
}
