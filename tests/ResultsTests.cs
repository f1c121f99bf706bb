/*
 * Checks the result tree and the results formatter against sessions given as text. The result
 * collections split into subblock groups, each with a child collection of carrier groups. Every
 * result reads its value at its own place, and visibility follows the enabled flag, the link
 * direction and the carrier bandwidth. The formatter tests trace how values are scaled, rounded
 * and given units as EVM unit and other settings change.
 */
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace LteModAcc.Tests
{
    public class ResultsTests
    {
        /// <summary>
        /// Sets up two subblocks, where the second holds two carriers. A composite EVM value is
        /// given for each of the three carrier places, and a subblock margin is given only for
        /// subblock 1.
        /// </summary>
        private const string TwoSubblocks =
            "LTESignal0 3145763 2\n" +
            "LTESignal0/LTEsubblock1 3145743 2\n" +
            "LTESignal0/LTEResult0/LTEsubblock0/LTEcarrierResult0 3162127 1.25\n" +
            "LTESignal0/LTEResult0/LTEsubblock1/LTEcarrierResult0 3162127 2.5\n" +
            "LTESignal0/LTEResult0/LTEsubblock1/LTEcarrierResult1 3162127 4.75\n" +
            "LTESignal0/LTEResult0/LTEsubblockResult1 3162174 -31.5\n";

        [Fact]
        public void ResultTreeFollowsTheSessionCountsAndEachResultReadsItsOwnPlace()
        {
            var host = new PluginHost(TwoSubblocks);

            // Single requires exactly one top-level result collection. Its groups are the
            // subblocks, and each subblock has exactly one child collection of carriers.
            var subblocks = host.Measurement.CreateResultCollections().Single().CreateGroups(host.Context).ToList();
            var carriers = subblocks.Select(s => s.ChildAttributesCollections.Single().CreateGroups(host.Context).ToList()).ToList();

            Assert.Equal(new[] { 1, 2 }, carriers.Select(c => c.Count));
            // The values come out in subblock-then-carrier order, so each result must read from
            // its own selector and not from a shared one.
            Assert.Equal(
                new object[] { 1.25, 2.5, 4.75 },
                carriers.SelectMany(c => c).Select(g => g.Attributes.GetAttributeFromTag("RMSCompositeEVMTag").GetValue(host.Context)));
            Assert.Equal(-31.5, subblocks[1].Attributes.GetAttributeFromTag("InbandEmissionMarginListSubblockTag").GetValue(host.Context));
            // Subblock 0 has no margin line, so it is expected to read NaN. Assert.Equal compares
            // boxed doubles with Equals, which treats NaN as equal to NaN.
            Assert.Equal(double.NaN, subblocks[0].Attributes.GetAttributeFromTag("InbandEmissionMarginListSubblockTag").GetValue(host.Context));
        }

        [Fact]
        public void ResultsAndTracesAreHiddenWhenTheMeasurementIsDisabled()
        {
            var host = new PluginHost("LTESignal0 3162125 true\n");
            // Both lists must be non-empty before the write, so the empty checks that follow
            // really show the effect of disabling the measurement.
            Assert.NotEmpty(host.VisibleResults());
            Assert.NotEmpty(host.VisibleTraces());

            host.Set("measurementEnabled", false);

            Assert.Empty(host.VisibleResults());
            Assert.Empty(host.VisibleTraces());
        }

        [Theory]
        [InlineData("Uplink", "PUSCH Mean RMS Data EVM", "PUSCH Constellation")]
        [InlineData("Downlink", "PDSCH Mean RMS QPSK EVM", "PDSCH QPSK Constellation")]
        [InlineData("Sidelink", "PSSCH Mean RMS Data EVM", "PSSCH Constellation")]
        public void EachLinkDirectionShowsItsOwnResultsAndTraces(string direction, string result, string trace)
        {
            var host = new PluginHost("LTESignal0 3162125 true\n");
            string[] results = { "PUSCH Mean RMS Data EVM", "PDSCH Mean RMS QPSK EVM", "PSSCH Mean RMS Data EVM" };
            string[] traces = { "PUSCH Constellation", "PDSCH QPSK Constellation", "PSSCH Constellation" };

            // The link direction is a mode attribute, written here by its choice name, and Set
            // finds it through the context's list.
            host.Set("LinkDirection", direction);

            // Intersect keeps exactly one of the three direction-specific names, while the
            // composite EVM result stays visible for every direction.
            Assert.Equal(new[] { result }, host.VisibleResults().Intersect(results));
            Assert.Equal(new[] { trace }, host.VisibleTraces().Intersect(traces));
            Assert.Contains("Mean RMS Composite EVM", host.VisibleResults());
        }

        [Fact]
        public void AllFourSpectralFlatnessResultsShowForSidelink()
        {
            var host = new PluginHost();

            host.Set("LinkDirection", "Sidelink");

            Assert.Equal(4, host.VisibleResults().Count(x => x.StartsWith("Spectral Flatness ")));
        }

        [Fact]
        public void TheNarrowBandCarrierShowsNpuschAndHidesPusch()
        {
            var host = new PluginHost("LTESignal0 3162125 true\n");

            // 200e3 is a 200 kHz carrier. At that bandwidth NPUSCH replaces PUSCH in both results
            // and traces, and the subblock margin is hidden.
            host.Set("BandwidthOfComponentCarrierAtFirstSubblockFirstCarrier", 200e3);

            Assert.Contains("NPUSCH Mean RMS Data EVM", host.VisibleResults());
            Assert.DoesNotContain("PUSCH Mean RMS Data EVM", host.VisibleResults());
            Assert.DoesNotContain("Subblock In-Band Emission Margin", host.VisibleResults());
            Assert.Contains("NPUSCH Constellation", host.VisibleTraces());
            Assert.DoesNotContain("PUSCH Constellation", host.VisibleTraces());
        }

        [Fact]
        public void EvmResultsFollowTheEvmUnitSetThroughTheMeasurement()
        {
            var host = new PluginHost(TwoSubblocks);
            Assert.Contains("Subblock 0/Carrier 0: Mean RMS Composite EVM: 1.25 %", host.FormatResults());

            // The unit is written by choice name although its default reads as 0L. Only the unit
            // text changes: 1.25 is printed as 1.25 dB, not converted.
            host.Set("evmUnit", "dB");

            Assert.Contains("Subblock 0/Carrier 0: Mean RMS Composite EVM: 1.25 dB", host.FormatResults());
            // No phase error value is set in the session, so it prints as NaN while still carrying
            // its unit.
            Assert.Contains("Subblock 0/Carrier 0: Mean RMS Composite Phase Error: NaN deg", host.FormatResults());
        }

        [Fact]
        public void FormatterWritesEachVisibleResultWithItsPlaceDigitsAndUnits()
        {
            // The three added lines put extra values at subblock 1, carrier 1: -12345.6, 0.0000015
            // and 7.
            var host = new PluginHost(TwoSubblocks +
                "LTESignal0/LTEResult0/LTEsubblock1/LTEcarrierResult1 3162146 -12345.6\n" +
                "LTESignal0/LTEResult0/LTEsubblock1/LTEcarrierResult1 3162151 0.0000015\n" +
                "LTESignal0/LTEResult0/LTEsubblock1/LTEcarrierResult1 3162131 7\n");

            // Lines are split on \n and any trailing \r is trimmed, so the checks hold whatever
            // newline AppendLine writes.
            string[] lines = host.FormatResults().Split('\n').Select(x => x.TrimEnd('\r')).ToArray();

            // Each line is expected as place, name and value. The margin gets two decimals, so
            // -31.5 prints as -31.50. -12345.6 is divided by 1000 and rounded to -12.3 kHz,
            // 0.0000015 becomes 1.5 us, and the index 7 prints with no decimals.
            Assert.Contains("Subblock 1: Subblock In-Band Emission Margin: -31.50 dB", lines);
            Assert.Contains("Subblock 1/Carrier 1: Mean RMS Composite EVM: 4.75 %", lines);
            Assert.Contains("Subblock 1/Carrier 1: Mean Frequency Error: -12.3 kHz", lines);
            Assert.Contains("Subblock 1/Carrier 1: Mean Time Offset: 1.5 us", lines);
            Assert.Contains("Subblock 1/Carrier 1: Peak Composite EVM Slot Index: 7", lines);
            Assert.DoesNotContain(lines, x => x.Contains("PDSCH"));
            // Three composite EVM lines, one for each of the three carriers (one in subblock 0,
            // two in subblock 1).
            Assert.Equal(3, lines.Count(x => x.Contains(": Mean RMS Composite EVM: ")));
        }
    }
}
