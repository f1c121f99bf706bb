/*
 * Builds the read-only result attributes for an LTE modulation-accuracy measurement as a two-level
 * tree: a repeated collection of subblocks, each holding subblock-level results plus a nested
 * repeated collection of component carriers, and each carrier holding the per-carrier results.
 * CreateResultsCollections is the entry point. It hands CreateSubblockResultsInstance to the
 * collection factory as the per-index builder. That builder reaches CreateCarrierResultsGroup for
 * the nested carrier collection, which in turn is given CreateCarrierResultsInstance as its own
 * builder. Each attribute is addressed by a selector mapping of string keys to integers, so the
 * subblock or carrier index passed into a builder ends up in the mappings of the attributes it
 * creates. Visibility comes from state checkers built fresh by the private factories at the
 * bottom, which combine a measurement-enabled check, a link-direction check and, for some results,
 * a component-carrier bandwidth check.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc.Internal
{
    /// <summary>
    /// Stateless apart from the readonly tag strings and string constants, so every public builder
    /// can be called repeatedly and returns newly built attribute objects each time; nothing built
    /// by one call is shared with another call. The builders only pass the index they receive into
    /// selector mappings and never range-check it themselves.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Enum tag rendered once to its member-name string at type initialisation. Every
        /// MeasurementResultStateChecker made by CreateMeasurementResultsStateChecker receives this
        /// same string, so all measurement-enabled checks in the tree, whether standalone or nested
        /// inside a composite checker, key off one attribute tag. Changing it moves every result's
        /// visibility at once.
        /// </summary>
        private static readonly string MeasurementEnabledTag = AttributeTag.LTEModAccMeasurementEnabled.ToString();
        /// <summary>
        /// Shared by every LinkDirectionStateChecker built here: the single-direction uplink,
        /// downlink and sidelink checkers at the bottom, and the list-based uplink-or-sidelink
        /// checker in CreateCarrierResults. All direction-dependent visibility therefore reads the
        /// same result attribute, and a wrong tag here would affect all three directions together.
        /// </summary>
        private static readonly string LinkDirectionTag = AttributeTag.LTEModAccResultLinkDirection.ToString();
        /// <summary>
        /// Folder for everything at subblock level: the subblock count, the active subblock index
        /// and the two subblock result attributes. Carrier-level count, index and results use
        /// CarrierFolder instead, so the folder split mirrors the tree's two levels.
        /// </summary>
        private const string SubblockFolder = "Subblock";
        private const string CarrierFolder = "Carrier";
        /// <summary>
        /// Selector key mapped to 0 in every literal selector mapping in this class, at both
        /// subblock and carrier level, so all attributes built here address signal instance 0.
        /// </summary>
        private const string SignalKey = "LTESignal";
        /// <summary>
        /// Selector key mapped to 0 wherever it appears. It is present in the subblock index enum,
        /// the carrier index enum and the subblock result attributes. It is absent from the
        /// subblock and carrier count attributes, which carry only the signal key, plus the
        /// subblock key for the carrier count.
        /// </summary>
        private const string ResultKey = "LTEResult";
        /// <summary>
        /// Carries the subblock index on the two subblock result attributes. It differs from
        /// SubblockKey, which the carrier count and carrier index enum use for the same index. The
        /// two strings differ in spelling and in letter case ("LTEsubblock" with a lowercase s),
        /// and the dictionaries use the default case-sensitive string comparer, so each must be
        /// kept exactly as written.
        /// </summary>
        private const string SubblockResultKey = "LTEsubblockResult";
        /// <summary>
        /// Subblock key for the carrier-level count and active carrier index. For subblock 2 their
        /// mappings come out as LTESignal 0 and LTEsubblock 2, with LTEResult 0 added only for the
        /// enum.
        /// </summary>
        private const string SubblockKey = "LTEsubblock";
        /// <summary>
        /// Appended with the carrier index through AttributeUtility.AppendSelectorString onto the
        /// carrier collection's index attribute for every per-carrier result, instead of being
        /// written into a literal dictionary like the other keys.
        /// </summary>
        private const string CarrierResultKey = "LTEcarrierResult";

        /// <summary>
        /// Returns a list holding exactly one repeated collection, the subblock collection, typed
        /// as IEnumerable so callers only enumerate it. Everything below subblock level is built
        /// lazily through the builder delegate passed to the collection factory, not by this
        /// method. Each call produces a new collection with a new count attribute, index attribute
        /// and state checker.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // One checker instance is shared by the subblock count attribute and the active
            // subblock index attribute, so both become visible or hidden together on the
            // measurement-enabled flag. Neither is gated on link direction: subblock navigation
            // stays available for uplink, downlink and sidelink results alike.
            MeasurementResultStateChecker measurementStateChecker = CreateMeasurementResultsStateChecker();

            // Built with the default capacity; the block below adds the only entry. The braces
            // around that block only scope its local variables, so another collection could be
            // added as a sibling block without name clashes.
            var collections = new List<IRepeatedAttributesCollection>();

            // Results Subblock[]
            {
                // Read-only integer count that serves as the collection's index attribute: how
                // many subblocks exist. The range checker confines it to 1 through int.MaxValue
                // with a default of 1, so the collection never starts empty and a zero count is
                // out of range. Its mapping holds only the signal key, whereas the index enum
                // below also carries the result key, so the count and the active index are
                // addressed through different selector mappings.
                var indexAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.ValueNotSelectorDependent,
                    3145763,
                    selectorMapping: new Dictionary<string, int>() { { SignalKey, 0 } },
                    createSessionLongGroup: true,
                    isPublic: true,
                    displayName: "Number of Subblocks",
                    tag: AttributeTag.SubblockTag.ToString(),
                    folder: SubblockFolder,
                    stateChecker: measurementStateChecker,
                    defaultValue: 1L,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                    rangeChecker: new Range(1L, int.MaxValue),
                    isInteractive: true);
                // Pairs the count with an enum attribute for the active subblock and with the
                // builder delegate. The enum table starts with a single entry, 0 labelled "0",
                // matching the default count of 1 and the enum's default of 0. The enum is created
                // with coerce set to true, is not interactive, and does not create a session-long
                // group, unlike the count. The method group CreateSubblockResultsInstance is
                // converted to the factory's delegate type, so its parameters must stay (parent
                // collection, int index).
                collections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    indexAttribute,
                    AttributeFactory.CreateEnumAttribute(
                        AttributeAccess.ReadOnly,
                        UpdateBehavior.SelectorDependent,
                        0,
                        selectorMapping: new Dictionary<string, int>() { { SignalKey, 0 }, { ResultKey, 0 } },
                        createSessionLongGroup: false,
                        isPublic: true,
                        displayName: "Subblock Index",
                        tag: AttributeTag.ActiveSubblockTag.ToString(),
                        folder: SubblockFolder,
                        stateChecker: measurementStateChecker,
                        enumTable: new Dictionary<long, string>() { { 0L, "0" } },
                        defaultValue: 0L,
                        coerce: true,
                        isInteractive: false),
                    CreateSubblockResultsInstance));
            }

            // The caller receives the list object itself; it is not wrapped read-only, but it is
            // not kept anywhere in this class either.
            return collections;
        }

        /// <summary>
        /// Builder for one subblock: its own result attributes plus the nested carrier collection,
        /// combined into a single repeated group. The index is used directly as the subblock
        /// selector value. For index 1 the two subblock results map LTESignal 0, LTEResult 0 and
        /// LTEsubblockResult 1, while the nested carrier count maps LTESignal 0 and LTEsubblock 1.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSubblockResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Attribute creation comes first, but the two calls share nothing, so their order does
            // not change the result.
            List<IDriverAttribute> attributes = CreateSubblockResults(index);
            // The carrier collection is keyed by this same subblock index. That is how carriers
            // under different subblocks get distinct selector mappings even though the carrier
            // builder itself only ever sees the carrier index.
            List<IRepeatedAttributesCollection> groups = CreateSubblockResultsCollections(parent, index);
            // The group holds the subblock's flat attributes and its child collections side by
            // side; the carrier list nests a further repeated level beneath this group.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, groups);
        }

        /// <summary>
        /// Builder for one component carrier, handed to the carrier collection as its per-index
        /// delegate. It receives only the carrier index, so the subblock index can reach the
        /// carrier results only through parent.IndexAttribute, the carrier count built with
        /// LTESignal 0 and LTEsubblock set to the subblock index. Carriers are leaves of the tree.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The parent's index attribute is passed on so that each carrier result's selector
            // mapping can be derived from it together with CarrierResultKey and this carrier
            // index, via AttributeUtility.AppendSelectorString.
            List<IDriverAttribute> attributes = CreateCarrierResults(parent.IndexAttribute, index);
            // Capacity 0 because a carrier has no nested repeated collections; the empty list is
            // still passed so the group factory receives the same shape as for subblocks.
            List<IRepeatedAttributesCollection> groups = new List<IRepeatedAttributesCollection>(0);
            // Same group factory as the subblock builder; the group differs only in carrying an
            // empty child-collection list.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, groups);
        }

        /// <summary>
        /// Builds the two subblock-level results, in-band emission margin (dB) and mean I/Q origin
        /// offset (dBc). Both are read-only doubles defaulting to NaN with an unbounded range and
        /// two-digit format-specifier display. Both share one composite checker and use a literal
        /// mapping with the subblock index under SubblockResultKey. For index 0 the mapping is
        /// LTESignal 0, LTEResult 0, LTEsubblockResult 0.
        /// </summary>
        private static List<IDriverAttribute> CreateSubblockResults(int index)
        {
            CreateMeasurementResultsStateChecker();
            // Measurement-enabled plus uplink-direction check, made fresh for this call; it is
            // used only as one half of the composite checker on the next line.
            IStateChecker uplinkResultsStateChecker = CreateUplinkResultsStateChecker();
            // Combines a component-carrier bandwidth visibility check, built with its own tag and
            // BandwidthType.UplinkOnly, with the uplink results checker. The one instance is
            // attached to both subblock results, so the two always share visibility.
            var subblockResultsStateChecker = new VisibilityStateChecker(new IStateChecker[] { new CCBandwidthBasedVisibilityStateChecker(AttributeTag.LTEModAccResultCCBandwidthBasedVisibilityStateChecker.ToString(), BandwidthType.UplinkOnly), uplinkResultsStateChecker });

            // Attributes are appended in declaration order, in-band emission margin first and I/Q
            // origin offset second, and that order is what the returned list and the repeated
            // group receive.
            var attributes = new List<IDriverAttribute>();

            // Get Subblock() {

            // Get InbandEmissionMarginList(double[]) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162174,
                selectorMapping: new Dictionary<string, int>() { { SignalKey, 0 }, { ResultKey, 0 }, { SubblockResultKey, index } },
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Subblock In-Band Emission Margin",
                tag: AttributeTag.InbandEmissionMarginListSubblockTag.ToString(),
                folder: SubblockFolder,
                stateChecker: subblockResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Db),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get IQOriginOffsetList(double[]) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162175,
                selectorMapping: new Dictionary<string, int>() { { SignalKey, 0 }, { ResultKey, 0 }, { SubblockResultKey, index } },
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Subblock Mean I/Q Origin Offset",
                tag: AttributeTag.IQOriginOffsetListSubblockTag.ToString(),
                folder: SubblockFolder,
                stateChecker: subblockResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Dbc),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // }

            return attributes;
        }

        /// <summary>
        /// Builds every per-carrier result attribute, all read-only and all mapped through
        /// parentIndexAttribute, CarrierResultKey and the carrier index. Doubles default to NaN
        /// with an unbounded range; the integer results, namely the peak EVM slot, symbol and
        /// subcarrier indices and the detected cell ID, default to 0 over the full int range. EVM,
        /// magnitude-error and data/DMRS EVM results take their unit from an EVMUnitsChecker tied
        /// to the EVM unit attribute tag instead of a fixed unit. Most doubles show two digits in
        /// format-specifier mode. Frequency error uses three digits in engineering format; timing
        /// skew and time offset use SecondsFormatter; PSSCH powers use LogUnitsFormatter.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierResults(
            IDriverAttribute parentIndexAttribute,
            int index)
        {
            // Gates the direction-independent results: composite EVM (mean and peak) with its peak
            // slot, symbol and subcarrier indices, composite magnitude and phase errors, frequency
            // error, I/Q origin offset, gain imbalance, quadrature error, timing skew and time
            // offset. These need only the measurement to be enabled.
            MeasurementResultStateChecker measurementStateChecker = CreateMeasurementResultsStateChecker();
            // Not attached to any carrier attribute directly; it is wrapped into the composite
            // checkers built below, which add a component-carrier bandwidth condition on top of
            // it.
            IStateChecker uplinkResultsStateChecker = CreateUplinkResultsStateChecker();
            // Measurement-enabled plus downlink direction. It gates the PDSCH EVMs (overall and
            // per modulation: QPSK, 16QAM, 64QAM, 256QAM, 1024QAM), the CSRS, PSS, SSS, PBCH,
            // PCFICH, PDCCH and PHICH EVMs, RS transmit power, OFDM symbol transmit power and the
            // detected cell ID.
            IStateChecker downlinkResultsStateChecker = CreateDownlinkResultsStateChecker();
            // Measurement-enabled plus sidelink direction, with no bandwidth condition. It gates
            // the PSSCH data and DMRS EVMs (mean and maximum peak) and the PSSCH data and DMRS
            // powers.
            IStateChecker sidelinkResultsStateChecker = CreateSidelinkResultsStateChecker();
            // Uplink results checker combined with a bandwidth visibility check for
            // BandwidthType.UplinkOnly. It gates the PUSCH data and DMRS EVMs (mean and maximum
            // peak), SRS EVM, symbol clock error, the PUSCH data and DMRS powers, and SRS power.
            var uplinkCCResultsStateChecker = new VisibilityStateChecker(new IStateChecker[] { new CCBandwidthBasedVisibilityStateChecker(AttributeTag.LTEModAccResultCCBandwidthBasedVisibilityStateChecker.ToString(), BandwidthType.UplinkOnly), uplinkResultsStateChecker });
            var sidelinkCCResultsStateChecker = new VisibilityStateChecker(new IStateChecker[] { new CCBandwidthBasedVisibilityStateChecker(AttributeTag.LTEModAccResultCCBandwidthBasedVisibilityStateChecker.ToString(), BandwidthType.SidelinkOnly), uplinkResultsStateChecker });
            // Either link direction in the list passes this checker: sidelink or uplink. The
            // checker also requires the measurement to be enabled. It is used for the in-band
            // emission margin and the four spectral flatness results.
            var uplinkOrSidelinkResultsStateChecker = new VisibilityStateChecker(new IStateChecker[] { 
                measurementStateChecker, new LinkDirectionStateChecker(LinkDirectionTag, new List<RFmxLinkDirection>() { RFmxLinkDirection.Sidelink, RFmxLinkDirection.Uplink })});

            // Filled in a fixed order that the returned list keeps. Each attribute gets its own
            // new units, range and formatter objects, while the state checkers above are shared by
            // every attribute in the same visibility group, so one evaluation rule applies to the
            // whole group.
            var attributes = new List<IDriverAttribute>();

            // Get Carrier() {

            // Get RMSCompositeEVM(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162127,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean RMS Composite EVM",
                tag: AttributeTag.RMSCompositeEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get MaximumPeakCompositeEvm(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162128,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Maximum Peak Composite EVM",
                tag: AttributeTag.MaximumPeakCompositeEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get PeakCompositeEVMSlotIndex(Int32) {
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162131,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Peak Composite EVM Slot Index",
                tag: AttributeTag.PeakCompositeEVMSlotIndexTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                isInteractive: true));
            // }

            // Get PeakCompositeEVMSymbolIndex(Int32) {
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162132,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Peak Composite EVM Symbol Index",
                tag: AttributeTag.PeakCompositeEVMSymbolIndexTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                isInteractive: true));
            // }

            // Get PeakCompositeEVMSubcarrierIndex(Int32) {
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162133,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Peak Composite EVM Subcarrier Index",
                tag: AttributeTag.PeakCompositeEVMSubcarrierIndexTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                isInteractive: true));
            // }

            // Get RMSCompositeMagnitudeError(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162170,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean RMS Composite Magnitude Error",
                tag: AttributeTag.RMSCompositeMagnitudeErrorTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get MaximumPeakCompositeMagnitudeError(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162171,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Maximum Peak Composite Magnitude Error",
                tag: AttributeTag.MaximumPeakCompositeMagnitudeErrorTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RMSCompositePhaseError(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162172,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean RMS Composite Phase Error",
                tag: AttributeTag.RMSCompositePhaseErrorTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Deg),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get MaximumPeakCompositePhaseError(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162173,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Maximum Peak Composite Phase Error",
                tag: AttributeTag.MaximumPeakCompositePhaseErrorTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Deg),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get NPUSCHRMSDataEVM(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162218,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "NPUSCH Mean RMS Data EVM",
                tag: AttributeTag.NPUSCHRMSDataEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get NPUSCHMaximumPeakDataEVM(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162219,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "NPUSCH Max Peak Data EVM",
                tag: AttributeTag.NPUSCHMaximumPeakDataEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get NPUSCHRMSDMRSEVM(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162220,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "NPUSCH Mean RMS DMRS EVM",
                tag: AttributeTag.NPUSCHRMSDMRSEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get NPUSCHMaximumPeakDMRSEVM(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162221,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "NPUSCH Max Peak DMRS EVM",
                tag: AttributeTag.NPUSCHMaximumPeakDMRSEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get NPUSCHDataPower(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162222,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "NPUSCH Mean Data Power",
                tag: AttributeTag.NPUSCHDataPowerTag.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Dbm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get NPUSCHDMRSPower(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162223,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "NPUSCH Mean DMRS Power",
                tag: AttributeTag.NPUSCHDMRSPowerTag.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Dbm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get PUSCHRMSDataEVM(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162134,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PUSCH Mean RMS Data EVM",
                tag: AttributeTag.PUSCHRMSDataEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get PUSCHMaximumPeakDataEVM(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162135,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PUSCH Maximum Peak Data EVM",
                tag: AttributeTag.PUSCHMaximumPeakDataEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get PUSCHRMSDMRSEVM(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162136,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PUSCH Mean RMS DMRS EVM",
                tag: AttributeTag.PUSCHRMSDMRSEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get PUSCHMaximumPeakDMRSEVM(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162137,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PUSCH Maximum Peak DMRS EVM",
                tag: AttributeTag.PUSCHMaximumPeakDMRSEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get PSSCHRMSDataEVM(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162227,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PSSCH Mean RMS Data EVM",
                tag: AttributeTag.PSSCHRMSDataEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get PSSCHMaximumPeakDataEVM(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162228,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PSSCH Maximum Peak Data EVM",
                tag: AttributeTag.PSSCHMaximumPeakDataEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get PSSCHRMSDMRSEVM(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162229,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PSSCH Mean RMS DMRS EVM",
                tag: AttributeTag.PSSCHRMSDMRSEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get PSSCHMaximumPeakDMRSEVM(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162230,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PSSCH Maximum Peak DMRS EVM",
                tag: AttributeTag.PSSCHMaximumPeakDMRSEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get SRSRMSEVM(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162178,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean RMS SRS EVM",
                tag: AttributeTag.SRSRMSEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get FrequencyError(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162146,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean Frequency Error",
                tag: AttributeTag.FrequencyErrorTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 3,
                formattingMode: DoubleFormattingMode.EngineeringFormat,
                isInteractive: true));
            // }

            // Get IQOriginOffset(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162147,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean I/Q Origin Offset",
                tag: AttributeTag.IQOriginOffsetTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Dbc),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get IQGainImbalance(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162148,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean I/Q Gain Imbalance",
                tag: AttributeTag.IQGainImbalanceTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Db),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get IQQuadratureError(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162149,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean Quadrature Error",
                tag: AttributeTag.IQQuadratureErrorTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Deg),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get IQTimingSkew(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162150,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean I/Q Timing Skew",
                tag: AttributeTag.IQTimingSkewTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Sec),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new SecondsFormatter(),
                isInteractive: true));
            // }

            // Get TimeOffset(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162151,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean Time Offset",
                tag: AttributeTag.TimeOffsetTag.ToString(),
                folder: CarrierFolder,
                stateChecker: measurementStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Sec),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new SecondsFormatter(),
                isInteractive: true));
            // }

            // Get SymbolClockError(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162152,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean Symbol Clock Error",
                tag: AttributeTag.SymbolClockErrorTag.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Ppm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get PUSCHDataPower(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162138,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PUSCH Mean Data Power",
                tag: AttributeTag.PUSCHDataPowerTag.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Dbm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get PUSCHDMRSPower(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162139,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PUSCH Mean DMRS Power",
                tag: AttributeTag.PUSCHDMRSPowerTag.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Dbm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get PSSCHDataPower(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162231,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PSSCH Mean Data Power",
                tag: AttributeTag.PSSCHDataPowerTag.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Dbm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new LogUnitsFormatter(),
                isInteractive: true));
            // }

            // Get PSSCHDMRSPower(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162232,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PSSCH Mean DMRS Power",
                tag: AttributeTag.PSSCHDMRSPowerTag.ToString(),
                folder: CarrierFolder,
                stateChecker: sidelinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Dbm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new LogUnitsFormatter(),
                isInteractive: true));
            // }

            // Get InbandEmissionMargin(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162155,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "In-Band Emission Margin",
                tag: AttributeTag.InbandEmissionMarginTag.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkOrSidelinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Db),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get SpectralFlatnessRange1MaxToRange1Min(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162156,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Spectral Flatness Range1-Max to Range1-Min",
                tag: AttributeTag.SpectralFlatnessRange1MaxToRange1MinTag.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkOrSidelinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Db),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get SpectralFlatnessRange2MaxToRange2Min(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162157,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Spectral Flatness Range2-Max to Range2-Min",
                tag: AttributeTag.SpectralFlatnessRange2MaxToRange2MinTag.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkOrSidelinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Db),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get SpectralFlatnessRange1MaxToRange2Min(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162158,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Spectral Flatness Range1-Max to Range2-Min",
                tag: AttributeTag.SpectralFlatnessRange1MaxToRange2MinTag.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkOrSidelinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Db),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get SpectralFlatnessRange2MaxToRange1Min(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162159,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Spectral Flatness Range2-Max to Range1-Min",
                tag: AttributeTag.SpectralFlatnessRange2MaxToRange1MinTag.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkOrSidelinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Db),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get SRSPower(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162179,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean SRS Power",
                tag: AttributeTag.SRSPowerTag.ToString(),
                folder: CarrierFolder,
                stateChecker: uplinkCCResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Dbm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RMSPDSCHEVM(Double)
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162180,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PDSCH Mean RMS EVM",
                tag: AttributeTag.RMSPDSCHEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RMSPDSCHQPSKEVM(Double)
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162181,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PDSCH Mean RMS QPSK EVM",
                tag: AttributeTag.RMSPDSCHQPSKEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RMSPDSCH16QAMEVM(Double)
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162182,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PDSCH Mean RMS 16QAM EVM",
                tag: AttributeTag.RMSPDSCH16QAMEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RMSPDSCH64QAMEVM(Double)
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162183,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PDSCH Mean RMS 64QAM EVM",
                tag: AttributeTag.RMSPDSCH64QAMEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RMSPDSCH256QAMEVM(Double)
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162184,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PDSCH Mean RMS 256QAM EVM",
                tag: AttributeTag.RMSPDSCH256QAMEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RMSPDSCH1024QAMEVM(Double)
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162205,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "PDSCH Mean RMS 1024QAM EVM",
                tag: AttributeTag.RMSPDSCH1024QAMEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RMSCSRSEVM(Double)
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162185,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean RMS CSRS EVM",
                tag: AttributeTag.RMSCSRSEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RMSPSSEVM(Double)
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162186,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean RMS PSS EVM",
                tag: AttributeTag.RMSPSSEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RMSSSSEVM(Double)
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162187,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean RMS SSS EVM",
                tag: AttributeTag.RMSSSSEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RMSPBCHEVM(Double)
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162188,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean RMS PBCH EVM",
                tag: AttributeTag.RMSPBCHEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RMSPCFICHEVM(Double)
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162189,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean RMS PCFICH EVM",
                tag: AttributeTag.RMSPCFICHEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RMSPDCCHEVM(Double)
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162190,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean RMS PDCCH EVM",
                tag: AttributeTag.RMSPDCCHEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RMSPHICHEVM(Double)
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162191,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Mean RMS PHICH EVM",
                tag: AttributeTag.RMSPHICHEVMTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new EVMUnitsChecker(AttributeTag.LTEModAccEVMUnit.ToString()),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get RSTxPower(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162193,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "RS Transmit Power",
                tag: AttributeTag.RSTxPowerTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Dbm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get OFDMSymbolTxPower(Double) {
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162194,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "OFDM Symbol Tx Power",
                tag: AttributeTag.OFDMSymbolTxPowerTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Dbm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                digits: 2,
                formattingMode: DoubleFormattingMode.FormatSpecifier,
                isInteractive: true));
            // }

            // Get CellId(Int32) {
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ValueNotSelectorDependent,
                3162195,
                selectorMapping: AttributeUtility.AppendSelectorString(parentIndexAttribute, CarrierResultKey, index),
                createSessionLongGroup: true,
                isPublic: true,
                displayName: "Detected Cell ID",
                tag: AttributeTag.DetectedCellIdTag.ToString(),
                folder: CarrierFolder,
                stateChecker: downlinkResultsStateChecker,
                defaultValue: 0L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                isInteractive: true));
            // }

            // }

            return attributes;
        }

        /// <summary>
        /// Produces the child collections for one subblock group. It currently yields only the
        /// carrier collection from CreateCarrierResultsGroup, keyed by the subblock index; for
        /// subblock 3 the carrier count is mapped to LTESignal 0 and LTEsubblock 3.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateSubblockResultsCollections(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // A new list per call, so groups for different subblocks never share a collection
            // list.
            var collections = new List<IRepeatedAttributesCollection>();

            // AddRange copies the returned entries into this list; further sibling collections for
            // a subblock would be appended here alongside the carriers.
            collections.AddRange(CreateCarrierResultsGroup(index));

            // The order of entries is the order of the AddRange calls above.
            return collections;
        }

        /// <summary>
        /// Builds the carrier collection for the subblock at the given index: a count attribute for
        /// the number of component carriers, an enum attribute for the active carrier, and
        /// CreateCarrierResultsInstance as the per-carrier builder. The subblock index appears
        /// under SubblockKey in both attribute mappings. For index 1 the count maps LTESignal 0 and
        /// LTEsubblock 1, and the enum maps LTESignal 0, LTEResult 0 and LTEsubblock 1.
        /// </summary>
        private static List<IRepeatedAttributesCollection> CreateCarrierResultsGroup(int index)
        {
            // Shared by the carrier count and the active carrier index, so carrier navigation
            // depends only on the measurement being enabled, with no link-direction or bandwidth
            // condition.
            MeasurementResultStateChecker measurementStateChecker = CreateMeasurementResultsStateChecker();

            // Holds the single carrier collection added in the scoped block below.
            var collections = new List<IRepeatedAttributesCollection>();

            // Results Subblock[].Carrier[]
            {
                // Integer count of component carriers, confined to 1 through int.MaxValue with a
                // default of 1, so each subblock starts with one carrier and a zero count is out
                // of range. It also serves as the parent index attribute whose selector each
                // carrier result is derived from, so changing its mapping changes every carrier
                // result's mapping.
                var indexAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.ValueNotSelectorDependent,
                    3145743,
                    selectorMapping: new Dictionary<string, int>() { { SignalKey, 0 }, { SubblockKey, index } },
                    createSessionLongGroup: true,
                    isPublic: true,
                    displayName: "Number of Component Carriers",
                    tag: AttributeTag.ComponentCarrierTag.ToString(),
                    folder: CarrierFolder,
                    stateChecker: measurementStateChecker,
                    defaultValue: 1L,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                    rangeChecker: new Range(1L, int.MaxValue),
                    isInteractive: true);
                // The enum for the active carrier starts with the single entry 0 labelled "0", has
                // default 0 and coerce set to true, is not interactive, and does not create a
                // session-long group. The builder delegate must keep the (parent collection, int
                // index) signature expected by the collection factory.
                collections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    indexAttribute,
                    AttributeFactory.CreateEnumAttribute(
                        AttributeAccess.ReadOnly,
                        UpdateBehavior.SelectorDependent,
                        0,
                        selectorMapping: new Dictionary<string, int>() { { SignalKey, 0 }, { ResultKey, 0 }, { SubblockKey, index } },
                        createSessionLongGroup: false,
                        isPublic: true,
                        displayName: "Component Carrier Index",
                        tag: AttributeTag.ActiveComponentCarrierTag.ToString(),
                        folder: CarrierFolder,
                        stateChecker: measurementStateChecker,
                        enumTable: new Dictionary<long, string>() { { 0L, "0" } },
                        defaultValue: 0L,
                        coerce: true,
                        isInteractive: false),
                    CreateCarrierResultsInstance));
            }

            // Returns a list of exactly one collection, matching the single entry that
            // CreateSubblockResultsCollections copies into the subblock group.
            return collections;
        }

        /// <summary>
        /// No caching: each call creates a new checker bound to MeasurementEnabledTag, so the
        /// direction-specific factories below each get their own instance, and callers share one
        /// only by holding the returned reference.
        /// </summary>
        private static MeasurementResultStateChecker CreateMeasurementResultsStateChecker()
        {
            // The tag string is the one computed once in the static field, so every checker made
            // here consults the same attribute.
            return new MeasurementResultStateChecker(MeasurementEnabledTag);
        }

        /// <summary>
        /// Uplink visibility: a new measurement-enabled checker and an uplink link-direction
        /// checker wrapped together in a VisibilityStateChecker. The subblock results and the
        /// uplink carrier results wrap the returned checker again with a bandwidth condition.
        /// </summary>
        private static IStateChecker CreateUplinkResultsStateChecker()
        {
            // Array order is measurement check first, then direction; the downlink and sidelink
            // factories follow the same layout and differ only in the direction value.
            return
                new VisibilityStateChecker(new IStateChecker[] {
                    CreateMeasurementResultsStateChecker(),
                    new LinkDirectionStateChecker(LinkDirectionTag, RFmxLinkDirection.Uplink) });
        }

        /// <summary>
        /// Downlink visibility, built like the uplink checker but with RFmxLinkDirection.Downlink.
        /// In this class it is attached directly to the downlink carrier results without a
        /// bandwidth condition.
        /// </summary>
        private static IStateChecker CreateDownlinkResultsStateChecker()
        {
            // Again a new measurement checker inside, so the returned composite shares no instance
            // with any other checker.
            return
                new VisibilityStateChecker(new IStateChecker[] {
                    CreateMeasurementResultsStateChecker(),
                    new LinkDirectionStateChecker(LinkDirectionTag, RFmxLinkDirection.Downlink) });
        }

        /// <summary>
        /// Sidelink visibility, built like the other two but with RFmxLinkDirection.Sidelink. It is
        /// attached directly to the PSSCH carrier results without a bandwidth condition.
        /// </summary>
        private static IStateChecker CreateSidelinkResultsStateChecker()
        {
            // The direction is passed as a single value here, whereas the uplink-or-sidelink
            // checker in CreateCarrierResults passes a list of directions to the same checker
            // type.
            return
                new VisibilityStateChecker(new IStateChecker[] {
                    CreateMeasurementResultsStateChecker(),
                    new LinkDirectionStateChecker(LinkDirectionTag, RFmxLinkDirection.Sidelink) });
        }
    }
}
