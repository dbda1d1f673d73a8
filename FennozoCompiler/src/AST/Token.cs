/*
 * Holds one lexical token as a TokenType kind plus its source text, and ToString returns just that
 * text.
 */
namespace Fennozo.Compiler.AST
{
    public enum TokenType { SYMBOL, NUMBER, OPERATOR }

    public class Token
    {
        private TokenType tokenType;
        private string value;
        public TokenType TokenType { get => tokenType; set => tokenType = value; }

        public string Value { get => this.value; set => this.value = value; }

        public override string ToString()
        {
            return Value;
        }
    }
}
