/*
 * Immutable pair of one filter piece and the kind the tokenizer assigned to it.
 */
namespace Misadex.SmartFiltering.Base
{
    public class Token
    {
        public Token(TokenType tokenType, string tokenString)
        {
            TokenType = tokenType;
            TokenString = tokenString;
        }

        public TokenType TokenType { get; }
        public string TokenString { get; }
    }
}
