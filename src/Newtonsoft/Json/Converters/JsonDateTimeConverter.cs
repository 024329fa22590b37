/*
 * A Json.NET converter that reads dates from several JSON forms and writes them back as
 * "yyyy-MM-dd HH:mm:ss" text. Null tokens read as null. Date tokens and parsed date text are
 * converted to local time. Integers and all-digit strings are treated as Unix timestamps. Empty,
 * unparseable or other tokens become the SqlDateTime minimum instead of failing. On write,
 * DateTime and DateTimeOffset values earlier than that minimum are raised to it. Any other type
 * throws.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Data.SqlTypes;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Newtonsoft.Json.Converters
{
    internal class JsonDateTimeConverter : DateTimeConverterBase
    {
        private const string REGEX_NUMERIC = @"^[+-]?[0-9]+$";

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            else if (reader.TokenType == JsonToken.Date)
            {
                // Utc and Unspecified values are shifted to local time, while Local values stay
                // unchanged.
                return ((DateTime)reader.Value).ToLocalTime();
            }
            else if (reader.TokenType == JsonToken.Integer)
            {
                long ticks = reader.Value == null ? 0 : (long)reader.Value;
                return ToDateTime(ticks);
            }
            else if (reader.TokenType == JsonToken.String)
            {
                string text = reader.Value.ToString();
                // Blank text yields the minimum date, not null.
                if (string.IsNullOrWhiteSpace(text))
                {
                    return SqlDateTime.MinValue.Value;
                }
                else if (IsNumeric(text))
                {
                    long ticks = Convert.ToInt64(text);
                    return ToDateTime(ticks);
                }
                else
                {
                    DateTime dt = SqlDateTime.MinValue.Value;
                    // AssumeLocal takes text without an offset as local time, so ToLocalTime
                    // leaves it as it is, and text carrying an offset is converted.
                    if (DateTime.TryParse(text, CultureInfo.CurrentCulture.DateTimeFormat, DateTimeStyles.AssumeLocal, out dt))
                    {
                        return dt.ToLocalTime();
                    }
                    else
                    {
                        return SqlDateTime.MinValue.Value;
                    }
                }
            }

            // Reached for token types such as Boolean or Float.
            return SqlDateTime.MinValue.Value;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            string text = string.Empty;
            if (value is DateTime)
            {
                DateTime dt = (DateTime)value;
                if (dt < SqlDateTime.MinValue.Value)
                {
                    dt = SqlDateTime.MinValue.Value;
                }
                text = dt.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else if (value is DateTimeOffset)
            {
                DateTimeOffset dt = (DateTimeOffset)value;
                // Compares the clock part only, ignoring the offset. The assigned minimum is
                // converted implicitly with the local offset.
                if (dt.DateTime < SqlDateTime.MinValue.Value)
                {
                    dt = SqlDateTime.MinValue.Value;
                }
                // The offset is dropped from the output text.
                text = dt.DateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                throw new Exception("时间格式错误.2");
            }
            writer.WriteValue(text);
        }

        private bool IsNumeric(string text)
        {
            // Accepts an optional sign followed by digits: "-42" matches, but "12.5" and " 42" do
            // not.
            return new Regex(REGEX_NUMERIC).IsMatch(text);
        }

        private DateTime ToDateTime(long ticks)
        {
            // The digit count picks the unit: 1700000000 (10 digits) is read as seconds,
            // 1700000000000 (13 digits) as milliseconds. A leading minus sign counts toward the
            // length.
            DateTimeOffset dt = ticks.ToString().Length <= 10 ? DateTimeOffset.FromUnixTimeSeconds(ticks) : DateTimeOffset.FromUnixTimeMilliseconds(ticks);
            // The DateTime taken from the offset has Unspecified kind.
            return dt.ToLocalTime().DateTime;
        }
    }
}
