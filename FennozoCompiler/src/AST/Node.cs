/*
 * Represents arithmetic as a binary tree whose childless nodes are number literals or variable
 * names read from a shared dictionary, and whose other nodes apply + - * or / to two children.
 * Rearrange solves a tree for one variable by undoing operators from the root down, and ToString
 * prints the result fully bracketed so Parser can read it back.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Fennozo.Compiler.AST
{
    public class Node
    {
        private string value;
        private Node left;
        private Node right;
        private Dictionary<string, double> space;

        public Node(string value, Node left = null, Node right = null, Dictionary<string, double> space = null)
        {
            (this.value, this.left, this.right, this.space) = (value, left, right, space);
        }

        public double Evaluate()
        {
            if (left == null)
            {
                // Literals use the invariant culture, so 2.5 reads the same under any culture; a
                // name absent from space makes the indexer throw.
                return char.IsDigit(value[0]) ? double.Parse(value, CultureInfo.InvariantCulture) : space[value];
            }
            double a = left.Evaluate(), b = right.Evaluate();
            return value == "+" ? a + b : value == "-" ? a - b : value == "*" ? a * b : a / b;
        }

        public int Count(string name) => left == null ? (value == name ? 1 : 0) : left.Count(name) + right.Count(name);

        // Rearranges "this = result" into the expression for name, or null unless name stands once.
        public Node Rearrange(string name, Node result)
        {
            if (left == null || Count(name) != 1)
            {
                // At a leaf, or when name is missing or repeated, only a leaf equal to name yields
                // result.
                return value == name ? result : null;
            }
            bool inLeft = left.Count(name) == 1;
            Node other = inLeft ? right : left;
            string inverse = value switch { "+" => "-", "-" => "+", "*" => "/", _ => "*" };
            // x - a = r gives r + a, but a - x = r gives a - r; likewise for /.
            result = inLeft || value == "+" || value == "*" ? new Node(inverse, result, other) : new Node(value, other, result);
            return (inLeft ? left : right).Rearrange(name, result);
        }

        public override string ToString() => left == null ? value : "(" + left + " " + value + " " + right + ")";
    }
}
