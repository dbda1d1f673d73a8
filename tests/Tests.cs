/*
 * Checks the console session end to end, the error cases of Lexer and Parser, and the inverse that
 * Rearrange builds for each operator and operand side.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Fennozo.Compiler;
using Xunit;

public class Tests
{
    /// <summary>
    /// Class files are found relative to the working directory, so each test starts in the console
    /// project's classes folder.
    /// </summary>
    public Tests() => Directory.SetCurrentDirectory(AppContext.BaseDirectory + "../../../../FennozoConsole/classes");

    [Fact]
    public void SessionEvaluatesSolvesAndExits()
    {
        var output = new StringWriter();
        // A culture with decimal commas shows that input still reads 2.5 with a point while
        // results print as 1,5 and 6,25.
        CultureInfo.CurrentCulture = new("de-DE");
        Console.SetIn(new StringReader("1 + 2 * 3\n-(4 - 10) / 4\n1 +\n\n2 # 3\nSquare side 5\nSquare side = 2.5\nexit\n"));
        Console.SetOut(output);
        // Invokes the console entry point with a null args argument.
        Assembly.Load("FennozoConsole").EntryPoint.Invoke(null, new object[1]);
        Assert.Equal("© 2009 Team Fennozo, Version 1.0.0.0\n>7\n>1,5\n>Operand missing\n>Expected =\n>side = 2,5\nwidth = 2,5\nheight = 2,5\narea = 6,25\nperimeter = 10\n>Exited.\n",
            Regex.Replace(output.ToString(), "Time spent: .*\n", ""));
    }

    [Fact]
    public void LexerAndParserRejectBadInput()
    {
        Assert.Throws<FormatException>(() => new Lexer("2 # 3"));
        Assert.Throws<FormatException>(() => new Lexer(" "));
        Assert.Throws<FormatException>(() => new Lexer("a = 1").NextToken("="));
        foreach (string text in new[] { "1 +", "(1 + 2", "1 2", ")" })
        {
            Assert.Throws<FormatException>(() => new Parser(text).Parse());
        }
    }

    [Fact]
    public void RearrangeInvertsEachOperator()
    {
        // Operand order matters only for - and /; the last two cases expect null because x is
        // absent or appears twice.
        var cases = new Dictionary<string, string>
        {
            ["x + a"] = "(b - a)", ["a + x"] = "(b - a)", ["x - a"] = "(b + a)", ["a - x"] = "(a - b)", ["x * a"] = "(b / a)",
            ["a * x"] = "(b / a)", ["x / a"] = "(b * a)", ["a / x"] = "(a / b)", ["a + b"] = null, ["x * a + x"] = null,
        };
        foreach (var pair in cases)
        {
            Assert.Equal(pair.Value, new Parser(pair.Key).Parse().Rearrange("x", new Parser("b").Parse())?.ToString());
        }
    }
}
