/*
 * Declares a formatter that adds nothing of its own and relies wholly on its base class.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Lte.ModAcc.Internal
{
    internal class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// Implicitly runs the base parameterless constructor and does nothing more.
        /// </summary>
        public MeasurementResultsFormatter()
        {
        }
    }
}
