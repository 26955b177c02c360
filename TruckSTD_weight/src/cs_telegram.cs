/*
 * Sends a weighing notice or a test message through K_APIs.cs_Telegram. Callers fill the static
 * ticket properties before calling SendTelegramNa, which returns quietly unless Line_OPEN is set
 * and Line_TOKEN holds at least two "|"-separated parts. Errors during sending are shown in a
 * message box.
 */
using System;
using System.Windows.Forms;

namespace TruckSTD_weight
{
    public class cs_telegram
    {
        /// <summary>
        /// Each cs_telegram instance creates its own K_APIs.cs_Telegram client.
        /// </summary>
        private readonly K_APIs.cs_Telegram _telegram = new K_APIs.cs_Telegram("YOUR_API_PASSWORD");

        /// <summary>
        /// These static values are shared by every instance and persist between sends; the non-test
        /// message calls Trim on most of them, so a null one throws and ends in the error box.
        /// </summary>
        public static string _weightType { get; set; }
        public static string _CarID { get; set; }
        public static string _weightNo { get; set; }
        public static string _sequence { get; set; }
        public static string _customer_name { get; set; }
        public static string _product_name { get; set; }
        public static string _date_in { get; set; }
        public static string _time_in { get; set; }
        public static string _date_out { get; set; }
        public static string _time_out { get; set; }
        public static string _sW_in { get; set; }
        public static string _sW_out { get; set; }
        public static string _sW_net { get; set; }

        public void SendTelegramNa(bool isTest)
        {
            try{
                if(!cs_projct.Line_OPEN){
                    return;
                }
                if(String.IsNullOrEmpty(cs_projct.Line_TOKEN)){
                    return;
                }
                // Line_TOKEN holds the token, a "|", then the chat id; parts after the second are
                // ignored.
                string[] aLine_TOKEN = cs_projct.Line_TOKEN.Split('|');
                if(aLine_TOKEN.Length<2){
                    return;
                }
                // Both ids are static on K_APIs.cs_Telegram, so they apply to every client of that
                // class.
                K_APIs.cs_Telegram.TOKEN_ID = aLine_TOKEN[0];
                K_APIs.cs_Telegram.CHAT_ID = aLine_TOKEN[1];
                string message;
                // The real message lists type, plate, ticket and sequence numbers, customer,
                // product, in and out times, and the three weights in kilograms.
                if (!isTest)
                {
                    message = "แจ้งรายการชั่ง : ประเภท" + _weightType + "\r\n";
                    message = message + "ทะเบียนรถ : " + _CarID.Trim() + "\r\n";
                    message = message + "เลขที่ใบชั่ง : " + _weightNo.Trim() + " ลำดับที่ : " + _sequence.Trim() + "\r\n";
                    message = message + "ลูกค้า : " + _customer_name.Trim() + "\r\n";
                    message = message + "สินค้า : " + _product_name.Trim() + "\r\n";
                    message = message + "ชั่งเข้า : " + _date_in.Trim() + " " + _time_in.Trim() + "\r\n";
                    message = message + "ชั่งออก : " + _date_out.Trim() + " " + _time_out.Trim() + "\r\n";
                    message = message + "น้ำหนักเข้า : " + _sW_in.Trim() + "กก.\r\n";
                    message = message + "น้ำหนักออก : " + _sW_out.Trim() + "กก.\r\n";
                    message = message + "น้ำหนักสุทธิ : " + _sW_net.Trim() + "กก.";
                    // The first argument is false for a weighing notice and true for the test
                    // message.
                    _telegram.SendMessageTelegram(false, message.Trim());
                }
                else
                {
                    message = "ทดสอบการส่ง Telegram";
                    _telegram.SendMessageTelegram(true, message);
                }
            }catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "SendTelegramNa", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
