/*
 * Builds the configurable settings of the LTE modulation accuracy measurement as 24 driver
 * attribute objects, creating a new list on each call. Every attribute uses the same access mode,
 * update behaviour, signal mapping, notification flags and folder, and gets its own state checker.
 * Each one gets its string tag from an AttributeTag member name. The Measurement class then finds
 * the enabled attribute by that tag and lists the same tags for data capture configuration.
 * Integer and double settings carry a default value, a unit checker and a range checker that bound
 * what the attribute accepts.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using AttributeAccess = NationalInstruments.InstrumentFramework.AttributeAccess;
using UpdateBehavior = NationalInstruments.InstrumentFramework.UpdateBehavior;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc.Internal
{
    /// <summary>
    /// Represents a class which creates the measurement attributes for LTE modulation accuracy.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Every attribute below receives this same folder string, while the enabled attribute
        /// takes its display name from Measurement.MeasurementName.
        /// </summary>
        private const string MeasurementFolder = "Modulation Accuracy"; //Modulation Accuracy
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // Each entry passes a numeric identifier, a one-entry map from "LTESignal" to 0,
            // change notification on and value configuration off. Eleven entries pass hidden:
            // true: multicarrier filter, synchronization mode, channel estimation, EVM unit, link
            // direction, configuration offset and length, common clock, exclusion period EVM,
            // spectral flatness and the in-band emission mask type. The enum settings name their
            // value maps and defaults explicitly; for example, synchronization mode defaults to 1
            // ("Slot"), and the EVM unit defaults to 0 ("Percentage"). The numeric ranges include
            // measurement offset from 0 and length from 1, both up to int.MaxValue in subframes.
            // Configuration length defaults to -1, the lowest value its range allows. Analysis
            // threads are limited to 1 through 10.
            IEnumerable<IDriverAttribute> attributes = new List<IDriverAttribute>
            {
                // Measurement enabled. Its own identifier comes first; 3162125 after it is the
                // identifier of All Traces Enabled below, the traces switch paired with it.
                 AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.Both, UpdateBehavior.ParentMeasurement,
                    Measurement.MeasurementEnabledAttributeIdentifier, 3162125, 
                    new Dictionary<string, int>{{ "LTESignal", 0 }},
                    currentValueChangeNotificationRequired: true,
                    valueConfigurationRequired: false,
                    Measurement.MeasurementName,
                    AttributeTag.measurementEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(), true),

                // Multicarrier filter enabled
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162114,
                    new Dictionary<string, int>{{ "LTESignal", 0 }}, currentValueChangeNotificationRequired: true,
                    valueConfigurationRequired: false,
                    "Multicarrier Filter Enabled",
                    AttributeTag.multicarrierFilterEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(), falseValue: false, hidden: true),

                // Synchronization Mode
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162115,
                    new Dictionary<string, int>{{ "LTESignal", 0 }}, currentValueChangeNotificationRequired: true,
                    valueConfigurationRequired: false,
                    "Synchronization Mode",
                    AttributeTag.synchronizationMode.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(), new Dictionary<long, string> { { 0L, "Frame" }, { 1L, "Slot" }, { 2L, "Marker" } }, defaultValue: 1, hidden: true),

                // Measurement Offset
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162116,
                    new Dictionary<string, int>{{ "LTESignal", 0 }}, currentValueChangeNotificationRequired: true,
                    valueConfigurationRequired: false,
                    "Measurement Offset",
                    AttributeTag.measurementOffset.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(), 0L, new DefaultMetricUnitsChecker(Units.Subframes), new DefaultIntegerRangeChecker(0L, int.MaxValue),
                    isDefaultValueMutable: true),

                // Measurement Length
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162117,
                    new Dictionary<string, int>{{ "LTESignal", 0 }}, currentValueChangeNotificationRequired: true,
                    valueConfigurationRequired: false,
                    "Measurement Length",
                    AttributeTag.measurementLength.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(), 1L, new DefaultMetricUnitsChecker(Units.Subframes), new DefaultIntegerRangeChecker(1L, int.MaxValue),
                    isDefaultValueMutable: true),

                // Spectrum Inverted
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162166,
                    new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false, "Spectrum Inverted",
                    AttributeTag.invertSpectrumEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(),
                    falseValue: false),

                // Channel Estimation Type
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162167,
                    new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false,
                    "Channel Estimation Type",
                    AttributeTag.channelEstimationType.ToString(), MeasurementFolder, new DefaultStateChecker(),
                    new Dictionary<long, string> { { 0L, "Reference" }, { 1L, "Reference+Data" } },
                    defaultValue: 1, hidden: true),

                // EVM Unit
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162118,
                    new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false, "EVM Unit",
                    AttributeTag.evmUnit.ToString(), MeasurementFolder, new DefaultStateChecker(),
                    new Dictionary<long, string> { { 0L, "Percentage" }, { 1L, "dB" } },
                    defaultValue: 0, hidden: true),
                
                // Link Direction
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162168,
                    new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false, "Type",
                    AttributeTag.linkDirection.ToString(), MeasurementFolder, new DefaultStateChecker(),
                    new Dictionary<long, string> { { 0L, "3GPP" }, { 1L, "Custom" } },
                    defaultValue: 1, hidden: true),

                // Configuration Offset
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162119,
                    new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false, "Offset",
                    AttributeTag.configurationOffset.ToString(), MeasurementFolder, new DefaultStateChecker(),
                    50.0, new DefaultMetricUnitsChecker(Units.Slots), new DefaultDoubleRangeChecker(0.0, 100.0),
                    hidden: true),

                // Configuration Length
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162169,
                    new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false, "Length",
                    AttributeTag.configurationLength.ToString(), MeasurementFolder, new DefaultStateChecker(),
                    -1, new DefaultMetricUnitsChecker(Units.Slots), new DefaultDoubleRangeChecker(-1.0, 100.0),
                    hidden: true),

                // Common Clock Source Enabled
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162121,
                    new Dictionary<string, int> { { "LTESignal", 0 } },
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false,
                    "Common Clock Source Enabled", AttributeTag.commonClockSourceEnabled.ToString(),
                    MeasurementFolder, new DefaultStateChecker(), hidden: true),

                // EVM with Exclusion Period Enabled
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162162,
                    new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false,
                    "EVM with Exclusion Period Enabled",
                    AttributeTag.evmWithExclusionPeriodEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(),
                    hidden: true, falseValue: false),

                // Spectral Flatness Condition
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162120,
                    new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false,
                    "Spectral Flatness Condition",
                    AttributeTag.spectralFlatnessCondition.ToString(), MeasurementFolder, new DefaultStateChecker(),
                    new Dictionary<long, string> {{0L, "Normal"}, {1L, "Extreme"}}, defaultValue: 0, hidden: true),

                // In-Band Emission Mask Type
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162225,
                    new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false,
                    "In-Band Emission Mask Type",
                    AttributeTag.inBandEmissionsReleaseBasedMaskType.ToString(), MeasurementFolder, new DefaultStateChecker(),
                    new Dictionary<long, string> {{0L, "Release 8-10"}, {1L, "Release 11 Onwards"}}, defaultValue: 0, hidden: true),

                // Averaging Enabled
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162122,
                    new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false,
                    "Averaging Enabled",
                    AttributeTag.averagingEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(),
                    falseValue: false),

                // Averaging Count
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162123,
                    new Dictionary<string, int> { { "LTESignal", 0 } },
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false, "Averaging Count",
                    AttributeTag.averagingCount.ToString(), MeasurementFolder, new DefaultStateChecker(), 10L,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(1L, int.MaxValue), isDefaultValueMutable: true),

                // All Traces Enabled
                AttributeFactory.CreateBooleanAttribute(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162125,
                    new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false,
                    "All Traces Enabled",
                    AttributeTag.allTracesEnabled.ToString(), MeasurementFolder, new DefaultStateChecker()),

                // Num Analysis Threads
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162126,
                    new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false,
                    "Num Analysis Threads", AttributeTag.numInstrupAnalysisWorkers.ToString(),
                    MeasurementFolder, new DefaultStateChecker(), 1L, new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(1L, 10L), isDefaultValueMutable: true),

                // I/Q Origin Offset Estimation Enabled
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162233,
                    new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false,
                    "I/Q Origin Offset Estimation Enabled", AttributeTag.doIqOriginOffsetEstimation.ToString(),
                    MeasurementFolder, new DefaultStateChecker()),

                // I/Q Mismatch Estimation Enabled
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement, 3162234,
                    new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false,
                    "I/Q Mismatch Estimation Enabled", AttributeTag.doIqMismatchEstimation.ToString(),
                    MeasurementFolder, new DefaultStateChecker()),

                // I/Q Gain Imbalance Correction Enabled
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement,
                    3162235, new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false,
                    "I/Q Gain Imbalance Correction Enabled",
                    AttributeTag.doIqGainImbalanceCorrection.ToString(), MeasurementFolder, new DefaultStateChecker(),
                    falseValue: false),

                // I/Q Quadrature Error Correction Enabled
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement,
                    3162236, new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false,
                    "I/Q Quadrature Error Correction Enabled",
                    AttributeTag.doIqQuadratureErrorCorrection.ToString(), MeasurementFolder, new DefaultStateChecker(),
                    falseValue: false),

                // I/Q Timing Skew Correction Enabled
                AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.Both, UpdateBehavior.ParentMeasurement,
                    3162237, new Dictionary<string, int> {{"LTESignal", 0}},
                    currentValueChangeNotificationRequired: true, valueConfigurationRequired: false,
                    "I/Q Timing Skew Correction Enabled", AttributeTag.doIqTimingSkewCorrection.ToString(),
                    MeasurementFolder, new DefaultStateChecker(), falseValue: false)
            };

            // Returns the freshly built list, so two calls never share attribute instances; the
            // caller must keep the set it configures.
            return attributes;
        }
    }
}
