// Stand-in for the host framework's value formatting and its views' interfaces.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>
    /// How a double is shown: with a fixed number of decimals, or in engineering notation with that
    /// many significant digits and a metric prefix.
    /// </summary>
    public enum DoubleFormattingMode
    {
        FormatSpecifier,
        EngineeringFormat
    }

    /// <summary>
    /// Shows a double with its units.
    /// </summary>
    public interface IValueFormatter
    {
        string Format(double value, string units);
    }

    /// <summary>
    /// Shows seconds in engineering notation (for example 1.5 us).
    /// </summary>
    public class SecondsFormatter : IValueFormatter
    {
        public string Format(double value, string units)
        {
            return ValueText.Engineering(value, 3, units);
        }
    }

    /// <summary>
    /// Shows a value in logarithmic units (dB, dBm) with two decimals.
    /// </summary>
    public class LogUnitsFormatter : IValueFormatter
    {
        public string Format(double value, string units)
        {
            return ValueText.Fixed(value, 2, units);
        }
    }

    /// <summary>
    /// The host's results view: writes the results of the collections.
    /// </summary>
    public interface IMeasurementResultsFormatter
    {
        string Format(IEnumerable<IRepeatedAttributesCollection> resultCollections, AttributeContext context);
    }

    /// <summary>
    /// The host's settings view: lists the settings among the attributes.
    /// </summary>
    public interface IMeasurementSettingsPanel
    {
        string Show(IEnumerable<IDriverAttribute> attributes, AttributeContext context);
    }

    /// <summary>
    /// Turns an attribute's value into the text the views show.
    /// </summary>
    internal static class ValueText
    {
        private const string Prefixes = "fpnum kMGT";

        /// <summary>
        /// The value with its units: a choice by its name, a double with the attribute's formatter,
        /// or else with its digits and formatting mode.
        /// </summary>
        public static string Format(IDriverAttribute attribute, AttributeContext context)
        {
            object value = attribute.GetValue(context);
            string units = attribute.UnitsChecker == null ? string.Empty : attribute.UnitsChecker.GetUnits(context);
            string choice;
            if (attribute.Choices != null && attribute.Choices.TryGetValue(value, out choice))
            {
                return choice;
            }

            if (!(value is double))
            {
                return (Convert.ToString(value, CultureInfo.InvariantCulture) + " " + units).TrimEnd();
            }

            double number = (double)value;
            if (attribute.Formatter != null)
            {
                return attribute.Formatter.Format(number, units);
            }

            return attribute.FormattingMode == DoubleFormattingMode.EngineeringFormat ? Engineering(number, attribute.Digits, units) : Fixed(number, attribute.Digits, units);
        }

        public static string Fixed(double value, int digits, string units)
        {
            return (value.ToString("F" + digits, CultureInfo.InvariantCulture) + " " + units).TrimEnd();
        }

        public static string Engineering(double value, int digits, string units)
        {
            int exponent = value == 0 || double.IsNaN(value) || double.IsInfinity(value) ? 0 : (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3) * 3;
            exponent = Math.Max(-15, Math.Min(12, exponent));
            string mantissa = (value / Math.Pow(10, exponent)).ToString("G" + digits, CultureInfo.InvariantCulture);
            string prefix = Prefixes[(exponent / 3) + 5].ToString().Trim();
            return (mantissa + " " + prefix + units).TrimEnd();
        }
    }
}
