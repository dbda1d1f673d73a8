/*
 * Runs an interactive console loop where a line starting with a symbol is a command and any other
 * line is parsed and evaluated as an expression. A symbol other than edit or hello names a
 * Solution, and the name = number pairs after it become its variable space before it is solved,
 * compiled, evaluated and printed. Errors on a line are printed and the loop goes on until end of
 * input or "exit".
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Collections.Generic;
using Fennozo.Compiler;
using Fennozo.Compiler.AST;
using Fennozo.Runtime;

namespace Fennozo.Console
{
	class Program
	{
        public static void ShowSpace(Dictionary<string, double> dictionary)
        {
            foreach (string variable in dictionary.Keys)
            {
                System.Console.WriteLine(String.Format("{0} = {1}", variable, dictionary[variable]));
            }	
        }

		static void Main(string[] args)
		{
			System.Console.WriteLine("© 2009 Team Fennozo, Version {0}", typeof(Solution).Assembly.GetName().Version);
			string inputLine = String.Empty;
            System.Console.Write(">");
			// ReadLine returns null at end of input, which also ends the loop, and ToLower lets
			// "EXIT" stop it too.
			while ((inputLine = System.Console.ReadLine()) != null && inputLine.ToLower() != "exit") {
				Lexer lexer = null;
				try {
					lexer = new Lexer(inputLine);
				}
				catch (Exception)
				{
					// A line the lexer rejects is skipped without any message.
					continue;
				}
                Token token = lexer.NextToken();
                
				try {
					if (token.TokenType == TokenType.SYMBOL)
					{
						switch (token.Value.ToLower())
						{
	                        case "edit":
								#region Edit Script
								//Open the file in the local editor.
								ClassFinderImpl classFinderImpl = new ClassFinderImpl();
								// The token after "edit" is resolved to a file location, which is
								// then opened in an editor process.
								string fileToOpen = classFinderImpl.GetLocation(lexer.NextToken().Value);

								var process = new Process();
								process.StartInfo.FileName = "notepad.exe";
								process.StartInfo.Arguments = fileToOpen;
								process.Start();
								process.Dispose();
								break;
								#endregion
	                        case "hello":
								break;
							default:
								#region Solution
								Solution solution = new Solution(token.Value);
								Dictionary<string, double> space = new Dictionary<string, double>();
								while (lexer.HasMoreTokens()) {
									string variable = lexer.NextToken().Value;
									// Each name must be followed by an equals sign, so input such
									// as "a 3" lands in the catch below.
									lexer.NextToken("=");
									string value = lexer.NextToken().Value;
									// With the invariant culture, "1.5" parses the same under any
									// system locale, and a repeated name keeps its last value.
									space[variable] = Convert.ToDouble(value, CultureInfo.InvariantCulture);
								}
								solution.Space = space;
								// The printed time covers Solve, Compile and Evaluate together.
								DateTime start = DateTime.Now;
								solution.Solve();
								solution.Compile();
								solution.Evaluate();
								DateTime end = DateTime.Now;
								System.Console.WriteLine("Time spent: {0}", end - start);
								ShowSpace(solution.Space);
								break;
								#endregion
						}
					}
					else
					{
						// The parser works from the raw line again, not from the lexer created
						// above.
						var parser = new Parser(inputLine);
						Node root = parser.Parse();
						double value = root.Evaluate();
						System.Console.WriteLine(value.ToString());
					}
				}
				catch (Exception exception)
				{
					System.Console.WriteLine(exception.Message);
				}
                System.Console.Write(">");
			}
			System.Console.WriteLine("Exited.");
		}
	}
}
