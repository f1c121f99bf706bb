/*
 * Builds the descriptions of the LTE modulation-accuracy traces for a session and nests each trace
 * in a signal, subblock and component carrier hierarchy. CreateMeasurementTraces is the public
 * entry point. For each trace it gets a new subblock collection. That collection's per-index
 * delegate creates a carrier collection, and the carrier collection's per-index delegate creates
 * the output attributes. Those attributes hold the selector string, the fetch delegate, the units
 * checker and the state checker. The state-checker helpers decide whether a trace is shown. They
 * read the measurement-enabled, trace-enabled and link-direction attributes, and for some traces
 * also the bandwidth of the first carrier of the first subblock. The static fields are fixed tags
 * and keys, plus two units-checker instances that every trace built here shares.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc.Internal;
using System.Collections.Generic;
using System.Linq;
using static NationalInstruments.InstrumentFramework.RFSigAn.TraceFactory;
using RFmxLteResources = NationalInstruments.InstrumentFramework.RFmx.Lte.Resources.Strings;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc.Internal
{
    /// <summary>
    /// This class creates the user specified measurement traces.
    /// </summary>
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// Selector-string keys. Signal and result are always pinned to 0. The subblock and carrier
        /// keys take the index of the repeated group being built, and each nesting level adds one
        /// more key to its parent's selector.
        /// </summary>
        private const string SignalSpecifier = "LTESignal";
        private const string ResultSpecifier = "LTEResult";
        private const string SubblockSpecifier = "LTEsubblock";
        private const string CarrierSpecifier = "LTEcarrier";
        /// <summary>
        /// Folder keys for grouping attributes. Subblock count and index attributes and the
        /// subblock-level in-band emission trace go under Subblock. Carrier count and index
        /// attributes and every per-carrier trace go under Carrier.
        /// </summary>
        private const string SubblockFolder = "Subblock";
        private const string CarrierFolder = "Carrier";
        /// <summary>
        /// Raw ids passed as the tag of the subblock count attribute and the component carrier
        /// count attribute. Every trace attribute created further down passes tag 0 instead, so
        /// these two ids are the only numeric tags this class supplies.
        /// </summary>
        private const int NumberOfSubblocksAttributeId = 0x00300023;
        private const int NumberOfComponentCarriersAttributeId = 0x0030000F;

        private static readonly Dictionary<string, int> SubblockSelectorString = new Dictionary<string, int>()
        {
            { SignalSpecifier, 0 },
            { SubblockSpecifier, 0 }
        };

        private static readonly Dictionary<string, int> CarrierSelectorString = new Dictionary<string, int>()
        {
            { SignalSpecifier, 0 },
            { SubblockSpecifier, 0 },
            { CarrierSpecifier, 0 }
        };

        /// <summary>
        /// Attribute tags used to look up mode attributes or to key state checkers. The
        /// measurement-enabled and trace-enabled tags drive MeasurementTraceStateChecker. Together
        /// with the link direction tag they also make up the availability list handed to every
        /// trace.
        /// </summary>
        private static readonly string MeasurementTraceEnabledTag = AttributeTag.ModAccMeasurementTraceEnabled.ToString();
        private static readonly string MeasurementEnabledTag = AttributeTag.ModAccEnabled.ToString();
        private static readonly string NumberofSubblocksTag = AttributeTag.NumberOfSubblocks.ToString();
        private static readonly string NumberOfCarriersTag = AttributeTag.NumberOfComponentCarriers.ToString();
        private static readonly string TraceLabel = Strings.TraceLabel;
        /// <summary>
        /// Tag of the EVM unit attribute. The shared EVMUnitsChecker is keyed on it, and
        /// CreateMeasurementTraces also looks it up in the mode attributes.
        /// </summary>
        private static readonly string EVMUnitsTag = AttributeTag.ModAccEVMUnit.ToString();
        /// <summary>
        /// Tag of the link direction attribute. Every LinkDirectionStateChecker created here reads
        /// it, and it is the third entry of the availability list.
        /// </summary>
        private static readonly string LinkDirectionTag = AttributeTag.LinkDirection.ToString();
        /// <summary>
        /// Tag of the bandwidth of the first carrier in the first subblock.
        /// CCBandwidthBasedVisibilityStateChecker reads it for the PUSCH, NPUSCH, SRS and subblock
        /// in-band emission traces, whatever subblock or carrier the trace itself belongs to.
        /// </summary>
        private static readonly string ComponentCarrierBandwidthAtFirstSubblockFirstCarrierTag = AttributeTag.BandwidthOfComponentCarrierAtFirstSubblockFirstCarrier.ToString();
        /// <summary>
        /// One checker instance serves every EVM and magnitude-error waveform trace: RMS, maximum,
        /// high and low EVM, and RMS and maximum magnitude error. All of their units follow the
        /// single EVM unit attribute.
        /// </summary>
        private static readonly EVMUnitsChecker EVMUnitsChecker = new EVMUnitsChecker(EVMUnitsTag);
        /// <summary>
        /// Phase-error traces use this fixed-degrees checker instead of EVMUnitsChecker, so they do
        /// not follow the EVM unit setting.
        /// </summary>
        private static readonly DefaultMetricUnitsChecker PhaseUnitsChecker = new DefaultMetricUnitsChecker(Units.Degrees);
        private static ISelectorStringsBuilder ModAccSelectorStringsBuilder { get; set; }

        /// <summary>
        /// Factory method to create collections for different ModAcc traces.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            modeAttributes.GetAttributeFromTag(EVMUnitsTag);
            // These two resource-block attributes go only to the spectral flatness trace. No other
            // trace in the list receives mode attributes beyond the availability list.
            IDriverAttribute subblockNumberOfResourceBlockAttribute = modeAttributes.GetAttributeFromTag(AttributeTag.ModAccNumberOfResourceBlocks.ToString());
            IDriverAttribute subblockInBandEmissionResourceBlockAttribute = modeAttributes.GetAttributeFromTag(AttributeTag.ModAccInBandEmissionResourceBlocks.ToString());

            // Built once and handed to all 31 traces. It holds, in order, the measurement-enabled,
            // trace-enabled and link-direction attributes taken from the mode attributes.
            IEnumerable<IDriverAttribute> attributesDeterminingTraceAvailability = CreateAttributesDeterminingTraceAvailability(modeAttributes);
            // The list holds 31 traces in display order: PUSCH, NPUSCH, PSSCH and QPSK
            // constellations, then twelve EVM, magnitude-error and phase-error waveform traces,
            // then the SRS, QAM, CSRS, PBCH, PCFICH, PDCCH, PHICH, PSS and SSS constellations,
            // then spectral flatness, carrier in-band emission and subblock in-band emission. Each
            // entry calls CreateTraceRepeatedAttributesCollection with its own subblock delegate,
            // so no two traces share count or index attribute instances. All waveform traces use
            // the MaskTrace axis type.
            List<ITrace> measurementTraces =new List<ITrace>() {
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePUSCHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccPUSCHConstellationTraceLabel, ConfigurationLexicon.ModAccPUSCHConstellationTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreateNPUSCHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccNPUSCHConstellationTraceLabel, ConfigurationLexicon.ModAccNPUSCHConstellationTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePSSCHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccPSSCHConstellationTraceLabel, ConfigurationLexicon.ModAccPSSCHConstellationTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreateQPSKConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccQPSKConstellationTraceLabel, ConfigurationLexicon.ModAccQPSKConstellationTrace),
                CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateEVMPerSubcarrierTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.Subcarrier, Strings.ModAccRMSEVMPerSubcarrierTraceLabel, ConfigurationLexicon.ModAccRMSEVMPerSubcarrierTrace, AxisType.MaskTrace),
                CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateMaxEVMPerSubcarrierTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.Subcarrier, Strings.ModAccMaxEVMPerSubcarrierTraceLabel, ConfigurationLexicon.ModAccMaximumEVMPerSubcarrierTrace, AxisType.MaskTrace),
                CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateEVMPerSlotTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.Slot, Strings.ModAccRMSEVMPerSlotTraceLabel, ConfigurationLexicon.ModAccRMSEVMPerSlotTrace, AxisType.MaskTrace),
                CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateMaxEVMPerSlotTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.Slot, Strings.ModAccMaxEVMPerSlotTraceLabel, ConfigurationLexicon.ModAccMaximumEVMPerSlotTrace, AxisType.MaskTrace),
                CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateEVMPerSymbolTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.Symbol, Strings.ModAccRMSEVMPerSymbolTraceLabel, ConfigurationLexicon.ModAccRMSEVMPerSymbolTrace, AxisType.MaskTrace),
                CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateMaxEVMPerSymbolTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.Symbol, Strings.ModAccMaxEVMPerSymbolTraceLabel, ConfigurationLexicon.ModAccMaximumEVMPerSymbolTrace, AxisType.MaskTrace),
                CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateEVMHighPerSymbolTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.Symbol, Strings.ModAccEVMHighPerSymbolTraceLabel, ConfigurationLexicon.ModAccEVMHighPerSymbolTrace, AxisType.MaskTrace),
                CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateEVMLowPerSymbolTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.Symbol, Strings.ModAccEVMLowPerSymbolTraceLabel, ConfigurationLexicon.ModAccEVMLowPerSymbolTrace, AxisType.MaskTrace),
                CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateRMSMagnitudeErrorPerSymbolTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.Symbol, Strings.ModAccRMSMagnitudeErrorPerSymbolTraceLabel, ConfigurationLexicon.ModAccRMSMagnitudeErrorPerSymbolTrace, AxisType.MaskTrace),
                CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateMaxMagnitudeErrorPerSymbolTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.Symbol, Strings.ModAccMaxMagnitudeErrorPerSymbolTraceLabel, ConfigurationLexicon.ModAccMaximumMagnitudeErrorPerSymbolTrace, AxisType.MaskTrace),
                CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateRMSPhaseErrorPerSymbolTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.Symbol, Strings.ModAccRMSPhaseErrorPerSymbolTraceLabel, ConfigurationLexicon.ModAccRMSPhaseErrorPerSymbolTrace, AxisType.MaskTrace),
                CreateModAccTrace(CreateTraceRepeatedAttributesCollection(CreateMaxPhaseErrorPerSymbolTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.Symbol, Strings.ModAccMaxPhaseErrorPerSymbolTraceLabel, ConfigurationLexicon.ModAccMaximumPhaseErrorPerSymbolTrace, AxisType.MaskTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreateSRSConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccSRSConstellationTraceLabel, ConfigurationLexicon.ModAccSRSConstellationTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(Create16QAMConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAcc16QAMConstellationTraceLabel, ConfigurationLexicon.ModAcc16QAMConstellationTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(Create64QAMConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAcc64QAMConstellationTraceLabel, ConfigurationLexicon.ModAcc64QAMConstellationTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(Create256QAMConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAcc256QAMConstellationTraceLabel, ConfigurationLexicon.ModAcc256QAMConstellationTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(Create1024QAMConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAcc1024QAMConstellationTraceLabel, ConfigurationLexicon.ModAcc1024QAMConstellationTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreateCSRSConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccCSRSConstellationTraceLabel, ConfigurationLexicon.ModAccCSRSConstellationTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePBCHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccPBCHConstellationTraceLabel, ConfigurationLexicon.ModAccPBCHConstellationTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePCFICHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccPCFICHConstellationTraceLabel, ConfigurationLexicon.ModAccPCFICHConstellationTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePDCCHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccPDCCHConstellationTraceLabel, ConfigurationLexicon.ModAccPDCCHConstellationTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePHICHConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccPHICHConstellationTraceLabel, ConfigurationLexicon.ModAccPHICHConstellationTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreatePSSConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccPSSConstellationTraceLabel, ConfigurationLexicon.ModAccPSSConstellationTrace),
                CreateConstellationTrace(CreateTraceRepeatedAttributesCollection(CreateSSSConstellationTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ModAccSSSConstellationTraceLabel, ConfigurationLexicon.ModAccSSSConstellationTrace),
                CreateSpectralFlatnessTrace(CreateTraceRepeatedAttributesCollection(CreateSpectralFlatnessTraceSubblockInstance), subblockNumberOfResourceBlockAttribute, subblockInBandEmissionResourceBlockAttribute, attributesDeterminingTraceAvailability, Strings.ModAccSpectralFlatnessTraceLabel, ConfigurationLexicon.ModAccSpectralFlatnessTrace),
                CreateInBandEmissionsTrace(CreateTraceRepeatedAttributesCollection(CreateInBandEmissionsTraceSubblockInstance), attributesDeterminingTraceAvailability, Strings.ResourceBlock, Strings.ModAccIBETraceLabel, ConfigurationLexicon.ModAccInBandEmissionsTrace),
                CreateSubblockInBandEmissionsTrace(CreateTraceRepeatedAttributesCollection(CreateSubblockInBandEmissionsTraceSubblockInstance), attributesDeterminingTraceAvailability, $"Subblock {Strings.ModAccIBETraceLabel}", ConfigurationLexicon.ModAccSubblockInBandEmissionsTrace),
            };
            // The caller receives the concrete List as an IEnumerable. It is rebuilt on every
            // call, so two calls never return the same trace objects.
            return measurementTraces;
        }

        /// <summary>
        /// Every trace starts from a subblock collection created through this wrapper. Each call
        /// produces a separate collection with its own subblock count and subblock index
        /// attributes. The delegate passed in decides what each subblock index contains.
        /// </summary>
        private static IRepeatedAttributesCollection CreateTraceRepeatedAttributesCollection(RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstanceDelegate)
        {
            // The delegate is forwarded unchanged. The factory calls it once per subblock index,
            // with the collection as parent and the zero-based index.
            return CreateSubblockRepeatedAttributesCollection(createInstanceDelegate);
        }

        #region Subblock
        /// <summary>
        /// Subblock group for the PUSCH constellation. It has no attributes of its own and only
        /// nests a carrier collection built for this subblock index. The index therefore ends up as
        /// the LTEsubblock key in the carrier count and carrier index selectors. Every subblock
        /// group below has this shape except the subblock in-band emission one.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePUSCHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute>{},
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreatePUSCHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the NPUSCH constellation. Its carrier groups use a visibility rule
        /// based on the number of subcarriers, not the number of resource blocks as PUSCH does.
        /// </summary>
        private static IRepeatedAttributeGroup CreateNPUSCHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateNPUSCHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the PSSCH constellation. Its carrier groups are shown only for a
        /// sidelink link direction.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePSSCHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreatePSSCHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the RMS EVM per subcarrier trace. Its carrier groups use only the
        /// measurement and trace enable checks, with no link-direction restriction.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMPerSubcarrierTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMPerSubcarrierTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the maximum EVM per subcarrier trace. Unlike the RMS version, its
        /// carrier groups are limited to uplink or sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxEVMPerSubcarrierTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxEVMPerSubcarrierTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the RMS EVM per slot trace. Like the other RMS EVM traces, its
        /// carrier groups are not filtered by link direction.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMPerSlotTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMPerSlotTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the maximum EVM per slot trace. Its carrier groups are restricted to
        /// uplink or sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxEVMPerSlotTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxEVMPerSlotTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the RMS EVM per symbol trace. Its carrier groups apply only the
        /// enable checks.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the maximum EVM per symbol trace. Its carrier groups are restricted
        /// to uplink or sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxEVMPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxEVMPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the EVM-high per symbol trace. Its carrier groups apply only the
        /// enable checks, as the RMS EVM traces do.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMHighPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMHighPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the EVM-low per symbol trace. It mirrors the EVM-high group, with
        /// only the enable checks on its carrier groups.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMLowPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateEVMLowPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the RMS magnitude error per symbol trace. Its carrier groups use the
        /// EVM units checker and are restricted to uplink or sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateRMSMagnitudeErrorPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateRMSMagnitudeErrorPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the maximum magnitude error per symbol trace. Its carrier groups use
        /// the same units and visibility rules as the RMS magnitude error groups.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxMagnitudeErrorPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxMagnitudeErrorPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the RMS phase error per symbol trace. Its carrier groups report in
        /// degrees through PhaseUnitsChecker.
        /// </summary>
        private static IRepeatedAttributeGroup CreateRMSPhaseErrorPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateRMSPhaseErrorPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the maximum phase error per symbol trace. Its carrier groups report
        /// in degrees and are limited to uplink or sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxPhaseErrorPerSymbolTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateMaxPhaseErrorPerSymbolTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for spectral flatness. Each of its carrier groups holds three spectrum
        /// attributes: the measured trace and its upper and lower limit traces.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSpectralFlatnessTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateSpectralFlatnessTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for carrier-level in-band emission. Each of its carrier groups holds two
        /// waveform attributes: the measured trace and its mask.
        /// </summary>
        private static IRepeatedAttributeGroup CreateInBandEmissionsTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateInBandEmissionsTraceCarrierInstance));
        }

        /// <summary>
        /// The only subblock group that carries its own attribute, with no carrier collection
        /// beneath it. The trace is fetched once per subblock. Its selector comes from the subblock
        /// index attribute of the parent collection, with LTEsubblock set to this index. It is a
        /// point array in decibels with no x-axis unit. It has two legend entries, the emission
        /// trace and its mask, and its visibility rule checks the resource-block bandwidth and the
        /// uplink direction.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSubblockInBandEmissionsTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateXYArrayAttributes(parent.IndexAttribute, index, $"Subblock {Strings.ModAccIBETraceLabel}", AttributeTag.ModAccResourceBlockIndices.ToString(), StaticModeOperations.FetchModAccSubblockInBandEmissionsTrace, new DefaultMetricUnitsChecker(Units.Decibel), CreateBandwidthBasedUplinkTraceStateChecker(BandwidthType.NumberOfResourceBlock), Units.None, new string[] { Strings.ModAccIBETraceLabel, RFmxLteResources.ModAccInBandEmissionMaskPlotLabel }),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { }
            );
        }

        /// <summary>
        /// Subblock group for the SRS constellation. Its carrier groups use the resource-block
        /// bandwidth and uplink visibility rule and pass no legend labels.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSRSConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateSRSConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the PDSCH QPSK constellation. Its carrier groups are shown only for
        /// downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateQPSKConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateQPSKConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the PDSCH 16QAM constellation. Its carrier groups use the downlink
        /// visibility rule.
        /// </summary>
        private static IRepeatedAttributeGroup Create16QAMConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, Create16QAMConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the PDSCH 64QAM constellation. Its carrier groups use the downlink
        /// visibility rule.
        /// </summary>
        private static IRepeatedAttributeGroup Create64QAMConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, Create64QAMConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the PDSCH 256QAM constellation. Its carrier groups use the downlink
        /// visibility rule.
        /// </summary>
        private static IRepeatedAttributeGroup Create256QAMConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, Create256QAMConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the PDSCH 1024QAM constellation. Its carrier groups use the downlink
        /// visibility rule.
        /// </summary>
        private static IRepeatedAttributeGroup Create1024QAMConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, Create1024QAMConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the CSRS constellation. Its carrier groups are shown only for
        /// downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateCSRSConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateCSRSConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the PBCH constellation. Its carrier groups are shown only for
        /// downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePBCHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreatePBCHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the PCFICH constellation. Its carrier groups are shown only for
        /// downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePCFICHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreatePCFICHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the PDCCH constellation. Its carrier groups are shown only for
        /// downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePDCCHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreatePDCCHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the PHICH constellation. Its carrier groups are shown only for
        /// downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePHICHConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreatePHICHConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the PSS constellation. Its carrier groups are shown only for
        /// downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePSSConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreatePSSConstellationTraceCarrierInstance));
        }

        /// <summary>
        /// Subblock group for the SSS constellation. Like the other downlink control and
        /// synchronization channels, its carrier groups use the downlink visibility rule.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSSSConstellationTraceSubblockInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: new List<IDriverAttribute> { },
                childAttributesCollections: CreateTraceCarrierRepeatedAttributesCollection(index, CreateSSSConstellationTraceCarrierInstance));
        }

        #endregion

        #region Carrier
        /// <summary>
        /// Every subblock group builds its carrier level through this wrapper. The subblock index
        /// becomes part of the carrier count and carrier index selectors, so each subblock gets its
        /// own carrier count.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateTraceCarrierRepeatedAttributesCollection(int index, RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstanceDelegate)
        {
            return CreateCarrierRepeatedAttributesCollection(index, createInstanceDelegate);
        }

        /// <summary>
        /// Carrier group for the PUSCH constellation. The parent is the carrier collection, whose
        /// index attribute already holds the signal, result and subblock keys, and the carrier
        /// index is appended to it. It has two legend entries, data and DMRS. Its visibility needs
        /// both the resource-block bandwidth check and the uplink checks.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePUSCHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
            attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAccPUSCHConstellationTraceLabel, AttributeTag.ModAccPUSCHConstellationTrace.ToString(), StaticModeOperations.FetchPUSCHConstellationTrace, CreateBandwidthBasedUplinkTraceStateChecker(BandwidthType.NumberOfResourceBlock),
            new string[] { RFmxLteResources.DataConstellation, RFmxLteResources.DMRSConstellation }),
            childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the NPUSCH constellation. It matches PUSCH, including the data and
        /// DMRS legends, except that the bandwidth check uses the number of subcarriers.
        /// </summary>
        private static IRepeatedAttributeGroup CreateNPUSCHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAccNPUSCHConstellationTraceLabel, AttributeTag.ModAccNPUSCHConstellationTrace.ToString(), StaticModeOperations.FetchNPUSCHConstellationTrace, CreateBandwidthBasedUplinkTraceStateChecker(BandwidthType.NumberOfSubcarrier),
                new string[] { RFmxLteResources.DataConstellation, RFmxLteResources.DMRSConstellation }),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the PSSCH constellation. It has data and DMRS legends and no bandwidth
        /// check. Visibility depends only on the enable checks and a sidelink direction.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePSSCHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAccPSSCHConstellationTraceLabel, AttributeTag.ModAccPSSCHConstellationTrace.ToString(), StaticModeOperations.FetchPSSCHConstellationTrace, CreateSidelinkTraceStateChecker(),
                new string[] { RFmxLteResources.DataConstellation, RFmxLteResources.DMRSConstellation }),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for RMS EVM per subcarrier. It is a float waveform whose units follow the
        /// EVM unit attribute. Its visibility uses only the measurement and trace enable checks, so
        /// it can appear for any link direction.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMPerSubcarrierTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateWaveformTraceAttributes(parent.IndexAttribute, index, Strings.ModAccRMSEVMPerSubcarrierTraceLabel, AttributeTag.ModAccRMSEVMPerSubcarrierTrace.ToString(), StaticModeOperations.FetchModAccRMSEVMPerSubcarrierTrace, EVMUnitsChecker, CreateMeasurementTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for maximum EVM per subcarrier. It is the same as the RMS version except
        /// that visibility also requires uplink or sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxEVMPerSubcarrierTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateWaveformTraceAttributes(parent.IndexAttribute, index, Strings.ModAccMaxEVMPerSubcarrierTraceLabel, AttributeTag.ModAccMaximumEVMPerSubcarrierTrace.ToString(), StaticModeOperations.FetchModAccMaximumEVMPerSubcarrierTrace, EVMUnitsChecker, CreateUplinkOrSidelinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for RMS EVM per slot. It has EVM units and only the enable checks.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMPerSlotTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateWaveformTraceAttributes(parent.IndexAttribute, index, Strings.ModAccRMSEVMPerSlotTraceLabel, AttributeTag.ModAccRMSEVMPerSlotTrace.ToString(), StaticModeOperations.FetchModAccRMSEVMPerSlotTrace, EVMUnitsChecker, CreateMeasurementTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for maximum EVM per slot. It has EVM units and is restricted to uplink or
        /// sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxEVMPerSlotTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateWaveformTraceAttributes(parent.IndexAttribute, index, Strings.ModAccMaxEVMPerSlotTraceLabel, AttributeTag.ModAccMaximumEVMPerSlotTrace.ToString(), StaticModeOperations.FetchModAccMaximumEVMPerSlotTrace, EVMUnitsChecker, CreateUplinkOrSidelinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for RMS EVM per symbol. It has EVM units and only the enable checks.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateWaveformTraceAttributes(parent.IndexAttribute, index, Strings.ModAccRMSEVMPerSymbolTraceLabel, AttributeTag.ModAccRMSEVMPerSymbolTrace.ToString(), StaticModeOperations.FetchModAccRMSEVMPerSymbolTrace, EVMUnitsChecker, CreateMeasurementTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for maximum EVM per symbol. It has EVM units and is restricted to uplink
        /// or sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxEVMPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateWaveformTraceAttributes(parent.IndexAttribute, index, Strings.ModAccMaxEVMPerSymbolTraceLabel, AttributeTag.ModAccMaximumEVMPerSymbolTrace.ToString(), StaticModeOperations.FetchModAccMaximumEVMPerSymbolTrace, EVMUnitsChecker, CreateUplinkOrSidelinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for EVM-high per symbol. It has EVM units and, like the RMS EVM traces,
        /// only the enable checks.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMHighPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateWaveformTraceAttributes(parent.IndexAttribute, index, Strings.ModAccEVMHighPerSymbolTraceLabel, AttributeTag.ModAccEVMHighPerSymbolTrace.ToString(), StaticModeOperations.FetchModAccEVMHighPerSymbolTrace, EVMUnitsChecker, CreateMeasurementTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for EVM-low per symbol. It has the same units and visibility as EVM-high.
        /// </summary>
        private static IRepeatedAttributeGroup CreateEVMLowPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateWaveformTraceAttributes(parent.IndexAttribute, index, Strings.ModAccEVMLowPerSymbolTraceLabel, AttributeTag.ModAccEVMLowPerSymbolTrace.ToString(), StaticModeOperations.FetchModAccEVMLowPerSymbolTrace, EVMUnitsChecker, CreateMeasurementTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for RMS magnitude error per symbol. Its units follow the EVM unit
        /// attribute, and it is restricted to uplink or sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateRMSMagnitudeErrorPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateWaveformTraceAttributes(parent.IndexAttribute, index, Strings.ModAccRMSMagnitudeErrorPerSymbolTraceLabel, AttributeTag.ModAccRMSMagnitudeErrorPerSymbolTrace.ToString(), StaticModeOperations.FetchModAccRMSMagnitudeErrorPerSymbolTrace, EVMUnitsChecker, CreateUplinkOrSidelinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for maximum magnitude error per symbol. It has the same units and
        /// visibility as the RMS magnitude error group.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxMagnitudeErrorPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateWaveformTraceAttributes(parent.IndexAttribute, index, Strings.ModAccMaxMagnitudeErrorPerSymbolTraceLabel, AttributeTag.ModAccMaximumMagnitudeErrorPerSymbolTrace.ToString(), StaticModeOperations.FetchModAccMaximumMagnitudeErrorPerSymbolTrace, EVMUnitsChecker, CreateUplinkOrSidelinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for RMS phase error per symbol. It is fixed to degrees through
        /// PhaseUnitsChecker and restricted to uplink or sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateRMSPhaseErrorPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateWaveformTraceAttributes(parent.IndexAttribute, index, Strings.ModAccRMSPhaseErrorPerSymbolTraceLabel, AttributeTag.ModAccRMSPhaseErrorPerSymbolTrace.ToString(), StaticModeOperations.FetchModAccRMSPhaseErrorPerSymbolTrace, PhaseUnitsChecker, CreateUplinkOrSidelinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for maximum phase error per symbol. It is fixed to degrees and restricted
        /// to uplink or sidelink.
        /// </summary>
        private static IRepeatedAttributeGroup CreateMaxPhaseErrorPerSymbolTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateWaveformTraceAttributes(parent.IndexAttribute, index, Strings.ModAccMaxPhaseErrorPerSymbolTraceLabel, AttributeTag.ModAccMaximumPhaseErrorPerSymbolTrace.ToString(), StaticModeOperations.FetchModAccMaximumPhaseErrorPerSymbolTrace, PhaseUnitsChecker, CreateUplinkOrSidelinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for in-band emission. It holds two waveform attributes under the same
        /// carrier selector: the measured trace first, then the mask appended after it.
        /// </summary>
        private static IRepeatedAttributeGroup CreateInBandEmissionsTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The measured emission trace, in decibels. It uses a new units checker and a new
            // state checker rather than a shared instance.
            List<IDriverAttribute> inBandEmissionTraceAttributes = CreateWaveformTraceAttributes(parent.IndexAttribute, index, Strings.ModAccIBETraceLabel, AttributeTag.ModAccInBandEmissionsTrace.ToString(), StaticModeOperations.FetchModAccInBandEmissionsTrace, new DefaultMetricUnitsChecker(Units.Decibel), CreateUplinkOrSidelinkTraceStateChecker());
            // The mask trace is added after the measured trace, so the group's attribute order is
            // always trace, then mask. It uses the same selector, units and visibility rule.
            inBandEmissionTraceAttributes.AddRange(CreateWaveformTraceAttributes(parent.IndexAttribute, index, RFmxLteResources.ModAccInBandEmissionMaskPlotLabel, AttributeTag.ModAccInBandEmissionsMaskTrace.ToString(),
                StaticModeOperations.FetchModAccInBandEmissionsMaskTrace, new DefaultMetricUnitsChecker(Units.Decibel), CreateUplinkOrSidelinkTraceStateChecker()));
            // This group has no child collections, because carrier groups are the bottom of the
            // hierarchy.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes: inBandEmissionTraceAttributes, childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for spectral flatness. It holds three spectrum attributes under the same
        /// carrier selector: the measured trace, the upper limit and the lower limit, in that
        /// order.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSpectralFlatnessTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The measured spectral flatness spectrum, in decibels. It is visible only for uplink
            // or sidelink.
            List<IDriverAttribute> spectralFlatnessTraceAttributes = CreateSpectrumTraceAttributes(parent.IndexAttribute, index, Strings.ModAccSpectralFlatnessTraceLabel, AttributeTag.ModAccSpectralFlatnessTrace.ToString(), StaticModeOperations.FetchSpectralFlatnessSpectrumTrace, new DefaultMetricUnitsChecker(Units.Decibel), CreateUplinkOrSidelinkTraceStateChecker());
            // The upper limit trace is appended second, with the same units and visibility as the
            // measured trace.
            spectralFlatnessTraceAttributes.AddRange(CreateSpectrumTraceAttributes(parent.IndexAttribute, index, RFmxLteResources.ModAccSpectralFlatnessUpperMaskPlotLabel, AttributeTag.ModAccSpectralFlatnessUpperLimitTrace.ToString(), StaticModeOperations.FetchSpectralFlatnessUpperLimitTrace, new DefaultMetricUnitsChecker(Units.Decibel), CreateUplinkOrSidelinkTraceStateChecker()));
            // The lower limit trace is appended last, so the attribute order is always measured,
            // upper, lower.
            spectralFlatnessTraceAttributes.AddRange(CreateSpectrumTraceAttributes(parent.IndexAttribute, index, RFmxLteResources.ModAccSpectralFlatnessLowerMaskPlotLabel, AttributeTag.ModAccSpectralFlatnessLowerLimitTrace.ToString(), StaticModeOperations.FetchSpectralFlatnessLowerLimitTrace, new DefaultMetricUnitsChecker(Units.Decibel), CreateUplinkOrSidelinkTraceStateChecker()));
            // These carrier attributes are the leaves of the spectral flatness hierarchy, so no
            // child collections are given.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes: spectralFlatnessTraceAttributes, childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the SRS constellation. No legend labels are passed, so the helper
        /// falls back to an empty legend list. Visibility uses the resource-block bandwidth and
        /// uplink checks.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSRSConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAccSRSConstellationTraceLabel, AttributeTag.ModAccSRSConstellationTrace.ToString(), StaticModeOperations.FetchSRSConstellationTrace, CreateBandwidthBasedUplinkTraceStateChecker(BandwidthType.NumberOfResourceBlock)),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the PDSCH QPSK constellation. It is fetched through the PDSCH QPSK
        /// delegate, visible only for downlink, and has no legend labels.
        /// </summary>
        private static IRepeatedAttributeGroup CreateQPSKConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAccQPSKConstellationTraceLabel, AttributeTag.ModAccPDSCHQPSKConstellationTrace.ToString(), StaticModeOperations.FetchPDSCHQPSKConstellationTrace, CreateDownlinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the PDSCH 16QAM constellation. It is visible only for downlink and has
        /// no legend labels.
        /// </summary>
        private static IRepeatedAttributeGroup Create16QAMConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAcc16QAMConstellationTraceLabel, AttributeTag.ModAccPDSCH16QAMConstellationTrace.ToString(), StaticModeOperations.FetchPDSCH16QAMConstellationTrace, CreateDownlinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the PDSCH 64QAM constellation. It is visible only for downlink.
        /// </summary>
        private static IRepeatedAttributeGroup Create64QAMConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAcc64QAMConstellationTraceLabel, AttributeTag.ModAccPDSCH64QAMConstellationTrace.ToString(), StaticModeOperations.FetchPDSCH64QAMConstellationTrace, CreateDownlinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the PDSCH 256QAM constellation. It is visible only for downlink.
        /// </summary>
        private static IRepeatedAttributeGroup Create256QAMConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAcc256QAMConstellationTraceLabel, AttributeTag.ModAccPDSCH256QAMConstellationTrace.ToString(), StaticModeOperations.FetchPDSCH256QAMConstellationTrace, CreateDownlinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the PDSCH 1024QAM constellation. It is visible only for downlink.
        /// </summary>
        private static IRepeatedAttributeGroup Create1024QAMConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAcc1024QAMConstellationTraceLabel, AttributeTag.ModAccPDSCH1024QAMConstellationTrace.ToString(), StaticModeOperations.FetchPDSCH1024QAMConstellationTrace, CreateDownlinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the CSRS constellation. It is visible only for downlink and has no
        /// legend labels.
        /// </summary>
        private static IRepeatedAttributeGroup CreateCSRSConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAccCSRSConstellationTraceLabel, AttributeTag.ModAccCSRSConstellationTrace.ToString(), StaticModeOperations.FetchCSRSConstellationTrace, CreateDownlinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the PBCH constellation. It is visible only for downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePBCHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAccPBCHConstellationTraceLabel, AttributeTag.ModAccPBCHConstellationTrace.ToString(), StaticModeOperations.FetchPBCHConstellationTrace, CreateDownlinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the PCFICH constellation. It is visible only for downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePCFICHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAccPCFICHConstellationTraceLabel, AttributeTag.ModAccPCFICHConstellationTrace.ToString(), StaticModeOperations.FetchPCFICHConstellationTrace, CreateDownlinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the PDCCH constellation. It is visible only for downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePDCCHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAccPDCCHConstellationTraceLabel, AttributeTag.ModAccPDCCHConstellationTrace.ToString(), StaticModeOperations.FetchPDCCHConstellationTrace, CreateDownlinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the PHICH constellation. It is visible only for downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePHICHConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAccPHICHConstellationTraceLabel, AttributeTag.ModAccPHICHConstellationTrace.ToString(), StaticModeOperations.FetchPHICHConstellationTrace, CreateDownlinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the PSS constellation. It is visible only for downlink.
        /// </summary>
        private static IRepeatedAttributeGroup CreatePSSConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAccPSSConstellationTraceLabel, AttributeTag.ModAccPSSConstellationTrace.ToString(), StaticModeOperations.FetchPSSConstellationTrace, CreateDownlinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }

        /// <summary>
        /// Carrier group for the SSS constellation. It is visible only for downlink and has no
        /// legend labels.
        /// </summary>
        private static IRepeatedAttributeGroup CreateSSSConstellationTraceCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                attributes: CreateConstellationTraceAttributes(parent.IndexAttribute, index, Strings.ModAccSSSConstellationTraceLabel, AttributeTag.ModAccSSSConstellationTrace.ToString(), StaticModeOperations.FetchSSSConstellationTrace, CreateDownlinkTraceStateChecker()),
                childAttributesCollections: new List<IRepeatedAttributesCollection> { });
        }
        #endregion

        #region Helper Methods

        #region Attribute Creation
        /// <summary>
        /// Builds the top level of a trace hierarchy. The parent index attribute is the subblock
        /// count for the signal, and the index attribute selects a subblock. The factory then calls
        /// the delegate once per subblock index. With the default count of 1, one subblock group is
        /// created, for index 0.
        /// </summary>
        private static IRepeatedAttributesCollection CreateSubblockRepeatedAttributesCollection(RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstanceDelegate)
        {
            // The subblock count attribute. Its selector holds only the signal key. It defaults to
            // 1 and accepts values from 1 to int.MaxValue, so a count of zero is outside its
            // limits. It is not cacheable and updates once per session.
            IRFmxAttribute subblockIndex = AttributeFactory.CreateIntegerCoercibleAttribute(
                    access: AttributeAccess.InputOutput,
                    updateBehavior: UpdateBehavior.AutoUpdatePerSession,
                    tag: NumberOfSubblocksAttributeId,
                    selectorString: new Dictionary<string, int>() { { SignalSpecifier, 0 } },
                    isPublic: true,
                    isCacheable: false,
                    displayName: "Number of Subblocks",
                    aliases: AttributeTag.ModAccNumberOfSubblocks.ToString(),
                    folderKey: SubblockFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: 1,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                    limits: new Range(1, int.MaxValue),
                    isArray: true);
            // The subblock index attribute is an enum of long whose only defined choice is 0. It
            // resets rather than auto-updating. Its selector holds the signal and result keys,
            // which the subblock-level in-band emission trace extends with LTEsubblock.
            return RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                parentIndexAttribute: subblockIndex,
                indexAttribute: AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.InputOutput,
                    UpdateBehavior.Resetting,
                    0,
                    new Dictionary<string, int>()
                    {
                    { SignalSpecifier, 0 },
                    { ResultSpecifier, 0 } },
                    false,
                    false,
                    "Subblock Index",
                    AttributeTag.ModAccSubblockIndex.ToString(),
                    SubblockFolder,
                    new DefaultStateChecker(),
                    new Dictionary<long, string>() { { 0L, "0" } },
                    0L,
                    true,
                    false),
                createRepeatedAttributeGroup: createInstanceDelegate);
        }

        /// <summary>
        /// Builds the carrier level for one subblock. The subblock index goes into both the carrier
        /// count selector and the carrier index selector. For example, index 2 gives a count
        /// selector of LTESignal 0 and LTEsubblock 2, so each subblock has a separate carrier
        /// count. The result is a one-element list because groups take a list of child collections.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierRepeatedAttributesCollection(int index, RepeatedAttributesCollectionFactory.CreateInstanceDelegate createCarrierInstance)
        {
            return new List<IRepeatedAttributesCollection>()
            {
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    parentIndexAttribute: AttributeFactory.CreateIntegerCoercibleAttribute(
                        access: AttributeAccess.InputOutput,
                        updateBehavior: UpdateBehavior.AutoUpdatePerSession,
                        tag: NumberOfComponentCarriersAttributeId,
                        selectorString: new Dictionary<string, int>()
                        {
                        { SignalSpecifier, 0 }, { SubblockSpecifier, index } },
                        isPublic: true,
                        isCacheable: false,
                        displayName: "Number of Component Carriers",
                        aliases: AttributeTag.ModAccNumberOfComponentCarriers.ToString(),
                        folderKey: CarrierFolder,
                        stateChecker: new DefaultStateChecker(),
                        defaultValue: 1,
                        unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                        limits: new Range(1, int.MaxValue),
                        isArray: true),
                    indexAttribute: AttributeFactory.CreateEnumAttribute<long>(
                        AttributeAccess.InputOutput,
                        UpdateBehavior.Resetting,
                        0,
                        new Dictionary<string, int>()
                        {
                        { SignalSpecifier, 0 },
                        { ResultSpecifier, 0 },
                        { SubblockSpecifier, index } },
                        false,
                        false,
                        "Component Carrier Index",
                        AttributeTag.ModAccComponentCarrierIndex.ToString(),
                        CarrierFolder,
                        new DefaultStateChecker(),
                        new Dictionary<long, string>() { { 0L, "0" } },
                        0L,
                        true,
                        false),
                    createRepeatedAttributeGroup: createCarrierInstance)
            };
        }

        /// <summary>
        /// Builds the single complex constellation attribute for one carrier. Its selector is the
        /// parent carrier index attribute's selector with LTEcarrier set to index. For example,
        /// subblock 1 and carrier 0 give LTESignal 0, LTEResult 0, LTEsubblock 1 and LTEcarrier 0.
        /// It is output-only, has no units, and uses tag 0 with the trace tag as its alias.
        /// </summary>
        private static List<IDriverAttribute> CreateConstellationTraceAttributes(IDriverAttribute parentIndexAttribute, int index, string label, string traceTag, AttributeFactory.FetchComplexTraceArrayDelegate fetchcomplexTraceArrayDelegate, IStateChecker stateChecker, IEnumerable<string> plotLegendLabels = null)
        {
            // Callers that pass no legend labels get an empty sequence, so the attribute factory
            // never receives null legends.
            plotLegendLabels = plotLegendLabels ?? Enumerable.Empty<string>();
            // The same selector goes to both the attribute and its
            // SubblockCarrierSelectorStringsBuilder, so the two always refer to the same subblock
            // and carrier.
            var newSelectorString = parentIndexAttribute.AppendSelectorString(CarrierSpecifier, index);
            return new List<IDriverAttribute>()
            {
                AttributeFactory.CreateComplexSingleArrayAttribute(
                    access: AttributeAccess.Output,
                    updateBehavior: UpdateBehavior.AutoUpdatePerSession,
                    tag: 0,
                    selectorString: newSelectorString,
                    isPublic: true,
                    displayName: label,
                    aliases: traceTag,
                    folderKey: CarrierFolder,
                    stateChecker: stateChecker,
                    selectorStringsBuilder: new SubblockCarrierSelectorStringsBuilder(newSelectorString),
                    fetchComplexTraceArrayDelegate: fetchcomplexTraceArrayDelegate,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                    pointPropertyPlotLegends: plotLegendLabels)
            };
        }

        /// <summary>
        /// Builds a point-array attribute at subblock level. It appends LTEsubblock, not
        /// LTEcarrier, to the parent's selector, and files the attribute under the Subblock folder.
        /// Unlike the constellation helper, it takes units, an x-axis unit and legend labels from
        /// the caller, and the legend labels are passed on without a null fallback.
        /// </summary>
        private static List<IDriverAttribute> CreateXYArrayAttributes(IDriverAttribute parentIndexAttribute, int index, string label, string traceTag, AttributeFactory.FetchPointArrayDelegate fetchPointArrayDelegate, IUnitsChecker unitsChecker, IStateChecker stateChecker, Units unit, IEnumerable<string> plotLegendLabels)
        {
            // The parent here is the subblock index attribute, whose selector has only the signal
            // and result keys. Appending the subblock index gives, for index 1, LTESignal 0,
            // LTEResult 0 and LTEsubblock 1.
            var newSelectorString = parentIndexAttribute.AppendSelectorString(SubblockSpecifier, index);
            return new List<IDriverAttribute>()
            {
                AttributeFactory.CreatePointWaveformArrayAttribute(
                    access: AttributeAccess.Output,
                    updateBehavior: UpdateBehavior.AutoUpdatePerSession,
                    tag: 0,
                    selectorString: newSelectorString,
                    isPublic: true,
                    displayName: label,
                    aliases: traceTag,
                    folderKey: SubblockFolder,
                    stateChecker: stateChecker,
                    selectorStringsBuilder: new SubblockCarrierSelectorStringsBuilder(newSelectorString),
                    fetchPointArrayDelegate: fetchPointArrayDelegate,
                    unitsChecker: unitsChecker,
                    unit: unit,
                    pointPropertyPlotLegends: plotLegendLabels)
            };
        }

        /// <summary>
        /// Builds one float waveform attribute per carrier, with LTEcarrier appended to the
        /// parent's selector. The unit is always Units.ResourceBlock for every caller. The
        /// attribute reports NaN when disabled. Unlike the constellation and point-array helpers,
        /// it passes no selector-strings builder.
        /// </summary>
        private static List<IDriverAttribute> CreateWaveformTraceAttributes(IDriverAttribute parentIndexAttribute, int index, string label, string traceTag, AttributeFactory.FetchAnalogWaveformDelegate fetchAnalogWaveformDelegate, IUnitsChecker unitsChecker, IStateChecker stateChecker)
        {
            var newSelectorString = parentIndexAttribute.AppendSelectorString(CarrierSpecifier, index);
            return new List<IDriverAttribute>()
            {
                AttributeFactory.CreateFloatWaveformAttribute(
                    access: AttributeAccess.Output,
                    updateBehavior: UpdateBehavior.AutoUpdatePerSession,
                    tag: 0,
                    selectorString: newSelectorString,
                    isPublic: true,
                    displayName: label,
                    aliases: traceTag,
                    folderKey: CarrierFolder,
                    stateChecker: stateChecker,
                    fetchAnalogWaveformDelegate: fetchAnalogWaveformDelegate,
                    unitsChecker: unitsChecker,
                    unit: Units.ResourceBlock,
                    valueIfDisabled: double.NaN),
            };
        }

        /// <summary>
        /// Builds one float spectrum attribute per carrier. It uses the same carrier selector rule
        /// as the waveform helper. It takes no explicit unit, no disabled value and no
        /// selector-strings builder, so only the units checker and state checker come from the
        /// caller.
        /// </summary>
        private static List<IDriverAttribute> CreateSpectrumTraceAttributes(IDriverAttribute parentIndexAttribute, int index, string label, string traceTag, AttributeFactory.FetchSpectrumDelegate fetchSpectrumDelegate, IUnitsChecker unitsChecker, IStateChecker stateChecker)
        {
            var newSelectorString = parentIndexAttribute.AppendSelectorString(CarrierSpecifier, index);
            return new List<IDriverAttribute>()
            {
                AttributeFactory.CreateFloatSpectrumAttribute(
                    access: AttributeAccess.Output,
                    updateBehavior: UpdateBehavior.AutoUpdatePerSession,
                    tag: 0,
                    selectorString: newSelectorString,
                    isPublic: true,
                    displayName: label,
                    aliases: traceTag,
                    folderKey: CarrierFolder,
                    stateChecker: stateChecker,
                    fetchSpectrumDelegate: fetchSpectrumDelegate,
                    unitsChecker: unitsChecker)
            };
        }

        #endregion

        #region StateCheckers
        /// <summary>
        /// Create a list of attributes that determine if a trace would be enabled in the RFmx.
        /// </summary>
        /// <param name="modeAttributes">List of mode attribtues for traces.</param>
        /// <returns>An enumeration of attributes.</returns>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            // The entries keep this order: measurement enabled, trace enabled, link direction. The
            // list is built from lookups on the mode attributes, so it is only as complete as the
            // collection passed in.
            return new List<IDriverAttribute>()
            {
                modeAttributes.GetAttributeFromTag(MeasurementEnabledTag),
                modeAttributes.GetAttributeFromTag(MeasurementTraceEnabledTag),
                modeAttributes.GetAttributeFromTag(LinkDirectionTag),
            };
        }

        /// <summary>
        /// Every link-direction and bandwidth checker below includes one of these, so no trace
        /// built here has a state rule that skips the measurement and trace enable attributes. Each
        /// call creates a new instance.
        /// </summary>
        private static MeasurementTraceStateChecker CreateMeasurementTraceStateChecker()
        {
            return new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag);
        }

        /// <summary>
        /// Pairs the enable checker with an uplink-only direction checker. It is used only inside
        /// the bandwidth-based checker, so PUSCH, NPUSCH, SRS and subblock in-band emission get it
        /// together with the bandwidth test.
        /// </summary>
        private static IStateChecker CreateUplinkTraceStateChecker()
        {
            return new VisibilityStateChecker(
                        new List<IStateChecker>() {
                            CreateMeasurementTraceStateChecker(),
                            new LinkDirectionStateChecker(LinkDirectionTag, RFmxLinkDirection.Uplink)
                        }
                    );
        }

        /// <summary>
        /// Pairs the enable checker with a downlink-only direction checker. It is used for the
        /// PDSCH QAM and QPSK, CSRS, PBCH, PCFICH, PDCCH, PHICH, PSS and SSS constellations.
        /// </summary>
        private static IStateChecker CreateDownlinkTraceStateChecker()
        {
            return new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    CreateMeasurementTraceStateChecker(),
                    new LinkDirectionStateChecker(LinkDirectionTag, RFmxLinkDirection.Downlink)
                }
            );
        }

        /// <summary>
        /// Pairs the enable checker with a sidelink-only direction checker. It is used only for the
        /// PSSCH constellation.
        /// </summary>
        private static IStateChecker CreateSidelinkTraceStateChecker()
        {
            return new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    CreateMeasurementTraceStateChecker(),
                    new LinkDirectionStateChecker(LinkDirectionTag, RFmxLinkDirection.Sidelink)
                }
            );
        }

        /// <summary>
        /// Pairs the enable checker with a direction checker that accepts either uplink or
        /// sidelink. It is used for maximum EVM, magnitude error, phase error, in-band emission and
        /// spectral flatness.
        /// </summary>
        private static IStateChecker CreateUplinkOrSidelinkTraceStateChecker()
        {
            return new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    CreateMeasurementTraceStateChecker(),
                    new LinkDirectionStateChecker(
                        LinkDirectionTag,
                        new List<RFmxLinkDirection>() { RFmxLinkDirection.Uplink, RFmxLinkDirection.Sidelink})
                }
            );
        }

        /// <summary>
        /// Combines a bandwidth check on the first carrier of the first subblock with the uplink
        /// checker. The bandwidth type passed in is NumberOfResourceBlock for PUSCH, SRS and
        /// subblock in-band emission, and NumberOfSubcarrier for NPUSCH.
        /// </summary>
        private static IStateChecker CreateBandwidthBasedUplinkTraceStateChecker(BandwidthType bandwidthType)
        {
            return new VisibilityStateChecker(
                new List<IStateChecker>()
                {
                    new CCBandwidthBasedVisibilityStateChecker(ComponentCarrierBandwidthAtFirstSubblockFirstCarrierTag, bandwidthType),
                    CreateUplinkTraceStateChecker()
                }
            );
        }
        #endregion

        #endregion
    }
}
