/*
 * Maps three sensitivity labels to pairs of attenuation and LNA state and applies the result to
 * every band of a logger configuration. SensitivityDecoder turns a label into a pair, and
 * SensitivityEncoder turns a pair back into a label. The two use the same three pairs, so encoding
 * a decoded pair returns the original label. Anything else throws
 * SignalSensitivitySettings_Exception.
 */
namespace EvteLin
{
    public class SignalSensitivitySettings
    {
        #region Properties

        public SignalSensitivityLabel SignalSensitivityLabel { get; }
        public Attenuation Attenuation { get; set; }
        public LnaEnabledState LnaEnabledState { get; set; }

        #endregion

        #region C'tors

        public SignalSensitivitySettings()
        {
            // Defaults are Normal with 0 dB and LNA disabled, as SensitivityDecoder maps Normal.
            // The label is get-only and never updated by the decoder.
            SignalSensitivityLabel = SignalSensitivityLabels.Normal;
            Attenuation = Attenuations.Attenuation_0dB;
            LnaEnabledState = LnaEnabledStates.Disabled;
        }
        #endregion

        /// <summary>
        /// Sensitive turns the LNA on with no attenuation, and Insensitive adds 18 dB with the LNA
        /// off. An unknown label throws and leaves the previous values in place.
        /// </summary>
        public void SensitivityDecoder(SignalSensitivityLabel signalSensitivityLabel)
        {
            if (signalSensitivityLabel == SignalSensitivityLabels.Sensitive)
            {
                Attenuation = Attenuations.Attenuation_0dB;
                LnaEnabledState = LnaEnabledStates.Enabled;
            }
            else if (signalSensitivityLabel == SignalSensitivityLabels.Normal)
            {
                Attenuation = Attenuations.Attenuation_0dB;
                LnaEnabledState = LnaEnabledStates.Disabled;
            }
            else if (signalSensitivityLabel == SignalSensitivityLabels.Insensitive)
            {
                Attenuation = Attenuations.Attenuation_18dB;
                LnaEnabledState = LnaEnabledStates.Disabled;
            }
            else
            {
                throw new SignalSensitivitySettings_Exception("SensitivityTranslator: unknown sensitivity.");
            }
        }

        /// <summary>
        /// Parsing and decoding happen before the loop, so a bad label throws before any band
        /// changes. Every band gets the same two values, and an empty band list changes only this
        /// object.
        /// </summary>
        public void UpdateBandSettingsForSensitivity(string signalSensitivitySetting, ILoggerSettings loggerSettings)
        {
            SensitivityDecoder(SignalSensitivityLabels.Parse(signalSensitivitySetting));
            foreach (var band in loggerSettings.BandSettings)
            {
                band.LnaEnabledState = LnaEnabledState;
                band.Attenuation = Attenuation;
            }
        }

        /// <summary>
        /// LNA on with 18 dB is not one of the three pairs, so it throws, as does any other
        /// attenuation.
        /// </summary>
        public static SignalSensitivityLabel
            SensitivityEncoder(LnaEnabledState lnaEnabledState, Attenuation attenuation)
        {
            if (lnaEnabledState == LnaEnabledStates.Enabled && attenuation == Attenuations.Attenuation_0dB)
            {
                return SignalSensitivityLabels.Sensitive;
            }

            if (lnaEnabledState == LnaEnabledStates.Disabled && attenuation == Attenuations.Attenuation_0dB)
            {
                return SignalSensitivityLabels.Normal;
            }

            if (lnaEnabledState == LnaEnabledStates.Disabled && attenuation == Attenuations.Attenuation_18dB)
            {
                return SignalSensitivityLabels.Insensitive;
            }

            throw new SignalSensitivitySettings_Exception($"The combination of LNA = {lnaEnabledState.Text} and attenuation = {attenuation.Text} is not supported.");
        }
    }
}
