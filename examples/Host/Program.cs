/*
 * Loads the assembly named LteModAcc, finds the one type exported as the LTE "Modulation Accuracy"
 * measurement factory, and builds that measurement against an instrument session parsed from the
 * file named by the first argument. The remaining arguments are tag=value settings, applied
 * through a context that holds the mode's attributes followed by the measurement's. It then prints
 * the settings panel, the formatted results and the first few points of every enabled trace
 * attribute, all read through that same context after the settings have been applied.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Reflection;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace Host
{
    /// <summary>
    /// An example host: loads the plug-in, runs its measurement on the stand-in instrument read
    /// from a file, and prints the settings, the results and the visible traces.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Each trace line lists at most this many points and adds " ..." when there are more.
        /// </summary>
        private const int PointsShown = 4;

        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Host <instrument file> [tag=value ...]");
                // Exit code 2 marks a missing instrument file, and 0 marks a completed run.
                return 2;
            }

            // Single throws unless exactly one type carries an export attribute with this
            // measurement name and the LTE mode name, so having none or two matching factories
            // stops the program here.
            Type factoryType = Assembly.Load("LteModAcc").GetTypes().Single(x => x.GetCustomAttributes<ExportMeasurementFactoryAttribute>()
                .Any(e => e.MeasurementName == "Modulation Accuracy" && e.ModeName == LteMode.ModeName));
            var factory = (IMeasurementFactory)Activator.CreateInstance(factoryType);
            // The mode attributes are handed to the factory, the context and the traces. The
            // context lists them first, so when a tag appears in both sets it resolves to the
            // mode's attribute.
            IList<IDriverAttribute> modeAttributes = LteMode.CreateModeAttributes();
            InstrumentSession session;
            using (StreamReader reader = File.OpenText(args[0]))
            {
                session = InstrumentSession.Parse(reader);
            }

            IMeasurement measurement = factory.CreateMeasurement(modeAttributes, null);
            // The attributes are listed once, so that the context and the settings panel are
            // handed the same attribute objects.
            List<IDriverAttribute> attributes = measurement.CreateAttributes().ToList();
            var context = new AttributeContext(session, modeAttributes.Concat(attributes));
            foreach (string setting in args.Skip(1))
            {
                try
                {
                    // A count of 2 keeps everything after the first '=' as the value, so "a=b=c"
                    // gives tag "a" and value "b=c". A bare "a" gives one part and is refused.
                    string[] parts = setting.Split(new[] { '=' }, 2);
                    if (parts.Length != 2)
                    {
                        throw new FormatException("a setting is written tag=value.");
                    }

                    // The value is passed as text, and the attribute converts it to its own type;
                    // an enum attribute also accepts a choice name in any letter case.
                    context.Attributes.GetAttributeFromTag(parts[0]).SetValue(context, parts[1]);
                }
                catch (Exception error)
                {
                    // Any failure, such as an unknown tag, a bad format or a value outside range
                    // or choices, is printed, and the loop goes on to the next setting.
                    Console.WriteLine($"Refused {setting}: {error.Message}");
                }
            }

            Console.WriteLine($"== {measurement.Name} settings");
            Console.Write(measurement.SettingsPanel.Show(attributes, context));
            Console.WriteLine("== Results");
            // The result collections are created once, and the same objects are formatted and then
            // passed to CreateTraces.
            IEnumerable<IRepeatedAttributesCollection> resultCollections = measurement.CreateResultCollections();
            Console.Write(measurement.CreateResultsFormatter().Format(resultCollections, context));
            Console.WriteLine("== Visible traces");
            foreach (ITrace trace in measurement.CreateTraces(modeAttributes, resultCollections, null))
            {
                // Walk expands the trace's collection into its repeated groups and labels each
                // attribute with its place. An attribute is printed only if its state checker
                // passes under the current context.
                foreach (var place in new[] { trace.Collection }.Walk(context).Where(x => x.Value.StateChecker.IsEnabled(context)))
                {
                    // Each point is boxed to object so that FormatPoint can choose a format by its
                    // runtime type.
                    var points = ((IEnumerable)place.Value.GetValue(context)).Cast<object>().ToList();
                    // With six points, the first four are shown followed by " ..."; with three,
                    // all three are shown; with none, the line says "no data".
                    string shown = points.Count == 0 ? "no data" : string.Join(" ", points.Take(PointsShown).Select(FormatPoint)) + (points.Count > PointsShown ? " ..." : string.Empty);
                    Console.WriteLine($"{place.Key}: {place.Value.DisplayName}: {shown}");
                }
            }

            return 0;
        }

        /// <summary>
        /// Invariant culture keeps '.' as the decimal separator whatever the machine's locale.
        /// Complex values and PointF values both print as "(a, b)" pairs.
        /// </summary>
        private static string FormatPoint(object point)
        {
            if (point is Complex)
            {
                var complex = (Complex)point;
                return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", complex.Real, complex.Imaginary);
            }

            if (point is PointF)
            {
                var xy = (PointF)point;
                return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", xy.X, xy.Y);
            }

            // Any other type, such as a double, goes through Convert.ToString, which gives an
            // empty string for null.
            return Convert.ToString(point, CultureInfo.InvariantCulture);
        }
    }
}
