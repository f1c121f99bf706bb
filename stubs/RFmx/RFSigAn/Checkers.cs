// Stand-in for the host framework's RFmx checkers and selector builder: link direction,
// component-carrier bandwidth, EVM units and the session's selector strings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>
    /// The link direction of the signal, by its value in the link-direction attribute.
    /// </summary>
    public enum RFmxLinkDirection
    {
        Downlink = 0,
        Uplink = 1,
        Sidelink = 2
    }

    /// <summary>
    /// Which carriers a bandwidth-based checker passes: UplinkOnly and NumberOfResourceBlock for
    /// carriers counted in resource blocks (1.4 MHz and wider), SidelinkOnly and
    /// NumberOfSubcarrier for the narrow-band 200 kHz carrier counted in subcarriers.
    /// </summary>
    public enum BandwidthType
    {
        UplinkOnly,
        SidelinkOnly,
        NumberOfResourceBlock,
        NumberOfSubcarrier
    }

    /// <summary>
    /// Passes when the link direction read from the attribute with the tag is among its
    /// directions.
    /// </summary>
    public class LinkDirectionStateChecker : IStateChecker
    {
        private readonly string linkDirectionTag;
        private readonly List<RFmxLinkDirection> linkDirections;

        public LinkDirectionStateChecker(string linkDirectionTag, RFmxLinkDirection linkDirection)
            : this(linkDirectionTag, new List<RFmxLinkDirection> { linkDirection })
        {
        }

        public LinkDirectionStateChecker(string linkDirectionTag, List<RFmxLinkDirection> linkDirections)
        {
            this.linkDirectionTag = linkDirectionTag;
            this.linkDirections = linkDirections;
        }

        public bool IsEnabled(AttributeContext context)
        {
            return this.linkDirections.Contains((RFmxLinkDirection)Convert.ToInt64(context.ReadTag(this.linkDirectionTag), CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Passes by the component-carrier bandwidth read from the attribute with the tag, as its
    /// bandwidth type says.
    /// </summary>
    public class CCBandwidthBasedVisibilityStateChecker : IStateChecker
    {
        /// <summary>
        /// The narrowest carrier counted in resource blocks, in Hz.
        /// </summary>
        private const double ResourceBlockBandwidth = 1.4e6;
        private readonly string bandwidthTag;
        private readonly BandwidthType bandwidthType;

        public CCBandwidthBasedVisibilityStateChecker(string bandwidthTag, BandwidthType bandwidthType)
        {
            this.bandwidthTag = bandwidthTag;
            this.bandwidthType = bandwidthType;
        }

        public bool IsEnabled(AttributeContext context)
        {
            bool narrowBand = Convert.ToDouble(context.ReadTag(this.bandwidthTag), CultureInfo.InvariantCulture) < ResourceBlockBandwidth;
            bool forNarrowBand = this.bandwidthType == BandwidthType.SidelinkOnly || this.bandwidthType == BandwidthType.NumberOfSubcarrier;
            return narrowBand == forNarrowBand;
        }
    }

    /// <summary>
    /// Gives % when the EVM-unit attribute with the tag is 0 and dB when it is 1.
    /// </summary>
    public class EVMUnitsChecker : IUnitsChecker
    {
        private readonly string evmUnitTag;

        public EVMUnitsChecker(string evmUnitTag)
        {
            this.evmUnitTag = evmUnitTag;
        }

        public string GetUnits(AttributeContext context)
        {
            return Convert.ToInt64(context.ReadTag(this.evmUnitTag), CultureInfo.InvariantCulture) == 1 ? "dB" : "%";
        }
    }

    /// <summary>
    /// Turns a selector mapping into the session's selector string: each key followed by its
    /// index, in mapping order, joined by '/' (for example LTESignal0/LTEResult0/LTEsubblock1).
    /// </summary>
    public class SubblockCarrierSelectorStringsBuilder : ISelectorStringsBuilder
    {
        private readonly Dictionary<string, int> selectorMapping;

        public SubblockCarrierSelectorStringsBuilder(Dictionary<string, int> selectorMapping)
        {
            this.selectorMapping = selectorMapping;
        }

        public string BuildSelectorString()
        {
            return string.Join("/", this.selectorMapping.Select(x => x.Key + x.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }
}
