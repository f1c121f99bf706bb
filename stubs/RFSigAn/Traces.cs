// Stand-in for the host framework's traces: each keeps its label, configuration key, collection
// and axis; its data is fetched by the trace attributes in its collection.
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>
    /// A trace the host can plot.
    /// </summary>
    public interface ITrace
    {
        string Label { get; }

        string ConfigurationKey { get; }

        /// <summary>
        /// Gets the subblock collection whose groups (and their carrier groups) hold the trace
        /// attributes.
        /// </summary>
        IRepeatedAttributesCollection Collection { get; }

        /// <summary>
        /// Gets the label of the x axis; null when the trace has none of its own.
        /// </summary>
        string AxisLabel { get; }

        AxisType? AxisType { get; }
    }

    /// <summary>
    /// How a trace's axis is drawn.
    /// </summary>
    public enum AxisType
    {
        MaskTrace
    }

    /// <summary>
    /// Turns a selector mapping into the session's selector string.
    /// </summary>
    public interface ISelectorStringsBuilder
    {
        string BuildSelectorString();
    }

    /// <summary>
    /// The mode's markers. The stand-in host has none to hand over.
    /// </summary>
    public interface IMarkerCollection
    {
    }

    /// <summary>
    /// Makes traces. The attributes that determine availability, and the resource-block
    /// attributes of the flatness trace, only tell the real host when to redraw; the stand-in reads
    /// each trace attribute's own state checker instead, so it does not keep them.
    /// </summary>
    public static class TraceFactory
    {
        public static ITrace CreateConstellationTrace(IRepeatedAttributesCollection collection, IEnumerable<IDriverAttribute> availabilityAttributes, string label, string configurationKey)
        {
            return new Trace(label, configurationKey, collection, null, null);
        }

        public static ITrace CreateModAccTrace(IRepeatedAttributesCollection collection, IEnumerable<IDriverAttribute> availabilityAttributes, string axisLabel, string label, string configurationKey, AxisType axisType)
        {
            return new Trace(label, configurationKey, collection, axisLabel, axisType);
        }

        public static ITrace CreateSpectralFlatnessTrace(IRepeatedAttributesCollection collection, IDriverAttribute numberOfResourceBlocks, IDriverAttribute inBandEmissionResourceBlocks, IEnumerable<IDriverAttribute> availabilityAttributes, string label, string configurationKey)
        {
            return new Trace(label, configurationKey, collection, null, null);
        }

        public static ITrace CreateInBandEmissionsTrace(IRepeatedAttributesCollection collection, IEnumerable<IDriverAttribute> availabilityAttributes, string axisLabel, string label, string configurationKey)
        {
            return new Trace(label, configurationKey, collection, axisLabel, null);
        }

        public static ITrace CreateSubblockInBandEmissionsTrace(IRepeatedAttributesCollection collection, IEnumerable<IDriverAttribute> availabilityAttributes, string label, string configurationKey)
        {
            return new Trace(label, configurationKey, collection, null, null);
        }

        private sealed class Trace : ITrace
        {
            public Trace(string label, string configurationKey, IRepeatedAttributesCollection collection, string axisLabel, AxisType? axisType)
            {
                this.Label = label;
                this.ConfigurationKey = configurationKey;
                this.Collection = collection;
                this.AxisLabel = axisLabel;
                this.AxisType = axisType;
            }

            public string Label { get; }

            public string ConfigurationKey { get; }

            public IRepeatedAttributesCollection Collection { get; }

            public string AxisLabel { get; }

            public AxisType? AxisType { get; }
        }
    }
}
