using System;
using System.Reflection;

namespace Utilz
{
    /// <summary>
    /// Conversions: string to int, and copying an object's public values to another object.
    /// </summary>
    public static class Con
    {
        /// <summary>
        /// String to int, returns <paramref name="defaultValue"/> when the text is not a number
        /// </summary>
        public static int StrtoInt(string value, int defaultValue)
        {
            int result;
            if (value != null && int.TryParse(value.Trim(), out result))
                return result;
            return defaultValue;
        }

        /// <summary>
        /// String to int without a default: throws FormatException when the text is not a number
        /// </summary>
        public static int _StrtoInt(string value)
        {
            return Convert.ToInt32(value.Trim());
        }

        /// <summary>
        /// Copies every public field of <paramref name="source"/> to the field of the same name
        /// and type in <paramref name="target"/> (shallow copy).
        /// Returns false when source or target is null.
        /// </summary>
        public static bool objectCopyTo(object source, object target)
        {
            if (source == null || target == null) return false;

            Type sourceType = source.GetType();
            Type targetType = target.GetType();

            foreach (FieldInfo sf in sourceType.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                FieldInfo tf = targetType.GetField(sf.Name, BindingFlags.Public | BindingFlags.Instance);
                if (tf != null && !tf.IsInitOnly && tf.FieldType.IsAssignableFrom(sf.FieldType))
                    tf.SetValue(target, sf.GetValue(source));
            }
            return true;
        }
    }
}
