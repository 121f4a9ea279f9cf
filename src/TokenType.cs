/*
 * Kinds of filter piece: exact value, range, or arithmetic calculation.
 */
namespace Misadex.SmartFiltering.Base
{
    public enum TokenType
    {
        Equals,
        Range,
        Calc
    }
}
