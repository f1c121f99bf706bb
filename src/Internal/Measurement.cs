/*
 * Defines the LTE modulation accuracy measurement as a BaseMeasurement subclass: it reports its
 * names and enabled-attribute identifier, owns a settings panel, and hands the building of
 * attributes, result collections, traces and the results formatter to helper classes. Two values
 * are filled in only as side effects. CreateAttributes caches the measurement-enabled attribute,
 * and CreateTraces caches the default visible traces, so the matching getters return null until
 * those methods have run. The AttributeTag enum supplies, through its member names, the string
 * tags that connect attribute lookups with the data capture configuration list.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc.Internal
{
    internal class Measurement : BaseMeasurement
    {
        #region Fields
        /// <summary>
        /// Built from the enum member name, the same way MeasurementAttributes builds the tag it
        /// gives the enabled attribute, so the lookup in CreateAttributes compares equal strings;
        /// renaming the enum member changes both sides together.
        /// </summary>
        private readonly string measurementEnabledTag = AttributeTag.measurementEnabled.ToString();
        /// <summary>
        /// Static and shared by every instance. It holds the same 24 tags that
        /// MeasurementAttributes assigns, in the same order the attributes are created there, so
        /// every attribute this measurement creates is offered for data capture configuration.
        /// </summary>
        private static readonly AttributeTag[] AttributesForDataCaptureConfiguration =
        {
            AttributeTag.measurementEnabled,
            AttributeTag.multicarrierFilterEnabled,
            AttributeTag.synchronizationMode,
            AttributeTag.measurementOffset,
            AttributeTag.measurementLength,
            AttributeTag.invertSpectrumEnabled,
            AttributeTag.channelEstimationType,
            AttributeTag.evmUnit,
            AttributeTag.linkDirection,
            AttributeTag.configurationOffset,
            AttributeTag.configurationLength,
            AttributeTag.commonClockSourceEnabled,
            AttributeTag.evmWithExclusionPeriodEnabled,
            AttributeTag.spectralFlatnessCondition,
            AttributeTag.inBandEmissionsReleaseBasedMaskType,
            AttributeTag.averagingEnabled,
            AttributeTag.averagingCount,
            AttributeTag.allTracesEnabled,
            AttributeTag.numInstrupAnalysisWorkers,
            AttributeTag.doIqOriginOffsetEstimation,
            AttributeTag.doIqMismatchEstimation,
            AttributeTag.doIqGainImbalanceCorrection,
            AttributeTag.doIqQuadratureErrorCorrection,
            AttributeTag.doIqTimingSkewCorrection
        };
        /// <summary>
        /// Created once in the constructor and never replaced, so SettingsPanel returns the same
        /// object for the life of the measurement.
        /// </summary>
        private readonly IMeasurementSettingsPanel settingsPanel;
        /// <summary>
        /// Null from construction until CreateAttributes runs; each later call overwrites it with
        /// the attribute from the newly built list.
        /// </summary>
        private IDriverAttribute measurementEnabledAttribute;
        /// <summary>
        /// Null until CreateTraces runs; it then holds a lazy query over the traces, not a copied
        /// list.
        /// </summary>
        private IEnumerable<ITrace> defaultVisibleTraces;
        #endregion

        /// <summary>
        /// Only forwards the mode attributes and markers to the base class and makes the settings
        /// panel; no attributes or traces exist yet.
        /// </summary>
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection)
            : base(modeAttributes, modeMarkerCollection)
        {
            this.settingsPanel = new SettingsPanel();
        }

        #region BaseMeasurement overrides

        /// <summary>
        /// Gets the name of the measurement.
        /// </summary>
        public static string MeasurementName
        {
            // Static so MeasurementFactory can report the name without an instance; the enabled
            // attribute also uses this string as its display name.
            get { return Strings.ModulationAccuracy; }
        }

        /// <summary>
        /// Gets the identifier of the measurement enabled attribute.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier
        {
            // Fixed identifier that MeasurementAttributes passes when creating the enabled
            // attribute and that MeasurementFactory exposes; both read this one property, so they
            // cannot disagree.
            get { return 3162112; }
        }

        /// <summary>
        /// Gets the name of the measurement.
        /// </summary>
        public override string Name
        {
            // Returns the static name, so Name and MeasurementName always match.
            get { return MeasurementName; }
        }

        /// <summary>
        /// Gets the short name of the measurement.
        /// </summary>
        public override string ShortName
        {
            get { return Strings.ModAcc; }
        }

        /// <summary>
        /// Gets a value indicating whether the measurement supports composite measurement.
        /// </summary>
        public override bool SupportsCompositeMeasurement
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the measurement enabled attribute.
        /// </summary>
        public override IDriverAttribute MeasurementEnabledAttribute
        {
            // Null before CreateAttributes has been called on this instance.
            get { return this.measurementEnabledAttribute; }
        }

        /// <summary>
        /// Gets the settings panel of the measurement.
        /// </summary>
        public override IMeasurementSettingsPanel SettingsPanel
        {
            get { return this.settingsPanel; }
        }

        /// <summary>
        /// Gets the default visible traces of the measurement.
        /// </summary>
        public override IEnumerable<ITrace> DefaultVisibleTraces
        {
            // Null before CreateTraces has been called on this instance.
            get { return defaultVisibleTraces; }
        }

        /// <summary>
        /// Gets the primary results attributes of the measurement.
        /// </summary>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            // No attribute is marked as a primary result; CreateResults is empty as well, and
            // results come only from the collections built in CreateResultCollections.
            get { return Enumerable.Empty<IDriverAttribute>(); }
        }

        /// <summary>
        /// Creates the measurement attributes.
        /// </summary>
        /// <returns>The measurement attributes.</returns>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            // The helper builds a new list on every call, so each call yields fresh attribute
            // objects.
            var attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // Caches the enabled attribute from the same list that is returned, so
            // MeasurementEnabledAttribute refers to an object the caller actually holds.
            this.measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, measurementEnabledTag);
            return attributes;
        }

        /// <summary>
        /// Gets the attributes that can be used for data capture configuration.
        /// </summary>
        /// <returns>The attributes.</returns>
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Select is lazy, so each enumeration turns every tag into its member name, for
            // example measurementEnabled becomes "measurementEnabled", matching the tags set in
            // MeasurementAttributes.
            return AttributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <summary>
        /// Creates the measurement results.
        /// </summary>
        /// <returns>The measurement results.</returns>
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            // Empty: no flat result attributes exist; results are carried by repeated collections
            // instead.
            return Enumerable.Empty<IDriverAttribute>();
        }

        /// <summary>
        /// Creates the results formatter.
        /// </summary>
        /// <returns>The results formatter.</returns>
        public override IMeasurementResultsFormatter CreateResultsFormatter()
        {
            // A new formatter is returned on each call; no formatter is shared between calls.
            return new MeasurementResultsFormatter();
        }

        /// <summary>
        /// Creates the measurement attribute collections.
        /// </summary>
        /// <returns>The attribute collections.</returns>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections()
        {
            // No repeated setting groups: every setting is a single flat attribute from
            // CreateAttributes.
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        /// <summary>
        /// Creates the measurement results collections.
        /// </summary>
        /// <returns>The measurement results collections.</returns>
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            // Result collections come from the helper; CreateTraces receives result collections as
            // a parameter to build its traces from.
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        /// <summary>
        /// Creates the measurement traces.
        /// </summary>
        /// <param name="modeAttributes">The mode attributes.</param>
        /// <param name="measurementResultCollections">The measurement result collections.</param>
        /// <param name="markerCollection">The marker collection.</param>
        /// <returns>The measurement traces.</returns>
        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            // Traces are built from the mode attributes, the result collections and the marker
            // collection passed in.
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Take is lazy, so each enumeration of the default set walks traces again and yields
            // at most its first five items. With 12 traces the default set is traces 0 to 4; with
            // 3 traces it is all 3.
            this.defaultVisibleTraces = traces.Take(5);
            // The full set is returned, while only the first five become visible by default.
            return traces;
        }
        #endregion
    }

    /// <summary>
    /// Enumeration of tags used to distinguish measurement attributes.
    /// </summary>
    internal enum AttributeTag
    {
        /// <summary>
        /// In the shown code each member is used only through ToString, so its name is the tag
        /// string that attributes carry and that lookups compare against. Renaming a member changes
        /// that string everywhere it is built this way.
        /// </summary>
        measurementEnabled,
        multicarrierFilterEnabled,
        synchronizationMode,
        measurementOffset,
        measurementLength,
        invertSpectrumEnabled,
        channelEstimationType,
        evmUnit,
        linkDirection,
        configurationOffset,
        configurationLength,
        commonClockSourceEnabled,
        evmWithExclusionPeriodEnabled,
        spectralFlatnessCondition,
        inBandEmissionsReleaseBasedMaskType,
        doIqGainImbalanceCorrection,
        doIqMismatchEstimation,
        doIqOriginOffsetEstimation,
        doIqQuadratureErrorCorrection,
        doIqTimingSkewCorrection,
        averagingEnabled,
        averagingCount,
        waveformType,
        allTracesEnabled,
        numInstrupAnalysisWorkers,
        ModAccMeasurementTraceEnabled,
        ModAccEnabled,
        NumberOfSubblocks,
        NumberOfComponentCarriers,
        ModAccEVMUnit,
        LinkDirection,
        BandwidthOfComponentCarrierAtFirstSubblockFirstCarrier,
        ModAccNumberOfResourceBlocks,
        ModAccInBandEmissionResourceBlocks,
        ModAccResourceBlockIndices,
        ModAccPUSCHConstellationTrace,
        ModAccNPUSCHConstellationTrace,
        ModAccPSSCHConstellationTrace,
        ModAccRMSEVMPerSubcarrierTrace,
        ModAccMaximumEVMPerSubcarrierTrace,
        ModAccRMSEVMPerSlotTrace,
        ModAccMaximumEVMPerSlotTrace,
        ModAccRMSEVMPerSymbolTrace,
        ModAccMaximumEVMPerSymbolTrace,
        ModAccEVMHighPerSymbolTrace,
        ModAccEVMLowPerSymbolTrace,
        ModAccRMSMagnitudeErrorPerSymbolTrace,
        ModAccMaximumMagnitudeErrorPerSymbolTrace,
        ModAccRMSPhaseErrorPerSymbolTrace,
        ModAccMaximumPhaseErrorPerSymbolTrace,
        ModAccInBandEmissionsTrace,
        ModAccInBandEmissionsMaskTrace,
        ModAccSpectralFlatnessTrace,
        ModAccSpectralFlatnessUpperLimitTrace,
        ModAccSpectralFlatnessLowerLimitTrace,
        ModAccSRSConstellationTrace,
        ModAccPDSCHQPSKConstellationTrace,
        ModAccPDSCH16QAMConstellationTrace,
        ModAccPDSCH64QAMConstellationTrace,
        ModAccPDSCH256QAMConstellationTrace,
        ModAccPDSCH1024QAMConstellationTrace,
        ModAccCSRSConstellationTrace,
        ModAccPBCHConstellationTrace,
        ModAccPCFICHConstellationTrace,
        ModAccPDCCHConstellationTrace,
        ModAccPHICHConstellationTrace,
        ModAccPSSConstellationTrace,
        ModAccSSSConstellationTrace,
        ModAccNumberOfSubblocks,
        ModAccSubblockIndex,
        ModAccNumberOfComponentCarriers,
        ModAccComponentCarrierIndex,
        LTEModAccMeasurementEnabled,
        LTEModAccResultLinkDirection,
        SubblockTag,
        ActiveSubblockTag,
        LTEModAccResultCCBandwidthBasedVisibilityStateChecker,
        InbandEmissionMarginListSubblockTag,
        IQOriginOffsetListSubblockTag,
        RMSCompositeEVMTag,
        LTEModAccEVMUnit,
        MaximumPeakCompositeEVMTag,
        PeakCompositeEVMSlotIndexTag,
        PeakCompositeEVMSymbolIndexTag,
        PeakCompositeEVMSubcarrierIndexTag,
        RMSCompositeMagnitudeErrorTag,
        MaximumPeakCompositeMagnitudeErrorTag,
        RMSCompositePhaseErrorTag,
        MaximumPeakCompositePhaseErrorTag,
        NPUSCHRMSDataEVMTag,
        NPUSCHMaximumPeakDataEVMTag,
        NPUSCHRMSDMRSEVMTag,
        NPUSCHMaximumPeakDMRSEVMTag,
        NPUSCHDataPowerTag,
        NPUSCHDMRSPowerTag,
        PUSCHRMSDataEVMTag,
        PUSCHMaximumPeakDataEVMTag,
        PUSCHRMSDMRSEVMTag,
        PUSCHMaximumPeakDMRSEVMTag,
        PSSCHRMSDataEVMTag,
        PSSCHMaximumPeakDataEVMTag,
        PSSCHRMSDMRSEVMTag,
        PSSCHMaximumPeakDMRSEVMTag,
        SRSRMSEVMTag,
        FrequencyErrorTag,
        IQOriginOffsetTag,
        IQGainImbalanceTag,
        IQQuadratureErrorTag,
        IQTimingSkewTag,
        TimeOffsetTag,
        SymbolClockErrorTag,
        PUSCHDataPowerTag,
        PUSCHDMRSPowerTag,
        PSSCHDataPowerTag,
        PSSCHDMRSPowerTag,
        InbandEmissionMarginTag,
        SpectralFlatnessRange1MaxToRange1MinTag,
        SpectralFlatnessRange2MaxToRange2MinTag,
        SpectralFlatnessRange1MaxToRange2MinTag,
        SpectralFlatnessRange2MaxToRange1MinTag,
        SRSPowerTag,
        RMSPDSCHEVMTag,
        RMSPDSCHQPSKEVMTag,
        RMSPDSCH16QAMEVMTag,
        RMSPDSCH64QAMEVMTag,
        RMSPDSCH256QAMEVMTag,
        RMSPDSCH1024QAMEVMTag,
        RMSCSRSEVMTag,
        RMSPSSEVMTag,
        RMSSSSEVMTag,
        RMSPBCHEVMTag,
        RMSPCFICHEVMTag,
        RMSPDCCHEVMTag,
        RMSPHICHEVMTag,
        RSTxPowerTag,
        OFDMSymbolTxPowerTag,
        DetectedCellIdTag,
        ComponentCarrierTag,
        ActiveComponentCarrierTag,
    }
}
