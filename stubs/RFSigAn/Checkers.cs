// Stand-in for the host framework's state, units and range checkers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>
    /// Decides whether an attribute is shown.
    /// </summary>
    public interface IStateChecker
    {
        bool IsEnabled(AttributeContext context);
    }

    /// <summary>
    /// Always passes.
    /// </summary>
    public class DefaultStateChecker : IStateChecker
    {
        public bool IsEnabled(AttributeContext context)
        {
            return true;
        }
    }

    /// <summary>
    /// Passes when all its checkers pass.
    /// </summary>
    public class VisibilityStateChecker : IStateChecker
    {
        private readonly List<IStateChecker> stateCheckers;

        public VisibilityStateChecker(IEnumerable<IStateChecker> stateCheckers)
        {
            this.stateCheckers = stateCheckers.ToList();
        }

        public bool IsEnabled(AttributeContext context)
        {
            return this.stateCheckers.All(x => x.IsEnabled(context));
        }
    }

    /// <summary>
    /// Passes when the measurement-enabled attribute with the tag is true.
    /// </summary>
    public class MeasurementResultStateChecker : IStateChecker
    {
        private readonly string measurementEnabledTag;

        public MeasurementResultStateChecker(string measurementEnabledTag)
        {
            this.measurementEnabledTag = measurementEnabledTag;
        }

        public bool IsEnabled(AttributeContext context)
        {
            return Convert.ToBoolean(context.ReadTag(this.measurementEnabledTag), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Passes when both the measurement-enabled and the traces-enabled attributes are true.
    /// </summary>
    public class MeasurementTraceStateChecker : IStateChecker
    {
        private readonly string measurementEnabledTag;
        private readonly string traceEnabledTag;

        public MeasurementTraceStateChecker(string measurementEnabledTag, string traceEnabledTag)
        {
            this.measurementEnabledTag = measurementEnabledTag;
            this.traceEnabledTag = traceEnabledTag;
        }

        public bool IsEnabled(AttributeContext context)
        {
            return Convert.ToBoolean(context.ReadTag(this.measurementEnabledTag), CultureInfo.InvariantCulture)
                && Convert.ToBoolean(context.ReadTag(this.traceEnabledTag), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Gives an attribute's units.
    /// </summary>
    public interface IUnitsChecker
    {
        string GetUnits(AttributeContext context);
    }

    /// <summary>
    /// Units an attribute is shown in.
    /// </summary>
    public enum Units
    {
        None,
        Subframes,
        Slots,
        ResourceBlock,
        Db,
        Decibel,
        Dbc,
        Dbm,
        Deg,
        Degrees,
        Hz,
        Ppm,
        Sec
    }

    /// <summary>
    /// Gives its fixed unit.
    /// </summary>
    public class DefaultMetricUnitsChecker : IUnitsChecker
    {
        private static readonly string[] Symbols = { string.Empty, "subframes", "slots", "RB", "dB", "dB", "dBc", "dBm", "deg", "deg", "Hz", "ppm", "s" };
        private readonly Units units;

        public DefaultMetricUnitsChecker(Units units)
        {
            this.units = units;
        }

        public string GetUnits(AttributeContext context)
        {
            return Symbols[(int)this.units];
        }
    }

    /// <summary>
    /// Tells whether a value is allowed.
    /// </summary>
    public interface IRangeChecker
    {
        bool Contains(object value);
    }

    /// <summary>
    /// Allows values from the minimum to the maximum, both included.
    /// </summary>
    public class DefaultDoubleRangeChecker : IRangeChecker
    {
        private readonly double minimum;
        private readonly double maximum;

        public DefaultDoubleRangeChecker(double minimum, double maximum)
        {
            this.minimum = minimum;
            this.maximum = maximum;
        }

        public bool Contains(object value)
        {
            double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            return number >= this.minimum && number <= this.maximum;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} to {1}", this.minimum, this.maximum);
        }
    }

    /// <summary>
    /// Allows whole numbers from the minimum to the maximum.
    /// </summary>
    public class DefaultIntegerRangeChecker : DefaultDoubleRangeChecker
    {
        public DefaultIntegerRangeChecker(long minimum, long maximum)
            : base(minimum, maximum)
        {
        }
    }

    /// <summary>
    /// The limits of a coercible integer attribute.
    /// </summary>
    public class Range : DefaultIntegerRangeChecker
    {
        public Range(long minimum, long maximum)
            : base(minimum, maximum)
        {
        }
    }
}
