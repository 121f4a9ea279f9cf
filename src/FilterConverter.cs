/*
 * Strips all spaces, tokenizes with the "|" separator, and hands the single expected Calc token to
 * CalculationParser with no field name.
 */
using System;
using System.Linq;
using Misadex.SmartFiltering.Base;

namespace Misadex.SmartFiltering.ToSQL
{
    public static class FilterConverter
    {
        public static string Convert(string input, Type valueType)
        {
            if (string.IsNullOrWhiteSpace(input)) return string.Empty;
            input = input.Replace(" ", "");
            var tokens = new Tokenizer(input, valueType, "|").Parse();

            // An empty token list passes All, so the Count check is what rejects it.
            if (!tokens.All((p) => p.TokenType == TokenType.Calc) || tokens.Count() != 1)
                throw new ArgumentException("Wrong format", "input");

            return new CalculationParser(tokens[0].TokenString, null, valueType).Parse();
        }
    }
}
