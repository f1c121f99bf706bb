// Stand-in for the host framework's RFmx trace fetches: each reads the named trace from the
// instrument session at the selector string.
using System.Drawing;
using System.Linq;
using System.Numerics;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>
    /// Fetches the measurement's traces from the session. Each reads the trace named as the method
    /// without "Fetch"; a constellation or an XY trace is held as pairs of numbers.
    /// </summary>
    public static class StaticModeOperations
    {
        public static PointF[] FetchModAccSubblockInBandEmissionsTrace(InstrumentSession session, string selectorString)
        {
            return Points(session, selectorString, "ModAccSubblockInBandEmissionsTrace");
        }

        public static Complex[] FetchPUSCHConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "PUSCHConstellationTrace");
        }

        public static Complex[] FetchNPUSCHConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "NPUSCHConstellationTrace");
        }

        public static Complex[] FetchPSSCHConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "PSSCHConstellationTrace");
        }

        public static double[] FetchModAccRMSEVMPerSubcarrierTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "ModAccRMSEVMPerSubcarrierTrace");
        }

        public static double[] FetchModAccMaximumEVMPerSubcarrierTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "ModAccMaximumEVMPerSubcarrierTrace");
        }

        public static double[] FetchModAccRMSEVMPerSlotTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "ModAccRMSEVMPerSlotTrace");
        }

        public static double[] FetchModAccMaximumEVMPerSlotTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "ModAccMaximumEVMPerSlotTrace");
        }

        public static double[] FetchModAccRMSEVMPerSymbolTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "ModAccRMSEVMPerSymbolTrace");
        }

        public static double[] FetchModAccMaximumEVMPerSymbolTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "ModAccMaximumEVMPerSymbolTrace");
        }

        public static double[] FetchModAccEVMHighPerSymbolTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "ModAccEVMHighPerSymbolTrace");
        }

        public static double[] FetchModAccEVMLowPerSymbolTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "ModAccEVMLowPerSymbolTrace");
        }

        public static double[] FetchModAccRMSMagnitudeErrorPerSymbolTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "ModAccRMSMagnitudeErrorPerSymbolTrace");
        }

        public static double[] FetchModAccMaximumMagnitudeErrorPerSymbolTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "ModAccMaximumMagnitudeErrorPerSymbolTrace");
        }

        public static double[] FetchModAccRMSPhaseErrorPerSymbolTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "ModAccRMSPhaseErrorPerSymbolTrace");
        }

        public static double[] FetchModAccMaximumPhaseErrorPerSymbolTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "ModAccMaximumPhaseErrorPerSymbolTrace");
        }

        public static double[] FetchModAccInBandEmissionsTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "ModAccInBandEmissionsTrace");
        }

        public static double[] FetchModAccInBandEmissionsMaskTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "ModAccInBandEmissionsMaskTrace");
        }

        public static double[] FetchSpectralFlatnessSpectrumTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "SpectralFlatnessSpectrumTrace");
        }

        public static double[] FetchSpectralFlatnessUpperLimitTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "SpectralFlatnessUpperLimitTrace");
        }

        public static double[] FetchSpectralFlatnessLowerLimitTrace(InstrumentSession session, string selectorString)
        {
            return Values(session, selectorString, "SpectralFlatnessLowerLimitTrace");
        }

        public static Complex[] FetchSRSConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "SRSConstellationTrace");
        }

        public static Complex[] FetchPDSCHQPSKConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "PDSCHQPSKConstellationTrace");
        }

        public static Complex[] FetchPDSCH16QAMConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "PDSCH16QAMConstellationTrace");
        }

        public static Complex[] FetchPDSCH64QAMConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "PDSCH64QAMConstellationTrace");
        }

        public static Complex[] FetchPDSCH256QAMConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "PDSCH256QAMConstellationTrace");
        }

        public static Complex[] FetchPDSCH1024QAMConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "PDSCH1024QAMConstellationTrace");
        }

        public static Complex[] FetchCSRSConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "CSRSConstellationTrace");
        }

        public static Complex[] FetchPBCHConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "PBCHConstellationTrace");
        }

        public static Complex[] FetchPCFICHConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "PCFICHConstellationTrace");
        }

        public static Complex[] FetchPDCCHConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "PDCCHConstellationTrace");
        }

        public static Complex[] FetchPHICHConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "PHICHConstellationTrace");
        }

        public static Complex[] FetchPSSConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "PSSConstellationTrace");
        }

        public static Complex[] FetchSSSConstellationTrace(InstrumentSession session, string selectorString)
        {
            return Constellation(session, selectorString, "SSSConstellationTrace");
        }

        private static double[] Values(InstrumentSession session, string selectorString, string traceName)
        {
            return session.GetTrace(selectorString, traceName);
        }

        private static Complex[] Constellation(InstrumentSession session, string selectorString, string traceName)
        {
            double[] data = session.GetTrace(selectorString, traceName);
            return Enumerable.Range(0, data.Length / 2).Select(i => new Complex(data[2 * i], data[(2 * i) + 1])).ToArray();
        }

        private static PointF[] Points(InstrumentSession session, string selectorString, string traceName)
        {
            double[] data = session.GetTrace(selectorString, traceName);
            return Enumerable.Range(0, data.Length / 2).Select(i => new PointF((float)data[2 * i], (float)data[(2 * i) + 1])).ToArray();
        }
    }
}
