namespace NationalInstruments.InstrumentFramework.RFmx.Lte.Resources
{
    /// <summary>
    /// LTE plot labels that the measurement traces use for their legends.
    /// </summary>
    internal static class Strings
    {
        public const string DataConstellation = "Data";
        public const string DMRSConstellation = "DMRS";
        public const string ModAccInBandEmissionMaskPlotLabel = "In-Band Emission Mask";
        public const string ModAccSpectralFlatnessUpperMaskPlotLabel = "Spectral Flatness Upper Mask";
        public const string ModAccSpectralFlatnessLowerMaskPlotLabel = "Spectral Flatness Lower Mask";
    }
}
