/*
 * Demonstrates three libraries in turn: it parses an LTL formula and prints its negation normal
 * form, then differentiates, simplifies and compiles an expression in x, and finally builds two
 * decision diagrams from integer tuples and prints their union and intersection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZetaModelChecker.DecisionDiagrams.MDD;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers.Compiler;
using ZetaModelChecker.TemporalLogics.LTL;
using ZetaModelChecker.TemporalLogics.LTL.Transformers;

// Makes the libraries' main calls: dotnet run --project example -- "LTL formula" "expression in x"
public static class Program
{
    public static void Main(string[] args)
    {
        // If either command-line argument is missing, a default formula or expression is used.
        string formula = args.Length > 0 ? args[0] : "G(req -> F ack)";
        string arithmetic = args.Length > 1 ? args[1] : "x^2 + sin(x)";

        var ltl = LtlParser.Parse(formula);
        Console.WriteLine("LTL formula:               " + ltl);
        Console.WriteLine("negation normal form:      " + ltl.Accept(new ToNegationNormalForm()));

        var expression = ArithmeticParser.Parse(arithmetic);
        // The derivative is reduced by evaluating constant subexpressions; for the default input
        // it is mathematically 2x + cos(x).
        var derivative = EvaluateConstantExpressionsVisitor.ReduceExpression(DerivateExpressionVisitor.Derivate(expression, "x"));
        // The empty first array and single name "x" match the call below, so 2.0 binds to x: 4 +
        // sin(2) ≈ 4.909.
        var function = DotNetExpressionCompiler.CompileToExpression(expression, new string[0], new[] { "x" }).Compile();
        Console.WriteLine("expression:                " + expression);
        Console.WriteLine("derivative in x:           " + derivative);
        Console.WriteLine("value at x = 2:            " + function(new int[0], new[] { 2.0 }));

        var graph = new MDDGraph(3);
        var first = graph.BuildDDFromTuples(new[] { new[] { 0, 1, 2 }, new[] { 1, 1, 0 }, new[] { 2, 0, 1 } });
        // (1,1,0) is the only tuple both sets share.
        var second = graph.BuildDDFromTuples(new[] { new[] { 1, 1, 0 }, new[] { 2, 2, 2 } });
        Console.WriteLine("MDD union:                 " + Print(graph.GetTuplesOrdered(graph.TopMddLevel.Union(first, second))));
        Console.WriteLine("MDD intersection:          " + Print(graph.GetTuplesOrdered(graph.TopMddLevel.Intersect(first, second))));
    }

    /// <summary>
    /// Formats each tuple as "(a,b,c)" and separates the tuples with spaces.
    /// </summary>
    private static string Print(IEnumerable<int[]> tuples)
    {
        return string.Join(" ", tuples.Select(t => "(" + string.Join(",", t) + ")"));
    }
}
