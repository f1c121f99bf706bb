/*
 * Plays the host's part in tests. It loads the LteModAcc assembly, picks the one type exported as
 * the LTE Modulation Accuracy factory, creates a measurement and its attributes, and builds one
 * AttributeContext over the mode's attributes, the measurement's attributes and a session parsed
 * from text. Tests write settings through Set and read results and traces through the same
 * context, so every read sees the earlier writes. Results and traces are created anew on each
 * call, and Visible keeps only the display names whose state checker passes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace LteModAcc.Tests
{
    /// <summary>
    /// Does the host's part: finds the exported factory in the plug-in assembly, makes the LTE
    /// mode's attributes and the session, and creates the measurement and its attributes.
    /// </summary>
    internal sealed class PluginHost
    {
        /// <summary>
        /// instrumentFile is the text parsed into the session. The default empty text gives tests a
        /// session with no values set.
        /// </summary>
        public PluginHost(string instrumentFile = "")
        {
            this.Factory = FindFactory("Modulation Accuracy", "Lte");
            this.ModeAttributes = LteMode.CreateModeAttributes();
            // The marker collection is passed as null throughout, so the measurement code under
            // test must cope without markers.
            this.Measurement = this.Factory.CreateMeasurement(this.ModeAttributes, null);
            this.Attributes = this.Measurement.CreateAttributes().ToList();
            // CreateAttributes has to run before this line, because the context lists the mode
            // attributes first and then the measurement's own.
            this.Context = new AttributeContext(InstrumentSession.Parse(new StringReader(instrumentFile)), this.ModeAttributes.Concat(this.Attributes));
        }

        public IMeasurementFactory Factory { get; }

        public IList<IDriverAttribute> ModeAttributes { get; }

        public IMeasurement Measurement { get; }

        public List<IDriverAttribute> Attributes { get; }

        public AttributeContext Context { get; }

        public static IMeasurementFactory FindFactory(string measurementName, string modeName)
        {
            // Single throws when no exported type matches, and also when more than one does.
            // Activator then needs a public parameterless constructor on the matching type.
            Type type = Assembly.Load("LteModAcc").GetTypes().Single(x => x.GetCustomAttributes<ExportMeasurementFactoryAttribute>()
                .Any(e => e.MeasurementName == measurementName && e.ModeName == modeName));
            return (IMeasurementFactory)Activator.CreateInstance(type);
        }

        public void Set(string tag, object value)
        {
            // The lookup searches the context's list rather than Attributes, so mode tags such as
            // LinkDirection can also be written.
            this.Context.Attributes.GetAttributeFromTag(tag).SetValue(this.Context, value);
        }

        public string FormatResults()
        {
            return this.Measurement.CreateResultsFormatter().Format(this.Measurement.CreateResultCollections(), this.Context);
        }

        public List<ITrace> CreateTraces()
        {
            // New result collections are created for every call, and the marker collection is
            // again null.
            return this.Measurement.CreateTraces(this.ModeAttributes, this.Measurement.CreateResultCollections(), null).ToList();
        }

        /// <summary>
        /// The attributes of every group of the collections, with their child collections'.
        /// </summary>
        public IEnumerable<IDriverAttribute> Walk(IEnumerable<IRepeatedAttributesCollection> collections)
        {
            return collections.Walk(this.Context).Select(x => x.Value);
        }

        public IEnumerable<string> Visible(IEnumerable<IDriverAttribute> attributes)
        {
            // A name is kept only while its state checker passes for the current context, so the
            // result changes after Set.
            return attributes.Where(x => x.StateChecker.IsEnabled(this.Context)).Select(x => x.DisplayName);
        }

        public IEnumerable<string> VisibleResults()
        {
            return this.Visible(this.Walk(this.Measurement.CreateResultCollections()));
        }

        public IEnumerable<string> VisibleTraces()
        {
            return this.Visible(this.Walk(this.CreateTraces().Select(x => x.Collection)));
        }
    }
}
