/*
 * Base for parsers that turn a filter input for one field into SQL text; FormatInput renders a
 * single value as an SQL literal chosen by the value type.
 */
using System;
using System.Globalization;

namespace Misadex.SmartFiltering.Base
{
    public abstract class InputParser
    {
        readonly Type _valueType;

        protected InputParser(string input, string fieldName, Type valueType)
        {
            OriginalInput = input;
            FieldName = fieldName;
            _valueType = valueType;
        }

        protected string OriginalInput { get; set; }
        protected string FieldName { get; }

        public abstract string Parse();
        public abstract string[] ParseToArray();

        internal static bool IsNumeric(Type valueType)
        {
            var typeCode = Type.GetTypeCode(valueType);
            // TypeCode runs SByte to Decimal without gaps, covering the integer and floating
            // types; enums report their underlying code, hence the IsEnum check.
            return typeCode >= TypeCode.SByte && typeCode <= TypeCode.Decimal && !valueType.IsEnum;
        }

        protected string FormatInput(string value)
        {
            if (IsNumeric(_valueType))
            {
                // Commas become points first, so "1,5" parses as 1.5; non-numeric text such as
                // "abc" throws FormatException.
                var number = Convert.ChangeType(value.Replace(',', '.'), _valueType, CultureInfo.InvariantCulture);
                return Convert.ToString(number, CultureInfo.InvariantCulture);
            }

            if (_valueType == typeof(DateTime))
            {
                var date = DateTime.Parse(value, CultureInfo.InvariantCulture);
                // E.g. "2020-12-31" becomes '2020-12-31 00:00:00'.
                return $"'{date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}'";
            }

            // Quotes are doubled: O'Brien becomes 'O''Brien'.
            return $"'{value.Replace("'", "''")}'";
        }
    }
}
