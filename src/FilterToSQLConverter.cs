/*
 * Builds a SQL condition for one field: the input is normalised, tokenized on the separator, each
 * Equals or Range token becomes a condition, and the conditions are joined with OR inside
 * parentheses.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Misadex.SmartFiltering.Base;

namespace Misadex.SmartFiltering.ToSQL
{
    public static class FilterToSQLConverter
    {
        public static string Convert(string input, string fieldName, Type valueType, string tokenSeperator = "|")
        {
            if (string.IsNullOrWhiteSpace(input)) return string.Empty;
            // Trims and drops whitespace around the separator, ".." and "<>", so " 1 .. 5 | 7 "
            // becomes "1..5|7".
            input = Regex.Replace(input.Trim(), $@"\s*({Regex.Escape(tokenSeperator)}|\.\.|<>)\s*", "$1");
            var tokens = new Tokenizer(input, valueType, tokenSeperator).Parse();

            var sql = new List<string>();

            foreach (var token in tokens)
            {
                switch (token.TokenType)
                {
                    case TokenType.Equals:
                        sql.Add(new EqualsParser(token.TokenString, fieldName, valueType).Parse());
                        break;
                    case TokenType.Range:
                        sql.Add(new RangeParser(token.TokenString, fieldName, valueType).Parse());
                        break;
                    // Other token types add nothing.
                    default:
                        break;
                }
            }

            // An empty list gives "()", which is removed; a lone "(1=1)" gives "((1=1))", then
            // "()", then an empty string.
            return string.Format("({0})", BuildSQL(sql.ToArray())).Replace("(1=1)","").Replace("()","");
        }

        public static string BuildSQL(string[] sqlTokens)
        {
            return string.Join(" OR ", sqlTokens);
        }
    }
}
