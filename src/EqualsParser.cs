/*
 * Builds a parenthesised SQL condition on one field: input without * becomes = or, after a leading
 * <>, <> with a value from FormatInput, while input with * becomes LIKE or NOT LIKE.
 */
using Misadex.SmartFiltering.Base;
using System;

namespace Misadex.SmartFiltering.ToSQL
{
    class EqualsParser : InputParser
    {
        public EqualsParser(string input, string fieldName, Type valueType) : base(input, fieldName, valueType)
        {
        }

        public override string Parse()
        {
            if (OriginalInput.StartsWith("<>") && !OriginalInput.Contains("*"))
            {
                // Replace strips every "<>" in the input, not only the leading one.
                return $"({FieldName} <> {FormatInput(OriginalInput.Replace("<>", ""))})";
            }
            else if (!OriginalInput.Contains("*"))
            {
                return $"({FieldName} = {FormatInput(OriginalInput)})";
            }
            else if (OriginalInput.StartsWith("<>"))
            {
                // Single quotes are doubled and * maps to %, e.g. "<>ab*" gives "(Field NOT LIKE
                // 'ab%')".
                return $"({FieldName} NOT LIKE '{OriginalInput.Substring(2).Replace("'", "''").Replace('*', '%')}')";
            }
            else
            {
                return $"({FieldName} LIKE '{OriginalInput.Replace("'", "''").Replace('*', '%')}')";
            }
        }

        public override string[] ParseToArray()
        {
            throw new NotImplementedException();
        }
    }
}
