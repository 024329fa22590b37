// Stand-in of the host SDK (VelraTro): the value checks the plug-in calls.
using System;
using System.Collections;

namespace VelraTro
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Null, a blank string, zero, an empty sequence and DateTime.MinValue are no value.
        /// </summary>
        public static bool HasVal<T>(this T value)
        {
            switch (value)
            {
                case null:
                    return false;
                case string text:
                    return !string.IsNullOrWhiteSpace(text);
                case DateTime date:
                    return date != DateTime.MinValue;
                case int or long or decimal or double:
                    return Convert.ToDecimal(value) != 0m;
                case IEnumerable items:
                    return items.GetEnumerator().MoveNext();
                default:
                    return true;
            }
        }

        public static bool IsEmpty<T>(this T value)
        {
            return !value.HasVal();
        }

        /// <summary>
        /// Text that is no whole number gives 0.
        /// </summary>
        public static int ToInt(this string value)
        {
            return int.TryParse(value, out int number) ? number : 0;
        }
    }
}
