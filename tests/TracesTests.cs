/*
 * Checks the traces built from a session given as text. CreateTraces returns 31 traces in a fixed
 * order, and each trace's collection walks to one value per place. The tests check the trace
 * labels and order, which traces are visible by default, which selector each value reads, and what
 * a trace returns when traces are hidden.
 */
using System.Linq;
using System.Numerics;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace LteModAcc.Tests
{
    public class TracesTests
    {
        /// <summary>
        /// Trace data is given at carrier places under two subblocks, with a constellation written
        /// as pairs of numbers. No data is given at subblock 1, carrier 0.
        /// </summary>
        private const string Instrument =
            "LTESignal0 3162125 true\n" +
            "LTESignal0 3145763 2\n" +
            "LTESignal0/LTEsubblock1 3145743 2\n" +
            "trace LTESignal0/LTEResult0/LTEsubblock0/LTEcarrier0 PUSCHConstellationTrace 0.5 -0.5\n" +
            "trace LTESignal0/LTEResult0/LTEsubblock1/LTEcarrier1 PUSCHConstellationTrace 1 2 3 4\n" +
            "trace LTESignal0/LTEResult0/LTEsubblock1/LTEcarrier1 ModAccRMSEVMPerSubcarrierTrace 0.1 0.2 0.3\n";

        [Fact]
        public void TracesComeInTheirOrderWithTheFirstFiveVisibleByDefault()
        {
            // An empty session is enough here, because only the labels and the default set are
            // checked.
            var host = new PluginHost();

            var traces = host.CreateTraces();

            Assert.Equal(
                new[]
                {
                    "PUSCH Constellation", "NPUSCH Constellation", "PSSCH Constellation", "PDSCH QPSK Constellation",
                    "RMS EVM per Subcarrier", "Maximum EVM per Subcarrier", "RMS EVM per Slot", "Maximum EVM per Slot",
                    "RMS EVM per Symbol", "Maximum EVM per Symbol", "EVM High per Symbol", "EVM Low per Symbol",
                    "RMS Magnitude Error per Symbol", "Maximum Magnitude Error per Symbol", "RMS Phase Error per Symbol",
                    "Maximum Phase Error per Symbol", "SRS Constellation", "PDSCH 16QAM Constellation",
                    "PDSCH 64QAM Constellation", "PDSCH 256QAM Constellation", "PDSCH 1024QAM Constellation",
                    "CSRS Constellation", "PBCH Constellation", "PCFICH Constellation", "PDCCH Constellation",
                    "PHICH Constellation", "PSS Constellation", "SSS Constellation", "Spectral Flatness",
                    "In-Band Emission", "Subblock In-Band Emission",
                },
                traces.Select(x => x.Label));
            Assert.Equal(traces.Take(5), host.Measurement.DefaultVisibleTraces);
            // Index 4 is the first trace that is not a constellation, and its axis label is
            // Subcarrier.
            Assert.Equal("Subcarrier", traces[4].AxisLabel);
        }

        [Fact]
        public void EachTraceFetchesTheDataOfItsOwnSubblockAndCarrier()
        {
            var host = new PluginHost(Instrument);
            var traces = host.CreateTraces();

            var pusch = host.Walk(new[] { traces[0].Collection }).ToList();
            var evm = host.Walk(new[] { traces[4].Collection }).ToList();
            // Index 30 is the last trace, Subblock In-Band Emission, whose values sit at subblock
            // places rather than carrier places.
            var subblockEmission = host.Walk(new[] { traces[30].Collection }).ToList();

            Assert.Equal(
                new[] { "LTESignal0/LTEResult0/LTEsubblock0/LTEcarrier0", "LTESignal0/LTEResult0/LTEsubblock1/LTEcarrier0", "LTESignal0/LTEResult0/LTEsubblock1/LTEcarrier1" },
                pusch.Select(x => x.SelectorString));
            Assert.Equal(new[] { new Complex(0.5, -0.5) }, pusch[0].GetValue(host.Context));
            // A place with no data in the session is expected to give an empty array rather than
            // null.
            Assert.Empty((Complex[])pusch[1].GetValue(host.Context));
            // The four numbers 1 2 3 4 become the two points (1, 2) and (3, 4).
            Assert.Equal(new[] { new Complex(1, 2), new Complex(3, 4) }, pusch[2].GetValue(host.Context));
            Assert.Equal(new[] { 0.1, 0.2, 0.3 }, evm[2].GetValue(host.Context));
            Assert.Equal(new[] { "LTESignal0/LTEResult0/LTEsubblock0", "LTESignal0/LTEResult0/LTEsubblock1" }, subblockEmission.Select(x => x.SelectorString));
        }

        [Fact]
        public void TracesAreHiddenWhenTracesAreDisabledAndAHiddenWaveformReadsAsNaN()
        {
            var host = new PluginHost(Instrument);

            // allTracesEnabled is written false even though false is its default.
            host.Set("allTracesEnabled", false);

            var traces = host.CreateTraces();
            Assert.Empty(host.VisibleTraces());
            // Last() is subblock 1, carrier 1, which has data in the session, so the null and NaN
            // come from the trace being hidden, not from missing data. A hidden constellation
            // reads as null, a hidden waveform as NaN.
            Assert.Null(host.Walk(new[] { traces[0].Collection }).Last().GetValue(host.Context));
            Assert.Equal(double.NaN, host.Walk(new[] { traces[4].Collection }).Last().GetValue(host.Context));
        }
    }
}
