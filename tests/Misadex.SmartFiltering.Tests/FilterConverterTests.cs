/*
 * Checks that FilterConverter evaluates exactly one calculation to result text and rejects
 * anything else with ArgumentException.
 */
using System;
using Misadex.SmartFiltering.ToSQL;
using Xunit;

namespace Misadex.SmartFiltering.Tests
{
    public class FilterConverterTests
    {
        [Fact]
        public void Convert_CalculatesOneExpression()
        {
            // Multiplication binds first: 3*4 plus 2 gives 14.
            Assert.Equal("14", FilterConverter.Convert("2 + 3*4", typeof(double)));
        }

        [Fact]
        public void Convert_ReadsCommaAsDecimalMark()
        {
            // 1,5 reads as 1.5, and times 2 gives 3.
            Assert.Equal("3", FilterConverter.Convert("1,5*2", typeof(decimal)));
        }

        /// <summary>
        /// Plain text and two separated calculations both fail.
        /// </summary>
        [Theory]
        [InlineData("abc", typeof(string))]
        [InlineData("1+1|2+2", typeof(int))]
        public void Convert_RejectsAnythingButOneCalculation(string input, Type valueType)
        {
            Assert.Throws<ArgumentException>(() => FilterConverter.Convert(input, valueType));
        }
    }
}
