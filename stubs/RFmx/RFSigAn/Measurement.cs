// Stand-in for the host framework's RFmx measurement contract and its views: what a plug-in
// measurement implements, and the results and settings views the host shows it in.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>
    /// A measurement, as the host drives it.
    /// </summary>
    public interface IMeasurement
    {
        string Name { get; }
        string ShortName { get; }
        bool SupportsCompositeMeasurement { get; }
        IDriverAttribute MeasurementEnabledAttribute { get; }
        IMeasurementSettingsPanel SettingsPanel { get; }
        IEnumerable<ITrace> DefaultVisibleTraces { get; }
        IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }
        IEnumerable<IDriverAttribute> CreateAttributes();
        IEnumerable<string> GetDataCaptureConfigurationAttributesTag();
        IEnumerable<IDriverAttribute> CreateResults();
        IMeasurementResultsFormatter CreateResultsFormatter();
        IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections();
        IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();
        IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);
    }

    /// <summary>
    /// The base of a plug-in measurement. The stand-in host keeps the mode's attributes and markers
    /// itself and hands them to the calls that need them, so the base keeps nothing.
    /// </summary>
    public abstract class BaseMeasurement : IMeasurement
    {
        protected BaseMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection)
        {
        }

        public abstract string Name { get; }
        public abstract string ShortName { get; }
        public abstract bool SupportsCompositeMeasurement { get; }
        public abstract IDriverAttribute MeasurementEnabledAttribute { get; }
        public abstract IMeasurementSettingsPanel SettingsPanel { get; }
        public abstract IEnumerable<ITrace> DefaultVisibleTraces { get; }
        public abstract IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }
        public abstract IEnumerable<IDriverAttribute> CreateAttributes();
        public abstract IEnumerable<string> GetDataCaptureConfigurationAttributesTag();
        public abstract IEnumerable<IDriverAttribute> CreateResults();
        public abstract IMeasurementResultsFormatter CreateResultsFormatter();
        public abstract IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections();
        public abstract IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();
        public abstract IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);
    }

    /// <summary>
    /// Writes one line for each result whose state checker passes, with its subblock and carrier
    /// place, display name, value and units.
    /// </summary>
    public class BaseMeasurementResultsFormatter : IMeasurementResultsFormatter
    {
        public string Format(IEnumerable<IRepeatedAttributesCollection> resultCollections, AttributeContext context)
        {
            var text = new StringBuilder();
            foreach (var result in resultCollections.Walk(context).Where(x => x.Value.StateChecker.IsEnabled(context)))
            {
                text.AppendLine(result.Key + ": " + result.Value.DisplayName + ": " + ValueText.Format(result.Value, context));
            }

            return text.ToString();
        }
    }

    /// <summary>
    /// Lists the attributes that are not hidden, each with its current value, and its choices
    /// when it has them.
    /// </summary>
    public class SettingsPanel : IMeasurementSettingsPanel
    {
        public string Show(IEnumerable<IDriverAttribute> attributes, AttributeContext context)
        {
            var text = new StringBuilder();
            foreach (IDriverAttribute attribute in attributes.Where(x => !x.Hidden))
            {
                text.Append(attribute.DisplayName + ": " + ValueText.Format(attribute, context));
                text.AppendLine(attribute.Choices == null ? string.Empty : " (" + string.Join(" | ", attribute.Choices.Values) + ")");
            }

            return text.ToString();
        }
    }
}
