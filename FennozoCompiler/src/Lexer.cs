/*
 * Splits text into a queue of tokens up front: names, decimal numbers, and the single characters +
 * - * / ( ) =, which are all typed OPERATOR.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Fennozo.Compiler.AST;

namespace Fennozo.Compiler
{
    public class Lexer
    {
        private Queue<Token> tokens = new();

        public Lexer(string text)
        {
            // The last alternative catches any other non-space character so it is reported instead
            // of skipped.
            foreach (Match match in Regex.Matches(text, @"([A-Za-z_]\w*)|(\d+(?:\.\d+)?)|([-+*/()=])|\S"))
            {
                TokenType type = match.Groups[1].Success ? TokenType.SYMBOL : match.Groups[2].Success ? TokenType.NUMBER
                    : match.Groups[3].Success ? TokenType.OPERATOR : throw new FormatException("Unexpected " + match.Value);
                tokens.Enqueue(new Token { TokenType = type, Value = match.Value });
            }
            if (tokens.Count == 0)
            {
                throw new FormatException("No token");
            }
        }

        public bool HasMoreTokens() => tokens.Count > 0;

        public Token NextToken() => tokens.Dequeue();

        public Token NextToken(string expected)
        {
            Token token = NextToken();
            // The token is consumed even when it does not match.
            return token.Value == expected ? token : throw new FormatException("Expected " + expected);
        }
    }
}
