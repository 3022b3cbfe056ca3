/*
 * Resolves display strings for enum members from a LocalizeTextAttribute on each member. A text id
 * looked up through WindowManager.LocalizedText wins, the default string comes next, and the
 * member name is the last fallback. DisplayText handles a single value and DisplayTextArray
 * handles every member of an enum type.
 */
using System;
using System.Collections;
using System.Reflection;

namespace melveLia.Heroglyph.UI
{
    /// <summary>
    /// AllowMultiple is false, so each field carries at most one instance and the loops in
    /// DisplayText see at most one attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class LocalizeTextAttribute : Attribute
    {
        #region Fields
        private EnumTxt mTxtId;
        private string mTxt;
        #endregion        
        #region  Creation
        public LocalizeTextAttribute(EnumTxt txtId)
        {
            mTxtId = txtId;
            mTxt = null;
        }
        public LocalizeTextAttribute(string txt)
        {
            // Unknown marks the text-only form, so DisplayText skips the lookup for it and goes
            // straight to the default string.
            mTxtId = EnumTxt.Unknown;
            mTxt = txt;
        }
        public LocalizeTextAttribute(EnumTxt txtId,string defaultTxt)
        {
            mTxtId = txtId;
            mTxt = defaultTxt;
        }
        #endregion     
           
        /// <summary>
        /// Works in two passes, first the localized lookup and then the default, and a lookup that
        /// returns null or empty falls through to the next pass. For example, an id whose lookup
        /// yields empty plus the default "Flip" gives "Flip", and a field with no attribute returns
        /// its own name.
        /// </summary>
        private static string DisplayText(WindowManager windowManager,FieldInfo fi)
        {
            string value = fi.Name;
            bool found = false;
            Object[] attributes = fi.GetCustomAttributes(typeof(LocalizeTextAttribute),true);
            foreach (Object attr in attributes)
            {                
                LocalizeTextAttribute locTxt = (LocalizeTextAttribute)attr;
                if (locTxt.mTxtId != EnumTxt.Unknown)
                {
                    string lccTxt = windowManager.LocalizedText(locTxt.mTxtId);
                    if (!string.IsNullOrEmpty(lccTxt))
                    {
                        value = lccTxt;
                        found = true;
                        break;
                    }
                }
            }            
            if (!found)
            {
                foreach (Object attr in attributes)
                {
                    LocalizeTextAttribute locTxt = (LocalizeTextAttribute)attr;
                    if (!string.IsNullOrEmpty(locTxt.mTxt))
                    {
                        value = locTxt.mTxt;
                        found = true;
                        break;
                    }
                }
            }            
            return value;            
        }
        public static string DisplayText(WindowManager windowManager,Object field)
        {            
            // Null input yields the marker string instead of throwing.
            if (field == null || windowManager == null)
                return "*null*";
            Type type = field.GetType();
            // An enum value's ToString is its member name, which GetField maps back to the
            // declared field.
            FieldInfo fi = type.GetField(field.ToString());

            return DisplayText(windowManager,fi);
        }
        public static string[] DisplayTextArray(WindowManager windowManager, Type enumType)
        {
            ArrayList textList = new ArrayList();
            FieldInfo[] fields = enumType.GetFields();
            foreach (FieldInfo fi in fields)
            {                
                // GetFields on an enum also returns the instance field that holds the underlying
                // value; IsLiteral keeps only the declared members, in the order GetFields returns
                // them.
                if (fi.IsLiteral)
                    textList.Add(DisplayText(windowManager,fi));
            }

            return (string[])textList.ToArray(typeof(string));
        }



    }
}
