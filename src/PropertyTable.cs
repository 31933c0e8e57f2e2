/*
 * Lets a PropertyGrid show a changing set of rows that are not properties of any class.
 * PropertySpec describes each row, and PropertyTable answers the grid's ICustomTypeDescriptor
 * queries by wrapping every spec in a SpecDescriptor. The descriptors hold no value of their own:
 * their GetValue and SetValue go through the table's indexer, so the values dictionary, keyed by
 * spec name, is the one store shared by all rows. Specs and values are filled separately, so a
 * spec with no value shows null, and a value with no spec is never shown. Most of the other
 * descriptor queries defer to TypeDescriptor's view of the PropertyTable class itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Plugin.UI.ADUserConnector
{
    /// <summary>
    /// One row of a PropertyTable: its name, type, category, description and attributes.
    /// </summary>
    public class PropertySpec
    {
        public PropertySpec(string name, Type type, string category, string description)
        {
            Name = name;
            Type = type;
            Category = category;
            Description = description;
        }

        public string Name { get; private set; }
        public Type Type { get; private set; }
        public string Category { get; private set; }
        public string Description { get; private set; }
        /// <summary>
        /// The only settable member. It is handed to the descriptor's base constructor each time
        /// GetProperties runs, so a change made after the grid has fetched its rows shows only on
        /// the next fetch. A ReadOnlyAttribute.Yes here is what makes the row read-only.
        /// </summary>
        public Attribute[] Attributes { get; set; }
    }

    /// <summary>
    /// A property bag for a PropertyGrid: one row per spec, showing the table's value for it
    /// with the spec's attributes in force.
    /// </summary>
    public class PropertyTable : ICustomTypeDescriptor
    {
        /// <summary>
        /// Keyed by spec name. The indexer's setter adds or overwrites, so two specs with the same
        /// name share one value.
        /// </summary>
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// Handed out live through Properties: callers add specs to it directly, and its order is
        /// the order passed to the PropertyDescriptorCollection.
        /// </summary>
        private readonly List<PropertySpec> properties = new List<PropertySpec>();

        public List<PropertySpec> Properties
        {
            get { return properties; }
        }

        /// <summary>
        /// A missing name gives null rather than throwing, because TryGetValue leaves value at its
        /// default. A null name throws from the dictionary.
        /// </summary>
        public object this[string name]
        {
            get
            {
                object value;
                values.TryGetValue(name, out value);
                return value;
            }
            set { values[name] = value; }
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Builds new descriptors from the current specs on every call, so specs added to
            // Properties appear the next time the grid asks.
            return new PropertyDescriptorCollection(properties.ConvertAll(spec => (PropertyDescriptor)new SpecDescriptor(this, spec)).ToArray());
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // The grid passes this owner back as the component argument of GetValue and SetValue,
            // but each descriptor ignores that argument and uses the table it was built with.
            return this;
        }

        public AttributeCollection GetAttributes()
        {
            // Passing true as noCustomTypeDesc makes TypeDescriptor read the class's own metadata
            // instead of calling back into these methods.
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            // No row is reported as the default property.
            return null;
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        /// <summary>
        /// Reads and writes a spec's value in the table.
        /// </summary>
        private class SpecDescriptor : PropertyDescriptor
        {
            private readonly PropertyTable table;
            private readonly PropertySpec spec;

            public SpecDescriptor(PropertyTable table, PropertySpec spec)
                : base(spec.Name, spec.Attributes)
            {
                this.table = table;
                this.spec = spec;
            }

            public override Type ComponentType
            {
                get { return typeof(PropertyTable); }
            }

            public override bool IsReadOnly
            {
                // AttributeCollection.Contains compares by equality, so any
                // ReadOnlyAttribute(true) among the spec's attributes makes the row read-only.
                // Without one, the grid allows edits and SetValue writes them into the table.
                get { return Attributes.Contains(ReadOnlyAttribute.Yes); }
            }

            public override Type PropertyType
            {
                get { return spec.Type; }
            }

            public override string Category
            {
                // A null spec category falls back to the base descriptor's category, which comes
                // from a CategoryAttribute among the attributes, or the default Misc.
                get { return spec.Category ?? base.Category; }
            }

            public override string Description
            {
                get { return spec.Description; }
            }

            public override bool CanResetValue(object component)
            {
                // Reset is never offered: CanResetValue is false and ResetValue does nothing.
                return false;
            }

            public override object GetValue(object component)
            {
                // Reads by name through the table's indexer, so a spec with no stored value shows
                // null.
                return table[spec.Name];
            }

            public override void ResetValue(object component)
            {
            }

            public override void SetValue(object component, object value)
            {
                table[spec.Name] = value;
            }

            public override bool ShouldSerializeValue(object component)
            {
                // PropertyGrid shows a value in bold only when it should be serialized, so every
                // row here appears in regular text.
                return false;
            }
        }
    }
}
