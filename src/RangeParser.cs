/*
 * Translates one range token such as "10..20", "10.." or "..20" into a comparison on the field.
 * The constructor splits the token at ".." and picks a range kind. Parse then emits >=, <= or both
 * joined by AND, passing each bound through FormatInput.
 */
using System;
using System.Text.RegularExpressions;
using Misadex.SmartFiltering.Base;

namespace Misadex.SmartFiltering.ToSQL
{
    internal class RangeParser : InputParser
    {
        /// <summary>
        /// Bounds captured by decideType; a missing side stays null.
        /// </summary>
        string start { get; set; }
        string end { get; set; }

        enum RangeTypes
        {
            ClosedRange,
            NoEnd,
            NoStart
        }

        readonly RangeTypes _rangeType;

        public RangeParser(string token, string fieldName, Type valueType)
            : base(token, fieldName, valueType)
        {
            _rangeType = decideType(token);
        }

        /// <summary>
        /// The greedy START group makes the last ".." the split point, so "1..2..3" gives start
        /// "1..2" and end "3". Sets start and end as a side effect.
        /// </summary>
        private RangeTypes decideType(string token)
        {
            var rangeMatch = Regex.Match(token, @"(?<START>.*)\.\.(?<END>.*)");

            if (!rangeMatch.Success)
            {
                throw new ArgumentException("Token must contain .., and either start or end of range (or both)", "token");
            }

            // Whitespace-only bounds count as absent, so a bare ".." reaches the final throw.
            var hasStart = rangeMatch.Groups["START"].Success && !string.IsNullOrWhiteSpace(rangeMatch.Groups["START"].Value);
            var hasEnd = rangeMatch.Groups["END"].Success && !string.IsNullOrWhiteSpace(rangeMatch.Groups["END"].Value);

            if (hasStart)
            {
                start = rangeMatch.Groups["START"].Value;
            }

            if (hasEnd)
            {
                end = rangeMatch.Groups["END"].Value;
            }

            if (hasStart && hasEnd)
                return RangeTypes.ClosedRange;

            if (hasStart)
                return RangeTypes.NoEnd;


            if (hasEnd)
                return RangeTypes.NoStart;

            throw new ArgumentException("Token must contain .., and either start or end of range (or both)", "token");
        }

        public override string Parse()
        {
            switch (_rangeType)
            {
                case RangeTypes.ClosedRange:
                    return parseClosedRange();
                case RangeTypes.NoEnd:
                    return parseNoEnd();
                case RangeTypes.NoStart:
                    return parseNoStart();
                default:
                    throw new ArgumentException("Cannot calculate the range-type");
            }
        }

        private string parseClosedRange()
        {
            // For field Price and token "10..20" this gives ((Price >= X) AND (Price <= Y)), with
            // X and Y from FormatInput; both ends are inclusive.
            return string.Format(
                "(({0} >= {1}) AND ({0} <= {2}))", FieldName, FormatInput(start), FormatInput(end)
                );
        }

        private string parseNoEnd()
        {
            return string.Format("({0} >= {1})", FieldName, FormatInput(start));
        }

        private string parseNoStart()
        {
            return string.Format("({0} <= {1})", FieldName, FormatInput(end));
        }

        /// <summary>
        /// Only the single-string Parse form is offered; array output throws.
        /// </summary>
        public override string[] ParseToArray()
        {
            throw new NotSupportedException();
        }
    }
}
