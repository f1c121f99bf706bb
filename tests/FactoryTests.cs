/*
 * Checks that the host can find the exported factory by measurement and mode name, and that each
 * CreateMeasurement call returns a new measurement with the expected names and a settings panel
 * that stays the same between reads.
 */
using Xunit;

namespace LteModAcc.Tests
{
    public class FactoryTests
    {
        [Fact]
        public void HostFindsTheExportedFactoryWithItsNameAndEnabledIdentifier()
        {
            var factory = PluginHost.FindFactory("Modulation Accuracy", "Lte");

            Assert.Equal("Modulation Accuracy", factory.MeasurementName);
            Assert.Equal(3162112, factory.MeasurementEnabledAttributeIdentifier);
        }

        [Fact]
        public void FactoryCreatesANewMeasurementOnEachCall()
        {
            var host = new PluginHost();

            var other = host.Factory.CreateMeasurement(host.ModeAttributes, null);

            // host.Measurement was created in the PluginHost constructor, so a second call must
            // return a different instance.
            Assert.NotSame(host.Measurement, other);
            Assert.Equal("Modulation Accuracy", other.Name);
            Assert.Equal("ModAcc", other.ShortName);
            Assert.True(other.SupportsCompositeMeasurement);
            Assert.NotNull(other.SettingsPanel);
            // Two reads of SettingsPanel must return the same object.
            Assert.Same(other.SettingsPanel, other.SettingsPanel);
        }
    }
}
