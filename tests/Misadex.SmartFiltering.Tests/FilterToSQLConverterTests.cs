/*
 * Checks the SQL text FilterToSQLConverter builds: each piece is parenthesised, pieces are joined
 * with OR inside one outer pair, and bad input throws.
 */
using System;
using Misadex.SmartFiltering.ToSQL;
using Xunit;

namespace Misadex.SmartFiltering.Tests
{
    public class FilterToSQLConverterTests
    {
        [Fact]
        public void Convert_JoinsRangeAndValueWithOr()
        {
            // A closed range becomes AND of both bounds; 25 alone becomes an equality.
            Assert.Equal("(((Price >= 10) AND (Price <= 20)) OR (Price = 25))",
                FilterToSQLConverter.Convert("10..20|25", "Price", typeof(decimal)));
        }

        /// <summary>
        /// Cases show * becoming % under LIKE (quoted even for int), &lt;&gt; giving NOT LIKE or
        /// &lt;&gt;, trimmed pieces, open ranges with one bound, a custom separator, and blank
        /// input giving an empty string.
        /// </summary>
        [Theory]
        [InlineData("O'Brien", "Name", typeof(string), "|", "((Name = 'O''Brien'))")]
        [InlineData("O'Br*", "Name", typeof(string), "|", "((Name LIKE 'O''Br%'))")]
        [InlineData("12*", "Qty", typeof(int), "|", "((Qty LIKE '12%'))")]
        [InlineData("<>5", "Qty", typeof(int), "|", "((Qty <> 5))")]
        [InlineData("<>O'Br*", "Name", typeof(string), "|", "((Name NOT LIKE 'O''Br%'))")]
        [InlineData("Van Dyke | Doe", "Name", typeof(string), "|", "((Name = 'Van Dyke') OR (Name = 'Doe'))")]
        [InlineData("1,5..", "Price", typeof(decimal), "|", "((Price >= 1.5))")]
        [InlineData("..2020-12-31", "Day", typeof(DateTime), "|", "((Day <= '2020-12-31 00:00:00'))")]
        [InlineData("a;b", "Name", typeof(string), ";", "((Name = 'a') OR (Name = 'b'))")]
        [InlineData("  ", "Name", typeof(string), "|", "")]
        public void Convert_WritesEachFilterForm(string input, string fieldName, Type valueType, string tokenSeperator, string expected)
        {
            Assert.Equal(expected, FilterToSQLConverter.Convert(input, fieldName, valueType, tokenSeperator));
        }

        /// <summary>
        /// Empty bounds are an argument error; text that cannot parse as int is a format error.
        /// </summary>
        [Theory]
        [InlineData("..", typeof(ArgumentException))]
        [InlineData("abc", typeof(FormatException))]
        public void Convert_RejectsInputThatIsNoFilterOfTheType(string input, Type exceptionType)
        {
            Assert.Throws(exceptionType, () => FilterToSQLConverter.Convert(input, "Qty", typeof(int)));
        }
    }
}
