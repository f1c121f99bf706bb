/*
 * Checks the measurement's settings as the host sees them. PluginHost creates the measurement and
 * its attribute list, and each test reads or writes attributes through host.Context. The tests
 * cover defaults, hidden flags and choices in list order, refused writes outside a range or choice
 * set, an accepted write at an upper bound, when the enabled attribute becomes available, and the
 * data-capture tag list. Each test builds its own host, so no written value carries over to the
 * next test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace LteModAcc.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void AttributesHaveTheirDefaultsHiddenFlagsAndChoices()
        {
            var host = new PluginHost();
            // Sequence equality checks order and count, so adding, removing or reordering an
            // attribute fails this test. Defaults are boxed and compared with Equals, so a default
            // of 1 as an int would not equal 1L, nor would 50 as an int equal 50.0.
            var expected = new (string Tag, object Default, bool Hidden)[]
            {
                ("measurementEnabled", true, false), ("multicarrierFilterEnabled", false, true),
                ("synchronizationMode", 1L, true), ("measurementOffset", 0L, false), ("measurementLength", 1L, false),
                ("invertSpectrumEnabled", false, false), ("channelEstimationType", 1L, true), ("evmUnit", 0L, true),
                ("linkDirection", 1L, true), ("configurationOffset", 50.0, true), ("configurationLength", -1.0, true),
                ("commonClockSourceEnabled", true, true), ("evmWithExclusionPeriodEnabled", false, true),
                ("spectralFlatnessCondition", 0L, true), ("inBandEmissionsReleaseBasedMaskType", 0L, true),
                ("averagingEnabled", false, false), ("averagingCount", 10L, false), ("allTracesEnabled", false, false),
                ("numInstrupAnalysisWorkers", 1L, false), ("doIqOriginOffsetEstimation", true, false),
                ("doIqMismatchEstimation", true, false), ("doIqGainImbalanceCorrection", false, false),
                ("doIqQuadratureErrorCorrection", false, false), ("doIqTimingSkewCorrection", false, false),
            };

            Assert.Equal(expected.Select(x => x.Tag), host.Attributes.Select(x => x.Tag));
            Assert.Equal(expected.Select(x => x.Default), host.Attributes.Select(x => x.GetValue(host.Context)));
            Assert.Equal(expected.Select(x => x.Hidden), host.Attributes.Select(x => x.Hidden));
            // Choices are compared in order, so the choice names must stay in the order Frame,
            // Slot, Marker.
            Assert.Equal(new[] { "Frame", "Slot", "Marker" }, host.Attributes.GetAttributeFromTag("synchronizationMode").Choices.Values);
        }

        /// <summary>
        /// Each row is a value just past one bound: 0 is below the minimum of 1, 11 is above the
        /// maximum of 10, -2.0 is below -1, and 3 lies past the last choice, which the message is
        /// expected to name as 2 (Marker).
        /// </summary>
        [Theory]
        [InlineData("averagingCount", 0L, "Averaging Count", "1 to 2147483647")]
        [InlineData("numInstrupAnalysisWorkers", 11L, "Num Analysis Threads", "1 to 10")]
        [InlineData("configurationLength", -2.0, "Length", "-1 to 100")]
        [InlineData("synchronizationMode", 3L, "Synchronization Mode", "2 (Marker)")]
        public void AWriteOutsideTheRangeOrChoicesIsRefusedAndNothingIsWritten(string tag, object value, string name, string allowed)
        {
            var host = new PluginHost();
            var attribute = host.Attributes.GetAttributeFromTag(tag);
            object before = attribute.GetValue(host.Context);

            var error = Assert.Throws<ArgumentOutOfRangeException>(() => attribute.SetValue(host.Context, value));

            Assert.Contains(name, error.Message);
            Assert.Contains(allowed, error.Message);
            // The value read back must equal the one read before the refused write, so a setter
            // that stores the value before checking it fails here.
            Assert.Equal(before, attribute.GetValue(host.Context));
        }

        [Fact]
        public void AnAcceptedWriteIsReadBackAtTheBoundary()
        {
            var host = new PluginHost();

            // 10 is the upper bound named in the refused-write row above, so this shows that the
            // bound itself is accepted.
            host.Set("numInstrupAnalysisWorkers", 10L);

            Assert.Equal(10L, host.Attributes.GetAttributeFromTag("numInstrupAnalysisWorkers").GetValue(host.Context));
        }

        [Fact]
        public void EnabledAttributeIsFoundOnlyAfterCreateAttributes()
        {
            var host = new PluginHost();
            // This is a second measurement, separate from host.Measurement, so that it has not yet
            // had CreateAttributes called on it.
            var fresh = host.Factory.CreateMeasurement(host.ModeAttributes, null);

            Assert.Null(fresh.MeasurementEnabledAttribute);
            var attributes = fresh.CreateAttributes().ToList();

            // The enabled attribute must be the same instance as the one in the returned list, not
            // a copy. Its identifier must match the one the factory declares in FactoryTests.
            Assert.Same(attributes.GetAttributeFromTag("measurementEnabled"), fresh.MeasurementEnabledAttribute);
            Assert.Equal(3162112, fresh.MeasurementEnabledAttribute.Identifier);
        }

        [Fact]
        public void EveryDataCaptureTagNamesAnAttribute()
        {
            var host = new PluginHost();

            List<string> tags = host.Measurement.GetDataCaptureConfigurationAttributesTag().ToList();

            // 24 is also the number of attributes listed in the defaults test, one data-capture
            // tag for each attribute.
            Assert.Equal(24, tags.Count);
            Assert.All(tags, tag => host.Attributes.GetAttributeFromTag(tag));
        }
    }
}
