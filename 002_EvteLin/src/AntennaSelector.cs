/*
 * Holds the enabled state of four antennas; a new selector starts with antenna 1 disabled and
 * antennas 2 to 4 enabled.
 */
namespace EvteLin
{
    public class AntennaSelector : IAntennaSelector
    {
        public Antenna Antenna1 { get; set; }
        public Antenna Antenna2 { get; set; }
        public Antenna Antenna3 { get; set; }
        public Antenna Antenna4 { get; set; }


        public AntennaSelector()
        {
            Antenna1 = AntennaStates.Disabled;
            Antenna2 = AntennaStates.Enabled;
            Antenna3 = AntennaStates.Enabled;
            Antenna4 = AntennaStates.Enabled;
        }
    }
}
