// Stand-in for the host framework's repeated attribute collections: groups counted from the
// instrument session and made by the plug-in's delegate.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>
    /// A collection of repeated attribute groups, one for each index.
    /// </summary>
    public interface IRepeatedAttributesCollection
    {
        /// <summary>
        /// Gets the attribute whose value is the number of groups.
        /// </summary>
        IDriverAttribute ParentIndexAttribute { get; }

        /// <summary>
        /// Gets the index attribute the collection was made with.
        /// </summary>
        IDriverAttribute IndexAttribute { get; }

        /// <summary>
        /// Makes the groups for indices 0 to the count read from the session, less one.
        /// </summary>
        IEnumerable<IRepeatedAttributeGroup> CreateGroups(AttributeContext context);
    }

    /// <summary>
    /// One group of a repeated collection: its attributes and its child collections.
    /// </summary>
    public interface IRepeatedAttributeGroup
    {
        IEnumerable<IDriverAttribute> Attributes { get; }

        IEnumerable<IRepeatedAttributesCollection> ChildAttributesCollections { get; }
    }

    /// <summary>
    /// Makes repeated attribute collections.
    /// </summary>
    public static class RepeatedAttributesCollectionFactory
    {
        /// <summary>
        /// Makes the group for one index of a collection.
        /// </summary>
        public delegate IRepeatedAttributeGroup CreateInstanceDelegate(IRepeatedAttributesCollection parent, int index);

        public static IRepeatedAttributesCollection CreateRepeatedAttributesCollection(IDriverAttribute parentIndexAttribute, IDriverAttribute indexAttribute, CreateInstanceDelegate createRepeatedAttributeGroup)
        {
            return new RepeatedAttributesCollection(parentIndexAttribute, indexAttribute, createRepeatedAttributeGroup);
        }

        private sealed class RepeatedAttributesCollection : IRepeatedAttributesCollection
        {
            private readonly CreateInstanceDelegate createRepeatedAttributeGroup;

            public RepeatedAttributesCollection(IDriverAttribute parentIndexAttribute, IDriverAttribute indexAttribute, CreateInstanceDelegate createRepeatedAttributeGroup)
            {
                this.ParentIndexAttribute = parentIndexAttribute;
                this.IndexAttribute = indexAttribute;
                this.createRepeatedAttributeGroup = createRepeatedAttributeGroup;
            }

            public IDriverAttribute ParentIndexAttribute { get; }

            public IDriverAttribute IndexAttribute { get; }

            public IEnumerable<IRepeatedAttributeGroup> CreateGroups(AttributeContext context)
            {
                int count = Convert.ToInt32(this.ParentIndexAttribute.GetValue(context), CultureInfo.InvariantCulture);
                return Enumerable.Range(0, count).Select(i => this.createRepeatedAttributeGroup(this, i)).ToList();
            }
        }
    }

    /// <summary>
    /// Makes repeated attribute groups.
    /// </summary>
    public static class RepeatedAttributeGroupFactory
    {
        public static IRepeatedAttributeGroup CreateRepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes, IEnumerable<IRepeatedAttributesCollection> childAttributesCollections)
        {
            return new RepeatedAttributeGroup(attributes, childAttributesCollections);
        }

        private sealed class RepeatedAttributeGroup : IRepeatedAttributeGroup
        {
            public RepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes, IEnumerable<IRepeatedAttributesCollection> childAttributesCollections)
            {
                this.Attributes = attributes;
                this.ChildAttributesCollections = childAttributesCollections;
            }

            public IEnumerable<IDriverAttribute> Attributes { get; }

            public IEnumerable<IRepeatedAttributesCollection> ChildAttributesCollections { get; }
        }
    }
}
