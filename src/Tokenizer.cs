/*
 * Splits filter input on a separator and classifies each non-empty piece as range, calculation or
 * plain value.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Misadex.SmartFiltering.Base
{
    public class Tokenizer
    {
        readonly string _input;
        readonly Type _valueType;
        readonly string _tokenSeperator;

        public Tokenizer(string input, Type valueType, string tokenSeperator)
        {
            _input = input;
            _valueType = valueType;
            _tokenSeperator = tokenSeperator;
        }

        public Token[] Parse()
        {
            // Pieces are not trimmed: "Van Dyke | Doe" yields "Van Dyke " and " Doe".
            return _input.Split(_tokenSeperator, StringSplitOptions.RemoveEmptyEntries)
                .Select(piece => new Token(decideType(piece), piece))
                .ToArray();
        }

        /// <summary>
        /// A ".." anywhere wins first; the calc pattern allows only digits, decimal marks,
        /// parentheses and operators, so a space or letter leaves a plain value.
        /// </summary>
        private TokenType decideType(string piece)
        {
            if (piece.Contains(".."))
                return TokenType.Range;

            // An operator between two characters: "-5" and the wildcard "12*" stay values.
            if (InputParser.IsNumeric(_valueType) && Regex.IsMatch(piece, @"^[0-9.,()+\-*/]+$") && Regex.IsMatch(piece, @".[+\-*/]."))
                return TokenType.Calc;

            return TokenType.Equals;
        }
    }
}
