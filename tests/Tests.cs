using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Fennozo.Compiler;
using Xunit;

public class Tests
{
    public Tests() => Directory.SetCurrentDirectory(AppContext.BaseDirectory + "../../../../001_FennozoConsole/classes");

    [Fact]
    public void SessionEvaluatesSolvesAndExits()
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader("1 + 2 * 3\n-(4 - 10) / 4\n\n2 # 3\nSquare side = 5\nexit\n"));
        Console.SetOut(output);
        Assembly.Load("FennozoConsole").EntryPoint.Invoke(null, new object[1]);
        Assert.Equal("© 2009 Team Fennozo, Version 1.0.0.0\n>7\n>1.5\n>side = 5\nwidth = 5\nheight = 5\narea = 25\nperimeter = 20\n>Exited.\n",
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

    [Fact]
    public void ToStringListsWhatFindRead()
    {
        Assert.Equal("Name: Square\nVariables: \n\tType: double - Name: side\nEquations: \nwidth = side\nwidth,side,\nheight = side\nheight,side,\n",
            new ClassFinderImpl().Find("Square").ToString());
    }
}
