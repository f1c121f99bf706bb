// Stand-in for the host framework's attribute factory: makes the attributes the plug-in
// declares. Arguments that only tell the real host how to refresh or publish an attribute are
// taken and not used.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Numerics;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>
    /// Makes attributes.
    /// </summary>
    public static class AttributeFactory
    {
        public delegate Complex[] FetchComplexTraceArrayDelegate(InstrumentSession session, string selectorString);

        public delegate PointF[] FetchPointArrayDelegate(InstrumentSession session, string selectorString);

        public delegate double[] FetchAnalogWaveformDelegate(InstrumentSession session, string selectorString);

        public delegate double[] FetchSpectrumDelegate(InstrumentSession session, string selectorString);

        /// <summary>
        /// Makes the measurement-enabled attribute, a Boolean.
        /// </summary>
        public static IRFmxAttribute CreateMeasurementEnabledAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, int traceEnabledIdentifier, Dictionary<string, int> selectorMapping, bool currentValueChangeNotificationRequired, bool valueConfigurationRequired, string displayName, string tag, string folder, IStateChecker stateChecker, bool defaultValue)
        {
            return Create(typeof(bool), access, identifier, selectorMapping, displayName, tag, folder, stateChecker, defaultValue, null, false);
        }

        /// <summary>
        /// Makes a Boolean attribute that starts false.
        /// </summary>
        public static IRFmxAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorMapping, bool currentValueChangeNotificationRequired, bool valueConfigurationRequired, string displayName, string tag, string folder, IStateChecker stateChecker)
        {
            return Create(typeof(bool), access, identifier, selectorMapping, displayName, tag, folder, stateChecker, false, null, false);
        }

        /// <summary>
        /// Makes a Boolean attribute with the choices False and True; it starts as
        /// <paramref name="falseValue"/>, true when that is left out.
        /// </summary>
        public static IRFmxAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorMapping, bool currentValueChangeNotificationRequired, bool valueConfigurationRequired, string displayName, string tag, string folder, IStateChecker stateChecker, bool falseValue = true, bool hidden = false)
        {
            DriverAttribute attribute = Create(typeof(bool), access, identifier, selectorMapping, displayName, tag, folder, stateChecker, falseValue, null, hidden);
            attribute.Choices = new Dictionary<object, string> { { false, bool.FalseString }, { true, bool.TrueString } };
            return attribute;
        }

        /// <summary>
        /// Makes a configuration enum attribute.
        /// </summary>
        public static IRFmxAttribute CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorMapping, bool currentValueChangeNotificationRequired, bool valueConfigurationRequired, string displayName, string tag, string folder, IStateChecker stateChecker, Dictionary<T, string> enumTable, T defaultValue, bool hidden = false)
        {
            DriverAttribute attribute = Create(typeof(T), access, identifier, selectorMapping, displayName, tag, folder, stateChecker, defaultValue, null, hidden);
            attribute.Choices = enumTable.ToDictionary(x => (object)x.Key, x => x.Value);
            return attribute;
        }

        /// <summary>
        /// Makes a result or index enum attribute.
        /// </summary>
        public static IRFmxAttribute CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorMapping, bool createSessionLongGroup, bool isPublic, string displayName, string tag, string folder, IStateChecker stateChecker, Dictionary<T, string> enumTable, T defaultValue, bool coerce, bool isInteractive)
        {
            return CreateEnumAttribute(access, updateBehavior, identifier, selectorMapping, false, false, displayName, tag, folder, stateChecker, enumTable, defaultValue);
        }

        /// <summary>
        /// Makes a configuration integer attribute.
        /// </summary>
        public static IRFmxAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorMapping, bool currentValueChangeNotificationRequired, bool valueConfigurationRequired, string displayName, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, bool isDefaultValueMutable = false, bool hidden = false)
        {
            DriverAttribute attribute = Create(typeof(long), access, identifier, selectorMapping, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, hidden);
            attribute.RangeChecker = rangeChecker;
            return attribute;
        }

        /// <summary>
        /// Makes a result integer attribute.
        /// </summary>
        public static IRFmxAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorMapping, bool createSessionLongGroup, bool isPublic, string displayName, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, bool isInteractive)
        {
            return CreateIntegerAttribute(access, updateBehavior, identifier, selectorMapping, false, false, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker);
        }

        /// <summary>
        /// Makes an integer count attribute of the results.
        /// </summary>
        public static IRFmxAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorMapping, bool createSessionLongGroup, bool isPublic, string displayName, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, bool isInteractive)
        {
            return CreateIntegerAttribute(access, updateBehavior, identifier, selectorMapping, false, false, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker);
        }

        /// <summary>
        /// Makes an integer count attribute of the traces; <paramref name="tag"/> is its identifier and
        /// <paramref name="aliases"/> its tag.
        /// </summary>
        public static IRFmxAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int tag, Dictionary<string, int> selectorString, bool isPublic, bool isCacheable, string displayName, string aliases, string folderKey, IStateChecker stateChecker, int defaultValue, IUnitsChecker unitsChecker, IRangeChecker limits, bool isArray)
        {
            return CreateIntegerAttribute(access, updateBehavior, tag, selectorString, false, false, displayName, aliases, folderKey, stateChecker, defaultValue, unitsChecker, limits);
        }

        /// <summary>
        /// Makes a configuration double attribute.
        /// </summary>
        public static IRFmxAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorMapping, bool currentValueChangeNotificationRequired, bool valueConfigurationRequired, string displayName, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, bool hidden = false)
        {
            DriverAttribute attribute = Create(typeof(double), access, identifier, selectorMapping, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, hidden);
            attribute.RangeChecker = rangeChecker;
            return attribute;
        }

        /// <summary>
        /// Makes a result double attribute, shown with its digits and formatting mode, or with its
        /// formatter when it has one.
        /// </summary>
        public static IRFmxAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, Dictionary<string, int> selectorMapping, bool createSessionLongGroup, bool isPublic, string displayName, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker rangeChecker, int digits = 0, DoubleFormattingMode formattingMode = DoubleFormattingMode.FormatSpecifier, IValueFormatter formatter = null, bool isInteractive = false)
        {
            DriverAttribute attribute = Create(typeof(double), access, identifier, selectorMapping, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, false);
            attribute.RangeChecker = rangeChecker;
            attribute.Digits = digits;
            attribute.FormattingMode = formattingMode;
            attribute.Formatter = formatter;
            return attribute;
        }

        /// <summary>
        /// Makes a constellation trace attribute; <paramref name="tag"/> is its identifier and
        /// <paramref name="aliases"/> its tag.
        /// </summary>
        public static IRFmxAttribute CreateComplexSingleArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int tag, Dictionary<string, int> selectorString, bool isPublic, string displayName, string aliases, string folderKey, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchComplexTraceArrayDelegate fetchComplexTraceArrayDelegate, IUnitsChecker unitsChecker, IEnumerable<string> pointPropertyPlotLegends)
        {
            return CreateTrace(access, tag, selectorString, selectorStringsBuilder, displayName, aliases, folderKey, stateChecker, (session, selector) => fetchComplexTraceArrayDelegate(session, selector), null, unitsChecker);
        }

        /// <summary>
        /// Makes an XY trace attribute.
        /// </summary>
        public static IRFmxAttribute CreatePointWaveformArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int tag, Dictionary<string, int> selectorString, bool isPublic, string displayName, string aliases, string folderKey, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchPointArrayDelegate fetchPointArrayDelegate, IUnitsChecker unitsChecker, Units unit, IEnumerable<string> pointPropertyPlotLegends)
        {
            return CreateTrace(access, tag, selectorString, selectorStringsBuilder, displayName, aliases, folderKey, stateChecker, (session, selector) => fetchPointArrayDelegate(session, selector), null, unitsChecker);
        }

        /// <summary>
        /// Makes a waveform trace attribute, which reads as <paramref name="valueIfDisabled"/> while
        /// its state checker fails.
        /// </summary>
        public static IRFmxAttribute CreateFloatWaveformAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int tag, Dictionary<string, int> selectorString, bool isPublic, string displayName, string aliases, string folderKey, IStateChecker stateChecker, FetchAnalogWaveformDelegate fetchAnalogWaveformDelegate, IUnitsChecker unitsChecker, Units unit, double valueIfDisabled)
        {
            return CreateTrace(access, tag, selectorString, null, displayName, aliases, folderKey, stateChecker, (session, selector) => fetchAnalogWaveformDelegate(session, selector), valueIfDisabled, unitsChecker);
        }

        /// <summary>
        /// Makes a spectrum trace attribute.
        /// </summary>
        public static IRFmxAttribute CreateFloatSpectrumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int tag, Dictionary<string, int> selectorString, bool isPublic, string displayName, string aliases, string folderKey, IStateChecker stateChecker, FetchSpectrumDelegate fetchSpectrumDelegate, IUnitsChecker unitsChecker)
        {
            return CreateTrace(access, tag, selectorString, null, displayName, aliases, folderKey, stateChecker, (session, selector) => fetchSpectrumDelegate(session, selector), null, unitsChecker);
        }

        private static DriverAttribute Create(Type valueType, AttributeAccess access, int identifier, Dictionary<string, int> selectorMapping, string displayName, string tag, string folder, IStateChecker stateChecker, object defaultValue, IUnitsChecker unitsChecker, bool hidden)
        {
            return new DriverAttribute(valueType, identifier, selectorMapping, null, displayName, tag, folder, stateChecker)
            {
                Access = access,
                DefaultValue = defaultValue,
                UnitsChecker = unitsChecker,
                Hidden = hidden
            };
        }

        private static IRFmxAttribute CreateTrace(AttributeAccess access, int identifier, Dictionary<string, int> selectorMapping, ISelectorStringsBuilder selectorStringsBuilder, string displayName, string tag, string folder, IStateChecker stateChecker, Func<InstrumentSession, string, object> fetch, object valueIfDisabled, IUnitsChecker unitsChecker)
        {
            return new TraceAttribute(identifier, selectorMapping, selectorStringsBuilder, displayName, tag, folder, stateChecker, fetch, valueIfDisabled)
            {
                Access = access,
                UnitsChecker = unitsChecker
            };
        }
    }
}
