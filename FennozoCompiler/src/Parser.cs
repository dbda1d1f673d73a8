/*
 * Parses infix arithmetic by recursive descent with one token of lookahead held in token, building
 * Node trees whose leaves share the given dictionary. Sums and products loop left to right, so 1 -
 * 2 - 3 becomes ((1 - 2) - 3).
 */
using System;
using System.Collections.Generic;
using Fennozo.Compiler.AST;

namespace Fennozo.Compiler
{
    public class Parser
    {
        private Lexer lexer;
        private Dictionary<string, double> space;
        private Token token;

        public Parser(string text, Dictionary<string, double> space = null)
        {
            lexer = new Lexer(text);
            this.space = space;
            Next();
        }

        // Returns the current token and moves on; token is null past the end.
        private Token Next()
        {
            Token current = token;
            token = lexer.HasMoreTokens() ? lexer.NextToken() : null;
            return current;
        }

        public Node Parse()
        {
            Node root = Parse(0);
            // Requires all input consumed, so 1 2 fails here rather than returning 1.
            return token == null ? root : throw new FormatException("Unexpected " + token);
        }

        // Level 0 reads a sum, level 1 a product, level 2 an operand.
        private Node Parse(int level)
        {
            if (level < 2)
            {
                Node node = Parse(level + 1);
                while (token != null && (level == 0 ? "+-" : "*/").Contains(token.Value))
                {
                    node = new Node(Next().Value, node, Parse(level + 1));
                }
                return node;
            }
            Token current = Next();
            if (current?.Value == "-")
            {
                // Unary minus becomes 0 minus the operand and binds tighter than *, so -2 * 3
                // parses as ((0 - 2) * 3).
                return new Node("-", new Node("0"), Parse(2));
            }
            if (current?.Value == "(")
            {
                Node node = Parse(0);
                return Next()?.Value == ")" ? node : throw new FormatException(") missing");
            }
            // An operator here, including = or a stray ), has no operand to stand for.
            return current == null || current.TokenType == TokenType.OPERATOR ? throw new FormatException("Operand missing")
                : new Node(current.Value, space: space);
        }
    }
}
