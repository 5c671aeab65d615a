// Replacement of .NET's System.ComponentModel.ComponentResourceManager, compiled into the program
// (the compiler prefers it, warning CS0436, as with stubs/OleDb). The .resx files of the forms hold
// strings only (the build cannot embed typed resources without an extra runtime library), so this
// ApplyResources converts a string to the property's type with the property's TypeConverter, as the
// designer's typed entries would give it; values of the property's own type are set as they are.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace System.ComponentModel
{
    /// <summary>
    /// Resource manager of a form or control: sets the properties of its components from the
    /// resources named "component.Property".
    /// </summary>
    public class ComponentResourceManager : ResourceManager
    {
        #region constructor

        public ComponentResourceManager()
        {
        }

        public ComponentResourceManager(Type t) : base(t)
        {
        }

        #endregion

        #region methods

        public void ApplyResources(object value, string objectName)
        {
            ApplyResources(value, objectName, null);
        }

        /// <summary>
        /// Sets each property of value that has a resource "objectName.Property", in the order of the
        /// resource names.
        /// </summary>
        public virtual void ApplyResources(object value, string objectName, CultureInfo culture)
        {
            ResourceSet resources = GetResourceSet(culture ?? CultureInfo.CurrentUICulture, true, true);
            if (resources == null)
                throw new MissingManifestResourceException("no resources for " + objectName);

            string prefix = objectName + ".";
            SortedList<string, object> entries = new SortedList<string, object>(StringComparer.Ordinal);
            foreach (DictionaryEntry entry in resources)
            {
                string key = (string)entry.Key;
                if (key.StartsWith(prefix, StringComparison.Ordinal))
                    entries[key.Substring(prefix.Length)] = entry.Value;
            }

            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(value);
            foreach (KeyValuePair<string, object> entry in entries)
            {
                PropertyDescriptor prop = props.Find(entry.Key, false);
                if (prop == null || prop.IsReadOnly)
                    continue;

                object v = entry.Value;
                if (v is string s && !prop.PropertyType.IsInstanceOfType(s))
                {
                    // a string written for a typed property: convert it where its converter can
                    if (!prop.Converter.CanConvertFrom(typeof(string)))
                        continue;
                    v = prop.Converter.ConvertFromInvariantString(s);
                }
                else if (v != null && !prop.PropertyType.IsInstanceOfType(v))
                {
                    continue;
                }
                prop.SetValue(value, v);
            }
        }

        #endregion
    }
}
