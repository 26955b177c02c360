using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Text;

namespace K_APIs
{
    /// <summary>
    /// Sends a text message through the Telegram Bot API (sendMessage). The API's base address is
    /// the TelegramApiBase setting of the calling program, else the public Bot API.
    /// </summary>
    public class cs_Telegram
    {
        public static string TOKEN_ID = "";
        public static string CHAT_ID = "";
        private readonly string apiPassword;

        public cs_Telegram(string apiPassword)
        {
            this.apiPassword = apiPassword;
        }

        public static string ApiBase
        {
            get
            {
                string url = ConfigurationManager.AppSettings["TelegramApiBase"];
                return string.IsNullOrEmpty(url) ? "https://api.telegram.org" : url.TrimEnd('/');
            }
        }

        /// <summary>
        /// Posts the message to CHAT_ID with the bot TOKEN_ID; isTest only marks the test message the
        /// caller sends. Throws when the API refuses it.
        /// </summary>
        public string SendMessageTelegram(bool isTest, string message)
        {
            using (WebClient client = new WebClient())
            {
                NameValueCollection form = new NameValueCollection();
                form["chat_id"] = CHAT_ID;
                form["text"] = message ?? "";
                byte[] reply = client.UploadValues(ApiBase + "/bot" + TOKEN_ID + "/sendMessage", "POST", form);
                return Encoding.UTF8.GetString(reply);
            }
        }
    }
}
