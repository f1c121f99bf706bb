using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc.Internal;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc
{
    /// <summary>
    /// Represents a <see cref="IMeasurementFactory"/> that can create an instance for LTE Modulation Accuracy
    /// measurement.
    /// </summary>
    [ExportMeasurementFactory("Modulation Accuracy", "Lte")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <summary>
        /// Gets the measurement name of LTE Modulation Accuracy measurement.
        /// </summary>
        public string MeasurementName
        {
            // The name is taken from the internal measurement so the factory and the measurement
            // always report the same name.
            get { return Internal.Measurement.MeasurementName; }
        }

        /// <summary>
        /// Gets the identifier of the measurement enabled attribute for LTE Modulation Accuracy measurement.
        /// </summary>        
        public int MeasurementEnabledAttributeIdentifier
        {
            // This forwards the same constant that the enabled attribute is registered with, so
            // the two always agree.
            get { return Internal.Measurement.MeasurementEnabledAttributeIdentifier; }
        }

        /// <summary>
        /// Creates the LTE Modulation Accuracy measurement.
        /// </summary>
        /// <param name="modeAttributes">The mode attributes.</param>
        /// <param name="modeMarkerCollection">The mode marker collection.</param>
        /// <returns>The LTE Modulation Accuracy measurement.</returns>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection)
        {
            // A new measurement is created on every call. No instance is shared between callers.
            return new Internal.Measurement(modeAttributes, modeMarkerCollection);
        }
    }
}
