// Stand-in for the host framework's attributes: each keeps what the plug-in declares, reads its
// value from the instrument session and checks a value before writing it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>
    /// An attribute as the host sees it.
    /// </summary>
    public interface IDriverAttribute
    {
        int Identifier { get; }
        string DisplayName { get; }
        string Tag { get; }
        string Folder { get; }
        bool Hidden { get; }
        AttributeAccess Access { get; }
        IDictionary<string, int> SelectorMapping { get; }
        string SelectorString { get; }
        IStateChecker StateChecker { get; }
        IUnitsChecker UnitsChecker { get; }
        object DefaultValue { get; }
        IRangeChecker RangeChecker { get; }

        /// <summary>
        /// The choices of an enum attribute, by value; null for other attributes.
        /// </summary>
        IDictionary<object, string> Choices { get; }
        int Digits { get; }
        DoubleFormattingMode FormattingMode { get; }
        IValueFormatter Formatter { get; }

        /// <summary>
        /// Reads the value at (selector, identifier) from the session, or the default when none is
        /// set there; an attribute with identifier 0 keeps its own value.
        /// </summary>
        object GetValue(AttributeContext context);

        /// <summary>
        /// Writes a value, or the name of one of its choices, after checking it against the range
        /// checker or the choices; a refused value throws and nothing is written.
        /// </summary>
        void SetValue(AttributeContext context, object value);
    }

    /// <summary>
    /// An attribute held by the driver session.
    /// </summary>
    public interface IRFmxAttribute : IDriverAttribute
    {
    }

    /// <summary>
    /// What state checkers and attributes are evaluated against: the session and the attributes
    /// the host holds (the mode's and the measurement's).
    /// </summary>
    public sealed class AttributeContext
    {
        public AttributeContext(InstrumentSession session, IEnumerable<IDriverAttribute> attributes)
        {
            this.Session = session;
            this.Attributes = attributes.ToList();
        }

        public InstrumentSession Session { get; }

        public IEnumerable<IDriverAttribute> Attributes { get; }

        /// <summary>
        /// Reads the value of the attribute with the tag.
        /// </summary>
        public object ReadTag(string tag)
        {
            return this.Attributes.GetAttributeFromTag(tag).GetValue(this);
        }
    }

    internal class DriverAttribute : IRFmxAttribute
    {
        private readonly Type valueType;
        private object defaultValue;
        private object ownValue;

        public DriverAttribute(Type valueType, int identifier, Dictionary<string, int> selectorMapping, ISelectorStringsBuilder selectorStringsBuilder, string displayName, string tag, string folder, IStateChecker stateChecker)
        {
            this.valueType = valueType;
            this.Identifier = identifier;
            this.SelectorMapping = selectorMapping;
            this.SelectorString = (selectorStringsBuilder ?? new SubblockCarrierSelectorStringsBuilder(selectorMapping)).BuildSelectorString();
            this.DisplayName = displayName;
            this.Tag = tag;
            this.Folder = folder;
            this.StateChecker = stateChecker;
        }

        public int Identifier { get; }
        public string DisplayName { get; }
        public string Tag { get; }
        public string Folder { get; }
        public IDictionary<string, int> SelectorMapping { get; }
        public string SelectorString { get; }
        public IStateChecker StateChecker { get; }
        public bool Hidden { get; internal set; }
        public AttributeAccess Access { get; internal set; }
        public IUnitsChecker UnitsChecker { get; internal set; }
        public IRangeChecker RangeChecker { get; internal set; }
        public IDictionary<object, string> Choices { get; internal set; }
        public int Digits { get; internal set; }
        public DoubleFormattingMode FormattingMode { get; internal set; }
        public IValueFormatter Formatter { get; internal set; }

        public object DefaultValue
        {
            get { return this.defaultValue; }
            internal set { this.defaultValue = this.Convert(value); }
        }

        public virtual object GetValue(AttributeContext context)
        {
            if (this.Identifier == 0)
            {
                return this.ownValue ?? this.DefaultValue;
            }

            string text;
            return context.Session.TryGetValue(this.SelectorString, this.Identifier, out text) ? this.Convert(text) : this.DefaultValue;
        }

        public void SetValue(AttributeContext context, object value)
        {
            object converted = this.Convert(value);
            if (this.RangeChecker != null && !this.RangeChecker.Contains(converted))
            {
                throw new ArgumentOutOfRangeException(this.Tag, $"{this.DisplayName}: {value} is outside the allowed range {this.RangeChecker}.");
            }

            if (this.Choices != null && !this.Choices.ContainsKey(converted))
            {
                throw new ArgumentOutOfRangeException(this.Tag, $"{this.DisplayName}: {value} is not one of {string.Join(", ", this.Choices.Select(x => x.Key + " (" + x.Value + ")"))}.");
            }

            if (this.Identifier == 0)
            {
                this.ownValue = converted;
            }
            else
            {
                context.Session.SetValue(this.SelectorString, this.Identifier, System.Convert.ToString(converted, CultureInfo.InvariantCulture));
            }
        }

        private object Convert(object value)
        {
            string name = value as string;
            if (name != null && this.Choices != null)
            {
                foreach (var choice in this.Choices.Where(x => string.Equals(x.Value, name, StringComparison.OrdinalIgnoreCase)))
                {
                    return choice.Key;
                }
            }

            return System.Convert.ChangeType(value, this.valueType, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A trace attribute: when its state checker passes it fetches its data through its delegate
    /// with the session and its selector string; otherwise it reads as its value if disabled.
    /// </summary>
    internal sealed class TraceAttribute : DriverAttribute
    {
        private readonly Func<InstrumentSession, string, object> fetch;
        private readonly object valueIfDisabled;

        public TraceAttribute(int identifier, Dictionary<string, int> selectorMapping, ISelectorStringsBuilder selectorStringsBuilder, string displayName, string tag, string folder, IStateChecker stateChecker, Func<InstrumentSession, string, object> fetch, object valueIfDisabled)
            : base(typeof(object), identifier, selectorMapping, selectorStringsBuilder, displayName, tag, folder, stateChecker)
        {
            this.fetch = fetch;
            this.valueIfDisabled = valueIfDisabled;
        }

        public override object GetValue(AttributeContext context)
        {
            return this.StateChecker.IsEnabled(context) ? this.fetch(context.Session, this.SelectorString) : this.valueIfDisabled;
        }
    }

    /// <summary>
    /// Helpers over attributes.
    /// </summary>
    public static class AttributeUtility
    {
        /// <summary>
        /// Returns a copy of the attribute's selector mapping with the key set to the index.
        /// </summary>
        public static Dictionary<string, int> AppendSelectorString(this IDriverAttribute attribute, string key, int index)
        {
            var selectorMapping = new Dictionary<string, int>(attribute.SelectorMapping);
            selectorMapping[key] = index;
            return selectorMapping;
        }

        /// <summary>
        /// Walks the groups of the collections, each group's attributes before its child
        /// collections, giving every attribute with its place (for example "Subblock 1/Carrier 0").
        /// </summary>
        public static IEnumerable<KeyValuePair<string, IDriverAttribute>> Walk(this IEnumerable<IRepeatedAttributesCollection> collections, AttributeContext context, string parentPlace = "")
        {
            foreach (IRepeatedAttributesCollection collection in collections)
            {
                int index = 0;
                foreach (IRepeatedAttributeGroup group in collection.CreateGroups(context))
                {
                    string place = parentPlace + collection.IndexAttribute.Folder + " " + index++;
                    foreach (IDriverAttribute attribute in group.Attributes)
                    {
                        yield return new KeyValuePair<string, IDriverAttribute>(place, attribute);
                    }

                    foreach (var child in group.ChildAttributesCollections.Walk(context, place + "/"))
                    {
                        yield return child;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the attribute whose tag is the string; throws when there is none.
        /// </summary>
        public static IDriverAttribute GetAttributeFromTag(this IEnumerable<IDriverAttribute> attributes, string tag)
        {
            IDriverAttribute attribute = attributes.FirstOrDefault(x => x.Tag == tag);
            if (attribute == null)
            {
                throw new KeyNotFoundException($"No attribute has the tag '{tag}'.");
            }

            return attribute;
        }
    }
}
