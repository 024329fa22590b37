/*
 * Helpers that render a bool as Chinese yes/no text and reduce a string to either null or its
 * trimmed form.
 */
#region 引用命名空间

using System;
using VelraTro.Security.Model;
using System.Linq.Expressions;
using System.Xml.Serialization;

#endregion

namespace VelraTro.Security.Upstream.GZ
{
    internal static class ObjectExtensions
    {
        public static string GetBooleanText(this bool val)
        {
            if (!val)
            {
                return "否";
            }

            return "是";
        }

        public static string Value(this string value)
        {
            // HasVal decides whether the input counts as present; rejected input yields null
            // rather than a trimmed string.
            if (!value.HasVal())
            {
                return null;
            }

            return value.Trim();
        }
    }
}
