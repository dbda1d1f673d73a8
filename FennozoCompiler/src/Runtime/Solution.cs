/*
 * Gathers equations from a class and each ancestor named by Parent, then works in three steps that
 * must run in order: Solve rewrites every equation for each of its elements, Compile parses those
 * rewrites against Space, and Evaluate fills Space with what follows from known values. Space must
 * be assigned before Compile, since compiled leaves keep the dictionary given then.
 */
using System.Collections.Generic;
using System.Linq;
using Fennozo.Compiler;
using Fennozo.Compiler.AST;

namespace Fennozo.Runtime
{
    public class Solution
    {
        private List<ZvEquation> equations = new();
        private Dictionary<ZvElement, Node> compiled = new();
        private Dictionary<string, double> space = new();
        public Dictionary<string, double> Space { get => space; set => space = value; }

        public Solution(string name)
        {
            while (name != null)
            {
                ZvClass zvClass = new ClassFinderImpl().Find(name);
                equations.AddRange(zvClass.Equations);
                name = zvClass.Parent;
            }
        }

        public void Solve()
        {
            foreach (ZvEquation equation in equations)
            {
                // Moving the right side over makes the tree equal zero; for area = width * height,
                // width is solved as ((area - 0) / height).
                Node root = new Parser(equation.Equation.Replace("=", "- (") + ")").Parse();
                equation.Elements.ForEach(e => e.Expression = root.Rearrange(e.Name, new Node("0"))?.ToString());
            }
        }

        public void Compile()
        {
            foreach (ZvElement element in equations.SelectMany(e => e.Elements).Where(e => e.Expression != null))
            {
                compiled[element] = new Parser(element.Expression, Space).Parse();
            }
        }

        // Computes, until none is left, the one element of an equation that Space lacks.
        public void Evaluate()
        {
            List<ZvElement> unknown;
            while ((unknown = equations.Select(e => e.Elements.FindAll(element => !Space.ContainsKey(element.Name)))
                .FirstOrDefault(elements => elements.Count == 1 && compiled.ContainsKey(elements[0]))) != null)
            {
                Space[unknown[0].Name] = compiled[unknown[0]].Evaluate();
            }
        }
    }
}
