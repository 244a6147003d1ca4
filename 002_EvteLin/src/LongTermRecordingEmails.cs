/*
 * Builds the plain-text bodies of the start confirmation and error emails from the device name,
 * start time, and either the interval or the error text.
 */
using System;

namespace EvteLin
{
    public static class LongTermRecordingEmails
    {
        public static string InitialConfirmation(string deviceName, DateTime startTime, TimeSpan timeSpan)
        {
            return "Dear Customer\n\n" +
                "This is a message that confirms your email address and that you initiated a long-term exposure measurement:\n\n" +
                "\t Device: " + deviceName + "\n" +
                "\t Start Time: " + StartTimeString(startTime) + "\n" +
                $"\t Interval: {timeSpan.Days}d {timeSpan.Hours}h\n\n" +
                "For any questions write to info@vendor.example. With warm regards,\n" +
                "Measurement Support Team";
        }

        public static string ErrorMessage(string deviceName, DateTime startTime, string errorMessage)
        {
            return  "Dear Customer\n\n" +
                    "We are sad to inform you that an error occured during the long-term recording on one of our devices. The following message could be extracted:\n\n" +
                    "\t Device Name: " + deviceName + "\n" +
                    "\t Start Time: " + StartTimeString(startTime) + "\n" +
                    "\t Error: " + errorMessage + "\n\n" +
                    "The recording has been halted but any data should still be stored on your device. It is worth trying again but if the issue persist please don't hesitate " +
                    "to contact us at info@vendor.example\n\n" +
                    "We wish you the best and with warm regards,\n" +
                    "Measurement Support Team";
        }

        private static string StartTimeString(DateTime startTime)
        {
            // ToLongTimeString and ToLongDateString follow the current culture, so the text
            // depends on the machine's regional settings.
            return startTime.ToLongTimeString() + " on " + startTime.ToLongDateString();
        }
    }
}
