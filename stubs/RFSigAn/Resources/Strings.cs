// Stand-in for the host framework's resources: the labels and configuration keys it gives the
// measurement's traces.
namespace NationalInstruments.InstrumentFramework.RFSigAn.Resources
{
    /// <summary>
    /// Labels the host shows.
    /// </summary>
    public static class Strings
    {
        public const string TraceLabel = "Trace";
        public const string ModAccPUSCHConstellationTraceLabel = "PUSCH Constellation";
        public const string ModAccNPUSCHConstellationTraceLabel = "NPUSCH Constellation";
        public const string ModAccPSSCHConstellationTraceLabel = "PSSCH Constellation";
        public const string ModAccQPSKConstellationTraceLabel = "PDSCH QPSK Constellation";
        public const string Subcarrier = "Subcarrier";
        public const string ModAccRMSEVMPerSubcarrierTraceLabel = "RMS EVM per Subcarrier";
        public const string ModAccMaxEVMPerSubcarrierTraceLabel = "Maximum EVM per Subcarrier";
        public const string Slot = "Slot";
        public const string ModAccRMSEVMPerSlotTraceLabel = "RMS EVM per Slot";
        public const string ModAccMaxEVMPerSlotTraceLabel = "Maximum EVM per Slot";
        public const string Symbol = "Symbol";
        public const string ModAccRMSEVMPerSymbolTraceLabel = "RMS EVM per Symbol";
        public const string ModAccMaxEVMPerSymbolTraceLabel = "Maximum EVM per Symbol";
        public const string ModAccEVMHighPerSymbolTraceLabel = "EVM High per Symbol";
        public const string ModAccEVMLowPerSymbolTraceLabel = "EVM Low per Symbol";
        public const string ModAccRMSMagnitudeErrorPerSymbolTraceLabel = "RMS Magnitude Error per Symbol";
        public const string ModAccMaxMagnitudeErrorPerSymbolTraceLabel = "Maximum Magnitude Error per Symbol";
        public const string ModAccRMSPhaseErrorPerSymbolTraceLabel = "RMS Phase Error per Symbol";
        public const string ModAccMaxPhaseErrorPerSymbolTraceLabel = "Maximum Phase Error per Symbol";
        public const string ModAccSRSConstellationTraceLabel = "SRS Constellation";
        public const string ModAcc16QAMConstellationTraceLabel = "PDSCH 16QAM Constellation";
        public const string ModAcc64QAMConstellationTraceLabel = "PDSCH 64QAM Constellation";
        public const string ModAcc256QAMConstellationTraceLabel = "PDSCH 256QAM Constellation";
        public const string ModAcc1024QAMConstellationTraceLabel = "PDSCH 1024QAM Constellation";
        public const string ModAccCSRSConstellationTraceLabel = "CSRS Constellation";
        public const string ModAccPBCHConstellationTraceLabel = "PBCH Constellation";
        public const string ModAccPCFICHConstellationTraceLabel = "PCFICH Constellation";
        public const string ModAccPDCCHConstellationTraceLabel = "PDCCH Constellation";
        public const string ModAccPHICHConstellationTraceLabel = "PHICH Constellation";
        public const string ModAccPSSConstellationTraceLabel = "PSS Constellation";
        public const string ModAccSSSConstellationTraceLabel = "SSS Constellation";
        public const string ModAccSpectralFlatnessTraceLabel = "Spectral Flatness";
        public const string ResourceBlock = "Resource Block";
        public const string ModAccIBETraceLabel = "In-Band Emission";
        public const string ModulationAccuracy = "Modulation Accuracy";
        public const string ModAcc = "ModAcc";
    }

    /// <summary>
    /// The keys under which the host saves each trace's configuration.
    /// </summary>
    public static class ConfigurationLexicon
    {
        public const string ModAccPUSCHConstellationTrace = "ModAccPUSCHConstellationTrace";
        public const string ModAccNPUSCHConstellationTrace = "ModAccNPUSCHConstellationTrace";
        public const string ModAccPSSCHConstellationTrace = "ModAccPSSCHConstellationTrace";
        public const string ModAccQPSKConstellationTrace = "ModAccQPSKConstellationTrace";
        public const string ModAccRMSEVMPerSubcarrierTrace = "ModAccRMSEVMPerSubcarrierTrace";
        public const string ModAccMaximumEVMPerSubcarrierTrace = "ModAccMaximumEVMPerSubcarrierTrace";
        public const string ModAccRMSEVMPerSlotTrace = "ModAccRMSEVMPerSlotTrace";
        public const string ModAccMaximumEVMPerSlotTrace = "ModAccMaximumEVMPerSlotTrace";
        public const string ModAccRMSEVMPerSymbolTrace = "ModAccRMSEVMPerSymbolTrace";
        public const string ModAccMaximumEVMPerSymbolTrace = "ModAccMaximumEVMPerSymbolTrace";
        public const string ModAccEVMHighPerSymbolTrace = "ModAccEVMHighPerSymbolTrace";
        public const string ModAccEVMLowPerSymbolTrace = "ModAccEVMLowPerSymbolTrace";
        public const string ModAccRMSMagnitudeErrorPerSymbolTrace = "ModAccRMSMagnitudeErrorPerSymbolTrace";
        public const string ModAccMaximumMagnitudeErrorPerSymbolTrace = "ModAccMaximumMagnitudeErrorPerSymbolTrace";
        public const string ModAccRMSPhaseErrorPerSymbolTrace = "ModAccRMSPhaseErrorPerSymbolTrace";
        public const string ModAccMaximumPhaseErrorPerSymbolTrace = "ModAccMaximumPhaseErrorPerSymbolTrace";
        public const string ModAccSRSConstellationTrace = "ModAccSRSConstellationTrace";
        public const string ModAcc16QAMConstellationTrace = "ModAcc16QAMConstellationTrace";
        public const string ModAcc64QAMConstellationTrace = "ModAcc64QAMConstellationTrace";
        public const string ModAcc256QAMConstellationTrace = "ModAcc256QAMConstellationTrace";
        public const string ModAcc1024QAMConstellationTrace = "ModAcc1024QAMConstellationTrace";
        public const string ModAccCSRSConstellationTrace = "ModAccCSRSConstellationTrace";
        public const string ModAccPBCHConstellationTrace = "ModAccPBCHConstellationTrace";
        public const string ModAccPCFICHConstellationTrace = "ModAccPCFICHConstellationTrace";
        public const string ModAccPDCCHConstellationTrace = "ModAccPDCCHConstellationTrace";
        public const string ModAccPHICHConstellationTrace = "ModAccPHICHConstellationTrace";
        public const string ModAccPSSConstellationTrace = "ModAccPSSConstellationTrace";
        public const string ModAccSSSConstellationTrace = "ModAccSSSConstellationTrace";
        public const string ModAccSpectralFlatnessTrace = "ModAccSpectralFlatnessTrace";
        public const string ModAccInBandEmissionsTrace = "ModAccInBandEmissionsTrace";
        public const string ModAccSubblockInBandEmissionsTrace = "ModAccSubblockInBandEmissionsTrace";
    }
}
