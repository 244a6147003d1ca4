/*
 * Fills a WinForms ListView with one row per band in the logger settings, building each row in a
 * private helper. Every row shows name, center frequency in MHz and bandwidth; developer mode adds
 * LNA state, attenuation and four antenna columns.
 */
using EvteLin;
using System;
using System.Windows.Forms;

namespace ExpoMRF4Utility
{
    public class DeviceSettingsPresenter : IDeviceSettingsPresenter
    {

        public void FillBandListView(ILoggerSettings loggerSettings, bool developerMode, ListView BandListView)
        {
            for (int bandIndex = 0; bandIndex < loggerSettings.BandSettings.Count; bandIndex++)
            {
                ListViewItem listViewItem = CreateListViewItem(loggerSettings, developerMode, bandIndex);
                BandListView.Items.Add(listViewItem);
                // Items[bandIndex] is the row just added only when the view starts empty.
                BandListView.Items[bandIndex].Selected = false;
            }
        }

        private ListViewItem CreateListViewItem(ILoggerSettings loggerSettings, bool developerMode, int bandIndex)
        {
            string bandName = loggerSettings.BandSettings[bandIndex].BandName;
            int centerFrequency_kHz = loggerSettings.BandSettings[bandIndex].CenterFrequency_kHz;
            string bandWidth_MHz = loggerSettings.BandSettings[bandIndex].BandWidth.Value_MHz.ToString();
            ListViewItem listViewItem = new ListViewItem(bandName);
            // Center frequency is stored in kHz and shown in MHz, so 868300 becomes 868.3,
            // formatted with the current culture.
            listViewItem.SubItems.Add((Convert.ToSingle(centerFrequency_kHz) / 1000f).ToString());
            listViewItem.SubItems.Add(bandWidth_MHz);
            // Without developer mode the row has only three columns, so the view's column set
            // should match this flag.
            if (developerMode)
            {
                // The LNA column reads "on" when enabled and "bypassed" otherwise.
                string lnaText = loggerSettings.BandSettings[bandIndex].LnaEnabledState.Value ? "on" : "bypassed";
                listViewItem.SubItems.Add(lnaText);
                listViewItem.SubItems.Add(loggerSettings.BandSettings[bandIndex].Attenuation.Text);
                listViewItem.SubItems.Add(loggerSettings.BandSettings[bandIndex].Antenna1.Text);
                listViewItem.SubItems.Add(loggerSettings.BandSettings[bandIndex].Antenna2.Text);
                listViewItem.SubItems.Add(loggerSettings.BandSettings[bandIndex].Antenna3.Text);
                listViewItem.SubItems.Add(loggerSettings.BandSettings[bandIndex].Antenna4.Text);
            }
            return listViewItem;
        }
    }
}
