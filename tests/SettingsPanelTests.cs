/*
 * Checks the settings panel text: hidden attributes are left out, each shown attribute has its
 * value and unit, and choices are listed where the attribute has them.
 */
using Xunit;

namespace LteModAcc.Tests
{
    public class SettingsPanelTests
    {
        [Fact]
        public void SettingsPanelShowsTheVisibleSettingsWithTheirValuesAndChoices()
        {
            var host = new PluginHost();
            host.Set("averagingCount", 4L);

            string panel = host.Measurement.SettingsPanel.Show(host.Attributes, host.Context);

            Assert.Contains("Averaging Count: 4", panel);
            Assert.Contains("Measurement Offset: 0 subframes", panel);
            Assert.Contains("Spectrum Inverted: False (False | True)", panel);
            Assert.DoesNotContain("EVM Unit", panel);
            Assert.DoesNotContain("Synchronization Mode", panel);
            // 13 is the number of attributes that are not hidden in the defaults test. The panel
            // writes one line for each of them.
            Assert.Equal(13, panel.Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Length);
        }
    }
}
