/*
 * Sending of one mail; EmailClient implements it over SMTP.
 */
namespace SyriroUtilities
{
    public interface IEmailClient
    {
        void SendEmail(string recipient, string subject, string body, bool requestDeliveryNotification);
    }
}
