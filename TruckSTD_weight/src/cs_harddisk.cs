/*
 * Reads a disk serial number through WMI and builds unlock strings from it. GetHarddiskSN first
 * queries Win32_DiskDrive to make one HardDrive per drive, then queries Win32_PhysicalMedia and
 * copies serials onto those entries by position, returning the last serial it stored. PassUnlock
 * returns random characters drawn from a serial, while PassUnlock2 derives a repeatable string
 * from it, and isConfirmPass compares two strings exactly. In each method that catches, the error
 * goes to a message box and the method returns an empty string or whatever it held when the error
 * came.
 */
using System;
using System.Collections;
using System.Management;
using System.Text;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    public class cs_harddisk
    {
        public string GetHarddiskSN()
        {
            string detail = "";
            try
            {
                //We will be using Arraylist to store Model and Type of Hard drive,
                //so that later we can merge Hard drive's Serial No. to the same Model and Type of Hard drive.   
                ArrayList hdCollection = new ArrayList();
                // Each drive row becomes one HardDrive holding model and interface type; its
                // SerialNo is filled by the second query.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");

                //This will include Model and type of Hard drive into Arraylist
                foreach (ManagementObject wmi_HD in searcher.Get())
                {
                    HardDrive hd = new HardDrive();
                    // A null Model or InterfaceType throws on ToString, which jumps to the catch
                    // and leaves the result empty.
                    hd.Model = wmi_HD["Model"].ToString();
                    hd.Type = wmi_HD["InterfaceType"].ToString();
                    hdCollection.Add(hd);
                }

                searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");

                // Rows are paired by position: the n-th physical-media row fills the n-th
                // HardDrive, and media rows beyond the drive count are skipped.
                int i = 0;

                // Here SerialNo of Hard Drive is included
                foreach (ManagementObject wmi_HD in searcher.Get())
                {
                    // get the hardware serial no.
                    if (i < hdCollection.Count)
                    {
                        HardDrive hd = (HardDrive)hdCollection[i];
                        if (wmi_HD["SerialNumber"] == null)
                        {
                            hd.SerialNo = "None";
                        }
                        else
                        {
                            hd.SerialNo = wmi_HD["SerialNumber"].ToString();
                        }

                        // return as detail of computer hardware
                        detail = hd.SerialNo;
                    }

                    i++;
                }

            }

            catch (Exception m)
            {
                ShowError(m.Message, "GetHarddisk");
            }

            return detail;
        }

        /// <summary>
        /// Picks length characters from SN at random, with repeats, so each call can differ; length
        /// 0 or less returns an empty string, and an empty or null SN throws inside and returns ""
        /// after the error box.
        /// </summary>
        public string PassUnlock(string SN, int length)
        {
            string result = "";
            try
            {
                // Provide all possible chars in the string to be generated. like all caps, numbers etc
                string valid = SN;
                // create a string builder object
                StringBuilder res = new StringBuilder();
                // create an object of Random class
                Random rnd = new Random();
                // now loop over and generate random strings
                while (0 < length--)
                {
                    // Example: SN "AB12" with length 3 could give "2A2".
                    res.Append(valid[rnd.Next(valid.Length)]);
                }
                return res.ToString();
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "PassUnlock");
            }
            return result;
        }

        /// <summary>
        /// Appends to SN a suffix built from its characters: the last non-digit after the first,
        /// then the first non-digit, then the sum of the digits. Example: "AB12" gives non-digits A
        /// and B and digit sum 3, so the suffix is "BA3" and the result "AB12BA3"; an SN "7" with
        /// no non-digits gives "77".
        /// </summary>
        public string PassUnlock2(string SN)
        {
            string result = "";
            try
            {
                string sIntNa = "";
                string sStrNa = "";
                for (int i = 0; i < SN.Length; i++)
                {
                    string mn = SN.Substring(i, 1);
                    if (isIntNa(mn) == true)
                    {
                        sIntNa = sIntNa + mn + "|";
                    }
                    else
                    {
                        sStrNa = sStrNa + mn + "|";
                    }
                }
                string[] aStrNa = sStrNa.Split('|');
                string[] aIntNa = sIntNa.Split('|');
                int iIntNa = 0;
                // Split leaves a trailing empty entry after the last "|", which the empty check
                // skips.
                for (int i = 0; i < aIntNa.Length; i++)
                {
                    if (aIntNa[i] != "")
                    {
                        iIntNa = iIntNa + Convert.ToInt32(aIntNa[i]);
                    }
                }
                string s1 = "";
                string s2 = "";
                for (int i = 0; i < aStrNa.Length; i++)
                {
                    if (aStrNa[i] != "")
                    {
                        // Index 0 holds the first non-digit; s2 is overwritten on each later
                        // entry, so it keeps the last one.
                        if (i == 0)
                        {
                            s1 = aStrNa[i];
                        }
                        else
                        {
                            s2 = aStrNa[i];
                        }
                    }
                }
                string mnNa = s2 + s1 + iIntNa.ToString();
                result = SN + mnNa;
            }
            catch (Exception ex)
            {
                ShowError(ex.Message, "PassUnlock");
            }
            return result;
        }

        /// <summary>
        /// True when Convert.ToInt32 accepts the text; PassUnlock2 passes single characters, so a
        /// digit returns true and a letter or symbol returns false.
        /// </summary>
        private bool isIntNa(string iData)
        {
            bool result = false;
            try
            {
                Convert.ToInt32(iData);
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Exact, case-sensitive string equality; two nulls also count as a match.
        /// </summary>
        public bool isConfirmPass(string s_SN, string s_Pass)
        {
            bool result = false;
            if (s_Pass == s_SN)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }


        /* Here we make use of Hard_Drive_Class to store
             * the properties of Hard_Drive's Model, Type of Hard_Drive and Serial Number.
            */
        class HardDrive
        {
            private string model;
            private string type;
            private string serialNo;

            public string Model
            {
                get { return model; }
                set { model = value; }
            }

            public string Type
            {
                get { return type; }
                set { type = value; }
            }

            public string SerialNo
            {
                get { return serialNo; }
                set { serialNo = value; }
            }
        }

        /// <summary>
        /// If showing the error box itself throws, a second box reports that failure.
        /// </summary>
        private void ShowError(string exNa, string capNa)
        {
            try
            {
                MessageBox.Show(exNa, capNa, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ShowError");
            }
        }
    }
}
