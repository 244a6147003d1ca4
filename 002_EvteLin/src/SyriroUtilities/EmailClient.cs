using System;
using System.Configuration;
using System.Globalization;
using System.Net.Mail;

namespace SyriroUtilities
{
    /// <summary>
    /// Sends plain-text mail over SMTP. Server, port and sender come from the program's
    /// App.config (appSettings "SmtpHost", "SmtpPort", "SmtpSender") and are read on each send;
    /// a missing or wrong setting throws to the caller like a failed send.
    /// </summary>
    public class EmailClient : IEmailClient
    {
        private const string _cHostKey = "SmtpHost";
        private const string _cPortKey = "SmtpPort";
        private const string _cSenderKey = "SmtpSender";

        /// <summary>
        /// With requestDeliveryNotification the server is asked to report back to the sender if
        /// the mail cannot be delivered.
        /// </summary>
        public void SendEmail(string recipient, string subject, string body, bool requestDeliveryNotification)
        {
            var settings = ConfigurationManager.AppSettings;
            int port = int.Parse(settings[_cPortKey], CultureInfo.InvariantCulture);

            using (var message = new MailMessage(settings[_cSenderKey], recipient, subject, body))
            using (var smtpClient = new SmtpClient(settings[_cHostKey], port))
            {
                if (requestDeliveryNotification)
                {
                    message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                }
                smtpClient.Send(message);
            }
        }

        /// <summary>
        /// True only for a plain address such as "name@host.example"; a display name or any other
        /// text around the address makes it invalid.
        /// </summary>
        public static bool IsValidEmail(string emailAddress)
        {
            try
            {
                return new MailAddress(emailAddress).Address == emailAddress;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
