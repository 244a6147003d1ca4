/*
 * Holds the radio settings of one frequency band: its name, center frequency in kHz, bandwidth,
 * LNA state, attenuation, four antenna states and an over-range flag. A new instance starts with
 * the name "-", 35 MHz bandwidth, LNA enabled, 0 dB attenuation and only antenna 1 disabled. The
 * shift and mask constants give the bit positions used when these settings are packed into bytes.
 * Clone, Equals and GetHashCode all cover the same set of fields.
 */
using System.Collections.Generic;


namespace EvteLin
{
    public class BandSettings : IBandSettings
    {
        /// <summary>
        /// LNA enable sits in bit 0 and attenuation in bits 1 to 2 of one value, so (value &gt;&gt;
        /// 1) &amp; 0x03 yields an attenuation code from 0 to 3.
        /// </summary>
        public const byte CLnaBitShift = 0;
        public const byte CLnaBitMask = 0x01;

        public const byte CAttenuationBitShift = 1;
        public const byte CAttenuationBitMask = 0x03;

        /// <summary>
        /// Over-range uses bit 0 of a separate value, because it shares shift 0 with the LNA bit.
        /// </summary>
        public const byte COverRangeBitShift = 0;
        public const byte COverRangeBitMask = 0x01;

        /// <summary>
        /// A set bit marks an antenna as disabled, with bits 0 to 3 for antennas 1 to 4; for
        /// example, 0x01 means only antenna 1 is off, which matches the constructor default.
        /// </summary>
        public const byte CAntenna1IsDisabledBitShift = 0;
        public const byte CAntenna1IsDisabledBitMask = 0x01;

        public const byte CAntenna2IsDisabledBitShift = 1;
        public const byte CAntenna2IsDisabledBitMask = 0x01;

        public const byte CAntenna3IsDisabledBitShift = 2;
        public const byte CAntenna3IsDisabledBitMask = 0x01;

        public const byte CAntenna4IsDisabledBitShift = 3;
        public const byte CAntenna4IsDisabledBitMask = 0x01;


        public const string CDefaultBandName = "-";


        public string BandName 
        {
            get
            {
                return _bandName;
            }
            set
            {
                // Names of up to 32 characters pass; a 33-character name throws
                // BandSettings_Exceptions and leaves the previous name in place.
                if (value.Length > 32)
                    throw new BandSettings_Exceptions("Band name must not be longer then 32 characters!");

                _bandName = value;
            }
        }

        public int CenterFrequency_kHz { get; set; }
        public Bandwidth BandWidth { get; set; }
        public Attenuation Attenuation { get; set; }
        public Antenna Antenna1 { get; set; }
        public Antenna Antenna2 { get; set; }
        public Antenna Antenna3 { get; set; }
        public Antenna Antenna4 { get; set; }
        public LnaEnabledState LnaEnabledState { get; set; }
        public bool OverRangeIsTriggered { get; set; }


        private string _bandName;

        public BandSettings()
        {
            // The default name is written to the field directly, so it skips the length check.
            _bandName = CDefaultBandName;
            CenterFrequency_kHz = 0;
            BandWidth = Bandwidths.Bandwidth_35MHz;
            LnaEnabledState = LnaEnabledStates.Enabled;
            Attenuation = Attenuations.Attenuation_0dB;
            Antenna1 = AntennaStates.Disabled;
            Antenna2 = AntennaStates.Enabled;
            Antenna3 = AntennaStates.Enabled;
            Antenna4 = AntennaStates.Enabled;
            OverRangeIsTriggered = false;
        }

        public BandSettings
        (
            string bandName,
            int centerFrequency_kHz,
            Bandwidth bandWidth,
            LnaEnabledState lnaEnabledState,
            Attenuation attenuation,
            Antenna antenna1,
            Antenna antenna2,
            Antenna antenna3,
            Antenna antenna4,
            bool overRangeIsTriggered
        )
        {
            // Assigning through the property runs the 32-character check, so this constructor, and
            // Clone which calls it, throws on an over-long name.
            BandName = bandName;
            CenterFrequency_kHz = centerFrequency_kHz;
            BandWidth = bandWidth;
            LnaEnabledState = lnaEnabledState;
            Attenuation = attenuation;
            Antenna1 = antenna1;
            Antenna2 = antenna2;
            Antenna3 = antenna3;
            Antenna4 = antenna4;
            OverRangeIsTriggered = overRangeIsTriggered;
        }

        /// <summary>
        /// Builds the copy through the full constructor, passing every current property value in
        /// constructor order.
        /// </summary>
        public IBandSettings Clone()
        {
            return new BandSettings(
                BandName, 
                CenterFrequency_kHz, 
                BandWidth, 
                LnaEnabledState, 
                Attenuation, 
                Antenna1, 
                Antenna2, 
                Antenna3, 
                Antenna4, 
                OverRangeIsTriggered);
        }

        public override bool Equals(object obj)
        {
            // The as cast makes null and objects of unrelated types return false, while instances
            // of derived types can still compare equal.
            var settings = obj as BandSettings;

            return settings != null &&
                   BandName == settings.BandName &&
                   CenterFrequency_kHz == settings.CenterFrequency_kHz &&
                   EqualityComparer<Bandwidth>.Default.Equals(BandWidth, settings.BandWidth) &&
                   EqualityComparer<Attenuation>.Default.Equals(Attenuation, settings.Attenuation) &&
                   Antenna1 == settings.Antenna1 &&
                   Antenna2 == settings.Antenna2 &&
                   Antenna3 == settings.Antenna3 &&
                   Antenna4 == settings.Antenna4 &&
                   EqualityComparer<LnaEnabledState>.Default.Equals(LnaEnabledState, settings.LnaEnabledState) &&
                   OverRangeIsTriggered == settings.OverRangeIsTriggered &&
                   _bandName == settings._bandName;
        }

        public override int GetHashCode()
        {
            // Combines the same fields as Equals, in the same order, so equal objects hash alike;
            // the products wrap on overflow in C#'s default unchecked context.
            var hashCode = -1204856219;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(BandName);
            hashCode = hashCode * -1521134295 + CenterFrequency_kHz.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<Bandwidth>.Default.GetHashCode(BandWidth);
            hashCode = hashCode * -1521134295 + EqualityComparer<Attenuation>.Default.GetHashCode(Attenuation);
            hashCode = hashCode * -1521134295 + Antenna1.GetHashCode();
            hashCode = hashCode * -1521134295 + Antenna2.GetHashCode();
            hashCode = hashCode * -1521134295 + Antenna3.GetHashCode();
            hashCode = hashCode * -1521134295 + Antenna4.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<LnaEnabledState>.Default.GetHashCode(LnaEnabledState);
            hashCode = hashCode * -1521134295 + OverRangeIsTriggered.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_bandName);
            return hashCode;
        }
    }
}
