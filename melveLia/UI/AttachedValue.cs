/*
 * Attaches a value, keyed by a name, to an enum field and looks it up in both directions: from an
 * enum value to its attached value, and from an attached value back to the enum value. The
 * one-argument constructor and a null name both use the key "!", so unnamed values and unnamed
 * lookups meet. ValueOf finds the field through reflection by the value's ToString text.
 * StringValueOf wraps ValueOf. FindEnumField scans every public field of the enum type instead.
 */
using System;
using System.Windows.Forms;
using System.Media;
using System.Reflection;

namespace melveLia.UI
{
    [AttributeUsage(AttributeTargets.Field)]
    public class AttachedValueAttribute : Attribute
    {
        /// <summary>
        /// Key that lookups compare by ordinal string equality; "!" stands for an unnamed value.
        /// </summary>
        private string mName;
        private object mValue;

        public AttachedValueAttribute(string name, object value)
        {
            this.mName = name;
            this.mValue = value;
        }

        public AttachedValueAttribute(object value)
        {
            this.mName = "!";
            this.mValue = value;
        }

        public static object ValueOf(string name, object field)
        {
            if (name == null)
            {
                name = "!";
            }

            if (field == null)
            {
                return null;
            }

            var t = field.GetType();
            // Undefined numeric values and combined flag values print as text that names no field,
            // so GetField returns null and the lookup yields null.
            var f = t.GetField(field.ToString());
            if (f == null)
            {
                return null;
            }
            var attrList = f.GetCustomAttributes(typeof(AttachedValueAttribute), true);

            foreach (var attrObj in attrList)
            {
                var attr = (AttachedValueAttribute)attrObj;
                if (string.Equals(attr.mName, name))
                {
                    return attr.mValue;
                }
            }

            return null;
        }

        public static object ValueOf(object field)
        {
            return ValueOf(null, field);
        }

        public static string StringValueOf(string name, object field)
        {
            var value = ValueOf(name, field);

            if (value != null)
            {
                return value.ToString();
            }
            return "";
        }

        public static string StringValueOf(object field)
        {
            return StringValueOf(null, field);
        }

        public static object FindEnumField(Type enumType, string valueName, object value, object defaultResult)
        {
            if (valueName == null)
            {
                valueName = "!";
            }

            // Fields are tried in reflection order, and the first match wins when several fields
            // carry equal values under the same name.
            foreach (var f in enumType.GetFields())
            {
                var attrList = f.GetCustomAttributes(typeof(AttachedValueAttribute), true);
                foreach (var attrObj in attrList)
                {
                    var attr = (AttachedValueAttribute)attrObj;
                    var matchFlag = false;
                    if (string.Equals(attr.mName, valueName))
                    {
                        if (value is string && attr.mValue is string)
                        {
                            // Object.Equals compares boxed values by type too, so an int 1 does
                            // not match a long 1 or an enum value.
                            if (Object.Equals(attr.mValue, value))
                            {
                                matchFlag = true;
                            }
                        }
                        else if (Object.Equals(attr.mValue, value))
                        {
                            matchFlag = true;
                        }
                    }
                    if (matchFlag)
                    {
                        // Parsing the field's name gives back the boxed enum value rather than the
                        // field's metadata.
                        return Enum.Parse(enumType, f.Name);
                    }
                }
            }
            // Also the result when the type has no attributed fields or the key never matches.
            return defaultResult;
        }
    }
}
