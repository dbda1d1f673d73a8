/*
 * Loads a class definition from the .zv file named after it in the current directory, reading each
 * line by its shape: a line with = becomes an equation, class lines set the name and parent, and
 * two-word lines declare typed variables.
 */
using System;
using System.IO;
using Fennozo.Compiler.AST;

namespace Fennozo.Compiler
{
    public class ClassFinderImpl
    {
        public string GetLocation(string name) => Path.GetFullPath(name + ".zv");

        public ZvClass Find(string name)
        {
            ZvClass zvClass = new ZvClass();
            foreach (string line in File.ReadAllLines(GetLocation(name)))
            {
                // Colons split like spaces, so a line such as class Square : Rect gives class,
                // Square and Rect.
                string[] words = line.Split(new[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
                if (line.Contains("="))
                {
                    ZvEquation equation = new ZvEquation { Equation = line, Elements = new() };
                    for (Lexer lexer = new Lexer(line); lexer.HasMoreTokens();)
                    {
                        Token token = lexer.NextToken();
                        // Each distinct symbol becomes one element, so a name used twice in an
                        // equation is listed once.
                        if (token.TokenType == TokenType.SYMBOL && !equation.Elements.Exists(e => e.Name == token.Value))
                        {
                            equation.Elements.Add(new ZvElement { Name = token.Value });
                        }
                    }
                    zvClass.Equations.Add(equation);
                }
                else if (words.Length > 1 && words[0] == "class")
                {
                    zvClass.Name = words[1];
                    zvClass.Parent = words.Length > 2 ? words[2] : null;
                }
                else if (words.Length == 2)
                {
                    zvClass.Variables.Add(new ZvVariable { Type = words[0], Name = words[1] });
                }
            }
            return zvClass;
        }
    }
}
