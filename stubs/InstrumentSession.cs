// Stand-in for the instrument and its driver session: attribute values and trace data read
// from a plain text file, in place of a real signal analyser.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace NationalInstruments.InstrumentFramework
{
    /// <summary>
    /// Holds attribute values keyed by (selector string, attribute identifier) and trace data keyed
    /// by (selector string, trace name).
    /// </summary>
    /// <remarks>
    /// The file has one entry a line; blank lines and lines starting with '#' are skipped:
    /// <c>selector identifier value</c> sets an attribute value, and
    /// <c>trace selector name v1 v2 ...</c> sets a trace's data.
    /// </remarks>
    public sealed class InstrumentSession
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private readonly Dictionary<string, double[]> traces = new Dictionary<string, double[]>();

        /// <summary>
        /// Reads a session from an instrument file's text.
        /// </summary>
        public static InstrumentSession Parse(TextReader reader)
        {
            var session = new InstrumentSession();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0 || parts[0].StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }

                if (parts[0] == "trace")
                {
                    session.traces[parts[1] + "|" + parts[2]] = parts.Skip(3).Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                }
                else
                {
                    session.SetValue(parts[0], int.Parse(parts[1], CultureInfo.InvariantCulture), parts[2]);
                }
            }

            return session;
        }

        /// <summary>
        /// Gets the value held at the selector and identifier; false when none was ever set.
        /// </summary>
        public bool TryGetValue(string selectorString, int identifier, out string value)
        {
            return this.values.TryGetValue(selectorString + "|" + identifier, out value);
        }

        /// <summary>
        /// Sets the value at the selector and identifier.
        /// </summary>
        public void SetValue(string selectorString, int identifier, string value)
        {
            this.values[selectorString + "|" + identifier] = value;
        }

        /// <summary>
        /// Gets the named trace's data at the selector; empty when none was set.
        /// </summary>
        public double[] GetTrace(string selectorString, string traceName)
        {
            double[] data;
            return this.traces.TryGetValue(selectorString + "|" + traceName, out data) ? data : new double[0];
        }
    }

    /// <summary>
    /// How an attribute may be accessed.
    /// </summary>
    public enum AttributeAccess
    {
        ReadOnly,
        Output,
        InputOutput,
        Both
    }

    /// <summary>
    /// When the host refreshes an attribute. The stand-in reads every value from the session on
    /// each read, so it does not act on this.
    /// </summary>
    public enum UpdateBehavior
    {
        ParentMeasurement,
        AutoUpdatePerSession,
        Resetting,
        SelectorDependent,
        ValueNotSelectorDependent
    }
}
