/*
 * Unit tests that drive arithmetic expressions end to end. Text is parsed into trees, and the
 * trees are reduced, evaluated, differentiated, renamed or compiled. Each result is compared with
 * an expected tree or a hand-computed number. Most cases parse through the Parse helper, which
 * uses the default functions and no variable scopes. The high-precision cases use their own parser
 * and evaluator with an explicit precision context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeterO.Numbers;
using Xunit;
using ZetaModelChecker.TemporalLogics.Arithmetic;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.Functions;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers.Compiler;
using Expression = ZetaModelChecker.TemporalLogics.Common.ExpressionTree.Expression;

namespace ZetaModelChecker.Tests
{
    public class ArithmeticTests
    {
        /// <summary>
        /// Shared empty maps for evaluations that bind no integer variables or no double variables.
        /// </summary>
        private static readonly Dictionary<string, int> NoInts = new Dictionary<string, int>();
        private static readonly Dictionary<string, double> NoDoubles = new Dictionary<string, double>();

        private static Expression Parse(string text) => ArithmeticParser.Parse(text);

        /// <summary>
        /// Evaluates a tree as a double with only x bound; the derivative test calls it at x = 3.
        /// </summary>
        private static double Value(Expression expression, double x) =>
            EvaluateConstantExpressionsVisitor.ReduceExpressionToDouble(NoInts, new Dictionary<string, double> { { "x", x } }, expression);

        [Fact]
        public void ParseHonoursPrecedenceAndAssociativity()
        {
            var one = ConstantValue.Create(1);
            // Multiplication binds tighter than addition, so the product 2*3 becomes the right
            // operand of Add.
            Assert.Equal(new Add(one, new Multiply(ConstantValue.Create(2), ConstantValue.Create(3))), Parse("1+2*3"));
            // Power is right-associative: 2^3^2 parses as 2^(3^2), which is 2^9, not (2^3)^2.
            // Subtraction groups from the left, so a-b-c is (a-b)-c.
            Assert.Equal(new Power(ConstantValue.Create(2), new Power(ConstantValue.Create(3), ConstantValue.Create(2))), Parse("2^3^2"));
            Assert.Equal(new Subtract(new Subtract(new VariableReference("a"), new VariableReference("b")), new VariableReference("c")), Parse("a-b-c"));
            // Unary minus binds tighter than power here, so -x^2 is (-x)^2 and gives 9, not -9, at
            // x = 3.
            Assert.Equal(new Power(new Negate(new VariableReference("x")), ConstantValue.Create(2)), Parse("-x^2"));
            Assert.Equal(new IntegerDivide(ConstantValue.Create(7), ConstantValue.Create(2)), Parse("7//2"));
            Assert.Equal(new Divide(new VariableReference("x"), new Add(new VariableReference("x"), one)), Parse("x / (x + 1)"));
        }

        [Fact]
        public void ParseReadsConstantsAndFunctions()
        {
            // An integer literal yields an integer constant, while decimal and exponent literals
            // read as doubles, with 1.5e3 giving 1500.
            Assert.IsType<ConstantIntegerValue>(Parse("42"));
            Assert.Equal(1.5, ((ConstantValue)Parse("1.5")).GetDoubleValue());
            Assert.Equal(1500.0, ((ConstantValue)Parse("1.5e3")).GetDoubleValue());
            Assert.Same(ConstantEulersNumber.Instance, Parse("e"));
            // e followed by an argument list still parses to the same Euler's-number singleton as
            // a bare e.
            Assert.Same(ConstantEulersNumber.Instance, Parse("e(x)"));
            Assert.IsType<SinFunction>(Parse("sin(x)"));
            Assert.IsType<CosFunction>(Parse("cos(x)"));
            Assert.IsType<ExpFunction>(Parse("exp(x)"));
            // log takes an optional base as its first argument. With one argument, as with lb, the
            // base is 2; lg uses 10, and ln uses the Euler's-number singleton.
            var log = Assert.IsType<LogFunction>(Parse("log(3, x)"));
            Assert.Equal(ConstantValue.Create(3), log.Base);
            Assert.Equal(ConstantValue.Create(2), ((LogFunction)Parse("log(x)")).Base);
            Assert.Equal(ConstantValue.Create(2), ((LogFunction)Parse("lb(x)")).Base);
            Assert.Equal(ConstantValue.Create(10), ((LogFunction)Parse("lg(x)")).Base);
            Assert.Same(ConstantEulersNumber.Instance, ((LogFunction)Parse("ln(x)")).Base);
        }

        [Fact]
        public void ParseRejectsWhatItCannotResolve()
        {
            // An unknown function and a wrong argument count both raise InvalidOperationException,
            // and the first names the function. A syntax error may raise any exception, and an
            // unexpected character is named in the message.
            Assert.Contains("foo", Assert.Throws<InvalidOperationException>(() => Parse("foo(x)")).Message);
            Assert.Throws<InvalidOperationException>(() => Parse("sin(x, y)"));
            Assert.ThrowsAny<Exception>(() => Parse("1 + * 2"));
            Assert.Contains("$", Assert.ThrowsAny<Exception>(() => Parse("x + 2$")).Message);
        }

        [Fact]
        public void ParseResolvesVariablesInScopes()
        {
            // A single scope that declares x lets x resolve, while q, which no scope declares, is
            // rejected by name.
            var scope = new IVariableBuilder[] { new SimpleVariableBuilder("s", new[] { "x" }) };
            Assert.Equal(new Add(new VariableReference("x"), new VariableReference("x")),
                ArithmeticParser.Parse("x+x", ArithmeticParser.DefaultFunctionBuilders, scope, false));
            Assert.Contains("q", Assert.Throws<InvalidOperationException>(
                () => ArithmeticParser.Parse("x+q", ArithmeticParser.DefaultFunctionBuilders, scope, false)).Message);
            // Two scopes that both declare x make the reference ambiguous in the call that passes
            // true as the last argument.
            var ambiguous = new IVariableBuilder[] { scope[0], new SimpleVariableBuilder("t", new[] { "x" }) };
            Assert.Contains("Ambiguous", Assert.Throws<InvalidOperationException>(
                () => ArithmeticParser.Parse("x", ArithmeticParser.DefaultFunctionBuilders, ambiguous, true)).Message);
        }

        [Fact]
        public void HighPrecisionParseKeepsBigNumbersAndE()
        {
            // The literal is beyond the 64-bit signed range, so it stays a big-number constant,
            // and the sum is exactly 12345678901234567891 at precision 128.
            var sum = HighPrecisionArithmeticParser.HighPrecisionParse("12345678901234567890 + 1");
            Assert.IsType<ConstantBigNumberValue>(((Add)sum).LeftOperand);
            Assert.Equal(0, EFloat.FromString("12345678901234567891").CompareTo(
                EvaluateHighPrecisionConstantExpressionsVisitor.ReduceExpressionToHighPrecision(sum, EContext.ForPrecision(128))));
            Assert.Same(ConstantBigEulersNumber.Instance, HighPrecisionArithmeticParser.HighPrecisionParse("e"));
            Assert.Contains("$", Assert.ThrowsAny<Exception>(() => HighPrecisionArithmeticParser.HighPrecisionParse("x + 2$")).Message);
        }

        [Fact]
        public void ReduceExpressionSimplifiesAndEvaluates()
        {
            // Like terms are collected: 2*x + 3*x becomes 5*x, and x - x becomes the constant 0.
            Assert.Equal(new Multiply(ConstantValue.Create(5), new VariableReference("x")),
                EvaluateConstantExpressionsVisitor.ReduceExpression(Parse("2*x + 3*x")));
            Assert.Equal(ConstantValue.Create(0), EvaluateConstantExpressionsVisitor.ReduceExpression(Parse("x - x")));
            // (a-b)-(b-a) equals 2a-2b, so it must stay unchanged. It would become 0 like x - x if
            // a-b counted as equal to b-a, which the next lines rule out for -, ^, / and //, while
            // + stays order-free.
            Assert.Equal(Parse("(a-b)-(b-a)"), EvaluateConstantExpressionsVisitor.ReduceExpression(Parse("(a-b)-(b-a)")));
            Assert.NotEqual(Parse("a-b"), Parse("b-a"));
            Assert.NotEqual(Parse("a^b"), Parse("b^a"));
            Assert.NotEqual(Parse("a/b"), Parse("b/a"));
            Assert.NotEqual(Parse("a//b"), Parse("b//a"));
            Assert.Equal(Parse("a+b"), Parse("b+a"));

            // With i = 2 and y = 0.5, the sum is sin(0.5) + cos(0.5)*e^2 + 3 because log(2, 8) =
            // 3. The integer reduction gives 2*3 + 7//2 = 6 + 3 = 9.
            var ints = new Dictionary<string, int> { { "i", 2 } };
            var doubles = new Dictionary<string, double> { { "y", 0.5 } };
            Assert.Equal(Math.Sin(0.5) + Math.Cos(0.5) * Math.Exp(2) + 3,
                EvaluateConstantExpressionsVisitor.ReduceExpressionToDouble(ints, doubles, Parse("sin(y) + cos(y)*exp(i) + log(2, 8)")), 12);
            Assert.Equal(9, EvaluateConstantExpressionsVisitor.ReduceExpressionToInteger(ints, doubles, Parse("i*3 + 7//2"), false));
            // y*3 is 1.5. With true as the final argument the integer reduction returns 1, while
            // the next test shows that false makes it throw.
            Assert.Equal(1, EvaluateConstantExpressionsVisitor.ReduceExpressionToInteger(ints, doubles, Parse("y*3"), true));
        }

        [Fact]
        public void ReduceExpressionReportsItsErrors()
        {
            // A name bound in both the integer map and the double map is rejected as ambiguous.
            var ambiguous = Assert.Throws<InvalidOperationException>(() => EvaluateConstantExpressionsVisitor.ReduceExpressionToDouble(
                new Dictionary<string, int> { { "x", 1 } }, new Dictionary<string, double> { { "x", 1.0 } }, Parse("x")));
            Assert.Contains("Ambiguous", ambiguous.Message);
            // Division by a literal zero throws even though x is unbound, and both the / and //
            // forms report "Divided by zero".
            Assert.Throws<DivideByZeroException>(() => EvaluateConstantExpressionsVisitor.ReduceExpression(Parse("x / 0")));
            Assert.Contains("Divided by zero", Assert.Throws<DivideByZeroException>(() => EvaluateConstantExpressionsVisitor.ReduceExpression(Parse("1.5 / 0"))).Message);
            Assert.Contains("Divided by zero", Assert.Throws<DivideByZeroException>(() => EvaluateConstantExpressionsVisitor.ReduceExpression(Parse("7.5 // 0"))).Message);
            // An unbound z leaves a tree that is not constant, which the double reduction without
            // variable maps rejects.
            Assert.Contains("couldn't be reduced to a constant value", Assert.Throws<InvalidOperationException>(
                () => EvaluateConstantExpressionsVisitor.ReduceExpressionToDouble(Parse("z + 1"))).Message);
            Assert.Contains("integer", Assert.Throws<InvalidOperationException>(() => EvaluateConstantExpressionsVisitor.ReduceExpressionToInteger(
                NoInts, new Dictionary<string, double> { { "y", 0.5 } }, Parse("y*3"), false)).Message);
        }

        [Fact]
        public void HighPrecisionEvaluationUsesTheContext()
        {
            // 1/3 evaluated in the Binary64 context matches the double 1.0/3 exactly.
            var third = EvaluateHighPrecisionConstantExpressionsVisitor.ReduceExpressionToHighPrecision(
                new Dictionary<string, EInteger> { { "x", EInteger.FromInt32(1) } }, new Dictionary<string, EFloat>(),
                HighPrecisionArithmeticParser.HighPrecisionParse("x / 3"), EContext.Binary64);
            Assert.Equal(1.0 / 3, third.ToDouble());
            // At precision 200, e is checked against its first 33 significant digits.
            var e = EvaluateHighPrecisionConstantExpressionsVisitor.ReduceExpressionToHighPrecision(ConstantProvider.HighPrecision.E(), EContext.ForPrecision(200));
            Assert.StartsWith("2.71828182845904523536028747135266", e.ToString());
            // 3^40 = 12157665459056928801 exceeds the 64-bit signed range, so the power must be
            // computed exactly to match EInteger.Pow.
            Assert.Equal(0, EInteger.FromInt32(3).Pow(40).CompareTo(EvaluateHighPrecisionConstantExpressionsVisitor.ReduceExpressionToHighPrecision(
                HighPrecisionArithmeticParser.HighPrecisionParse("3^40"), EContext.ForPrecision(128)).ToEInteger()));
            // The double provider returns the shared Euler's singleton and an integer constant for
            // 3, while the high-precision provider returns a big-number constant even for 0.5.
            Assert.Same(ConstantEulersNumber.Instance, ConstantProvider.Double.E());
            Assert.IsType<ConstantBigNumberValue>(ConstantProvider.HighPrecision.Value(0.5));
            Assert.IsType<ConstantIntegerValue>(ConstantProvider.Double.Value(3));
        }

        [Fact]
        public void DerivateFollowsTheRules()
        {
            // Each input is paired with its hand-derived derivative. At x = 3, for example, x^3 +
            // 2*x gives 3*9 + 2 = 29, and both sides are compared to 9 digits.
            var cases = new Dictionary<string, Func<double, double>>
            {
                { "x^3 + 2*x", x => 3 * x * x + 2 },
                { "x*sin(x)", x => Math.Sin(x) + x * Math.Cos(x) },
                { "x/(x+1)", x => 1 / ((x + 1) * (x + 1)) },
                { "2^x", x => Math.Pow(2, x) * Math.Log(2) },
                { "x^x", x => Math.Pow(x, x) * (Math.Log(x) + 1) },
                { "cos(x) - exp(2*x)", x => -Math.Sin(x) - 2 * Math.Exp(2 * x) },
                { "ln(x) + log(2, x)", x => 1 / x + 1 / (x * Math.Log(2)) },
            };
            foreach (var pair in cases)
                Assert.Equal(pair.Value(3), Value(DerivateExpressionVisitor.Derivate(Parse(pair.Key), "x"), 3), 9);
            // Differentiating an integer division is refused with InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => DerivateExpressionVisitor.Derivate(Parse("x // 2"), "x"));

            // The high-precision derivative of x^3 is 3x^2, which is 12 at x = 2.
            var highPrecision = DerivateHighPrecisionExpressionVisitor.HighPrecisionDerivate(HighPrecisionArithmeticParser.HighPrecisionParse("x^3"), "x");
            Assert.Equal(0, EFloat.FromInt32(12).CompareTo(EvaluateHighPrecisionConstantExpressionsVisitor.ReduceExpressionToHighPrecision(
                new Dictionary<string, EInteger> { { "x", EInteger.FromInt32(2) } }, new Dictionary<string, EFloat>(), highPrecision, EContext.ForPrecision(64))));
        }

        /// <summary>
        /// Allocates names that start with i as integers and names that start with d as doubles,
        /// each group sorted. Any other name lands in neither array, which is how q triggers the
        /// error below.
        /// </summary>
        private class AllocateByInitial : IVariableAllocator
        {
            public void AllocateVariables(HashSet<string> variables, out string[] integers, out string[] doubles)
            {
                integers = variables.Where(v => v.StartsWith("i")).OrderBy(v => v).ToArray();
                doubles = variables.Where(v => v.StartsWith("d")).OrderBy(v => v).ToArray();
            }
        }

        [Fact]
        public void CompileProducesDelegates()
        {
            var expression = Parse("i*2 + d^2 + sin(i) + log(2, 8) + ln(e) + i//2 + 7/2");
            // With i = 3 and d = 0.5 the terms are 6 + 0.25 + sin(3) + 3 + 1 + 1 + 3.5. Here i//2
            // = 1, while 7/2 stays 3.5 because / is not integer division.
            var expected = 3 * 2 + 0.25 + Math.Sin(3) + 3 + 1 + 1 + 3.5;
            Assert.Equal(expected, DotNetExpressionCompiler.CompileToExpression(expression, new[] { "i" }, new[] { "d" }).Compile()(new[] { 3 }, new[] { 0.5 }), 12);
            Assert.Equal(expected, DotNetExpressionCompiler.CompileToLambda(expression, new AllocateByInitial())(new[] { 3 }, new[] { 0.5 }), 12);
            Assert.Equal(new HashSet<string> { "i", "d" }, expression.Accept(new GatherVariablesVisitor()));

            // Declaring one name as both integer and double is rejected, and a variable that the
            // allocator leaves out is reported by name.
            Assert.Contains("declared twice", Assert.Throws<InvalidOperationException>(
                () => DotNetExpressionCompiler.CompileToExpression(Parse("i"), new[] { "i" }, new[] { "i" })).Message);
            Assert.Contains("q", Assert.Throws<InvalidOperationException>(
                () => DotNetExpressionCompiler.CompileToLambda(Parse("i + q"), new AllocateByInitial())).Message);
        }

        [Fact]
        public void VariableVisitorsReplaceOnlyTheNamedVariable()
        {
            // Only x is renamed or zeroed, and y stays as it is. The zeroed tree is not
            // simplified, and it prints with every binary node in parentheses.
            Assert.Equal(Parse("z*sin(z) + y"), RenameVariableVisitor.RenameVariable(Parse("x*sin(x) + y"), "x", "z"));
            Assert.Equal("((0 * sin(0)) + y)", VariableToZeroVisitor.SetVariableToZero(Parse("x*sin(x) + y"), "x").ToString());
        }
    }
}
