using NorviVex.DataLinkLayer;


namespace NorviVex.DeviceLinkLayer
{
    /// <summary>
    /// The kinds of device the device link can find. Each kind has one instance, so instances compare
    /// by reference.
    /// </summary>
    public class DeviceType
    {
        public static DeviceType SyriroExpomRf4 { get; } = new DeviceType(4, "ExpoM-RF4", "ExpoM-RF4");

        /// <summary>
        /// The type code the device sends in its credentials.
        /// </summary>
        public int Code { get; }
        /// <summary>
        /// Shown before the device id in the device list, e.g. "ExpoM-RF4 1234".
        /// </summary>
        public string PresentedText { get; }
        /// <summary>
        /// The description the device's USB-serial bridge reports; the port search compares with it.
        /// </summary>
        public string FtdiDescription { get; }


        DeviceType(int code, string presentedText, string ftdiDescription)
        {
            Code = code;
            PresentedText = presentedText;
            FtdiDescription = ftdiDescription;
        }

        public static DeviceType Parse(int code)
        {
            if (code == SyriroExpomRf4.Code)
                return SyriroExpomRf4;

            throw new DataLink_Exception("Unknown device type code " + code + ".");
        }
    }
}
