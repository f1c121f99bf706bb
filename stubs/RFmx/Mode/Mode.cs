// Stand-in for the host's RFmx mode contract and for the LTE mode: how the host finds a
// measurement factory, and the mode attributes that the LTE mode hands a measurement.
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
    /// <summary>
    /// Marks a measurement factory for the host, which finds it by reflection.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportMeasurementFactoryAttribute : Attribute
    {
        public ExportMeasurementFactoryAttribute(string measurementName, string modeName)
        {
            this.MeasurementName = measurementName;
            this.ModeName = modeName;
        }

        public string MeasurementName { get; }

        public string ModeName { get; }
    }

    /// <summary>
    /// Creates a mode's measurement.
    /// </summary>
    public interface IMeasurementFactory
    {
        string MeasurementName { get; }

        int MeasurementEnabledAttributeIdentifier { get; }

        IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection);
    }

    /// <summary>
    /// The LTE mode: makes the mode attributes the modulation-accuracy measurement reads by tag.
    /// Those that mirror a setting of the measurement use its identifier and selector, so a
    /// setting made through either attribute is read by both.
    /// </summary>
    public static class LteMode
    {
        public const string ModeName = "Lte";

        /// <summary>
        /// Identifiers of the measurement's settings that the mode mirrors.
        /// </summary>
        public const int MeasurementEnabledIdentifier = 3162112;
        public const int AllTracesEnabledIdentifier = 3162125;
        public const int EVMUnitIdentifier = 3162118;

        /// <summary>
        /// Identifiers the stand-in gives the mode's own settings.
        /// </summary>
        public const int LinkDirectionIdentifier = 0x00300100;
        public const int ComponentCarrierBandwidthIdentifier = 0x00300101;
        public const int NumberOfResourceBlocksIdentifier = 0x00300102;
        public const int InBandEmissionResourceBlocksIdentifier = 0x00300103;

        private const string Folder = "LTE";

        /// <summary>
        /// Makes the mode attributes. The link direction starts as uplink and the first carrier's
        /// bandwidth as 10 MHz.
        /// </summary>
        public static IList<IDriverAttribute> CreateModeAttributes()
        {
            var attributes = new List<IDriverAttribute>();
            foreach (string tag in new[] { "ModAccEnabled", "LTEModAccMeasurementEnabled" })
            {
                attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.Both, UpdateBehavior.ParentMeasurement, MeasurementEnabledIdentifier, AllTracesEnabledIdentifier, Signal(), false, false, "Modulation Accuracy Enabled", tag, Folder, new DefaultStateChecker(), true));
            }

            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.Both, UpdateBehavior.ParentMeasurement, AllTracesEnabledIdentifier, Signal(), false, false, "All Traces Enabled", "ModAccMeasurementTraceEnabled", Folder, new DefaultStateChecker()));
            foreach (string tag in new[] { "ModAccEVMUnit", "LTEModAccEVMUnit" })
            {
                attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.Both, UpdateBehavior.ParentMeasurement, EVMUnitIdentifier, Signal(), false, false, "EVM Unit", tag, Folder, new DefaultStateChecker(), new Dictionary<long, string> { { 0L, "Percentage" }, { 1L, "dB" } }, 0L));
            }

            foreach (string tag in new[] { "LinkDirection", "LTEModAccResultLinkDirection" })
            {
                attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.Both, UpdateBehavior.ParentMeasurement, LinkDirectionIdentifier, Signal(), false, false, "Link Direction", tag, Folder, new DefaultStateChecker(), new Dictionary<long, string> { { (long)RFmxLinkDirection.Downlink, "Downlink" }, { (long)RFmxLinkDirection.Uplink, "Uplink" }, { (long)RFmxLinkDirection.Sidelink, "Sidelink" } }, (long)RFmxLinkDirection.Uplink));
            }

            foreach (string tag in new[] { "BandwidthOfComponentCarrierAtFirstSubblockFirstCarrier", "LTEModAccResultCCBandwidthBasedVisibilityStateChecker" })
            {
                var firstCarrier = new Dictionary<string, int> { { "LTESignal", 0 }, { "LTEsubblock", 0 }, { "LTEcarrier", 0 } };
                attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Both, UpdateBehavior.ParentMeasurement, ComponentCarrierBandwidthIdentifier, firstCarrier, currentValueChangeNotificationRequired: false, valueConfigurationRequired: false, displayName: "Component Carrier Bandwidth", tag: tag, folder: Folder, stateChecker: new DefaultStateChecker(), defaultValue: 10e6, unitsChecker: new DefaultMetricUnitsChecker(Units.Hz), rangeChecker: new DefaultDoubleRangeChecker(200e3, 20e6)));
            }

            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.Both, UpdateBehavior.ParentMeasurement, NumberOfResourceBlocksIdentifier, Signal(), false, false, "Number of Resource Blocks", "ModAccNumberOfResourceBlocks", Folder, new DefaultStateChecker(), 50L, new DefaultMetricUnitsChecker(Units.ResourceBlock), new DefaultIntegerRangeChecker(1L, 100L)));
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.Both, UpdateBehavior.ParentMeasurement, InBandEmissionResourceBlocksIdentifier, Signal(), false, false, "In-Band Emission Resource Blocks", "ModAccInBandEmissionResourceBlocks", Folder, new DefaultStateChecker(), 50L, new DefaultMetricUnitsChecker(Units.ResourceBlock), new DefaultIntegerRangeChecker(1L, 100L)));
            return attributes;
        }

        private static Dictionary<string, int> Signal()
        {
            return new Dictionary<string, int> { { "LTESignal", 0 } };
        }
    }
}
