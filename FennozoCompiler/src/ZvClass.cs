/*
 * Models a parsed class as plain data: a ZvClass holds a name, a parent name, ZvVariable
 * declarations and ZvEquation entries, and each equation keeps its text plus named ZvElement parts
 * with expressions. ToString turns all of this into a readable text dump.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Fennozo.Compiler
{
    public class ZvElement
    {
        private string name;
        private string expression;
        public string Name { get => name; set => name = value; }
        public string Expression { get => expression; set => expression = value; }
    }

    public class ZvEquation
    {
        private string equation;
        private List<ZvElement> elements;
        public string Equation { get => equation; set => equation = value; }
        public List<ZvElement> Elements { get => elements; set => elements = value; }
    }

    public class ZvClass
    {
        /// <summary>
        /// Starts both lists empty so callers can Add to them at once and ToString can loop over
        /// them without null checks.
        /// </summary>
        public ZvClass()
        {
            Variables = new List<ZvVariable>();
            Equations = new List<ZvEquation>();
        }

        private string name;
        private string parent;
        private List<ZvVariable> variables;
        private List<ZvEquation> equations;
        public string Name { get => name; set => name = value; }

        public string Parent { get => parent; set => parent = value; }

        public List<ZvVariable> Variables { get => variables; set => variables = value; }

        public List<ZvEquation> Equations { get => equations; set => equations = value; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Name: " + Name);
            sb.AppendLine("Variables: ");
            foreach (var variable in Variables)
            {
                // AppendFormat adds no line break, so every variable runs together on one line,
                // which the AppendLine below ends.
                sb.AppendFormat("\tType: {0} - Name: {1}", variable.Type, variable.Name);
            }
            sb.AppendLine();
            sb.AppendLine("Equations: ");
            foreach (var equation in Equations)
            {
                sb.AppendLine(equation.Equation);
                foreach (var element in equation.Elements)
                {
                    // Each name gets its own trailing comma, so elements a and b print as "a,b,".
                    // Elements must be set here, since ZvEquation never creates its list.
                    sb.Append(element.Name).Append(",");
                }
                sb.AppendLine();
            }

            return sb.ToString();
        }
    }
}
