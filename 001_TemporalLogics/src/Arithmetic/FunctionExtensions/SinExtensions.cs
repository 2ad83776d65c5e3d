/*
 * Plugs sine into four stages through one shared object. When building, it recognises the name
 * "sin" with one argument and wraps the parsed argument in a SinFunction. When compiling, it turns
 * the argument into a .NET expression and calls Math.Sin on it. When differentiating, it applies
 * the chain rule, and when evaluating it folds constant arguments into a numeric constant. Each
 * stage first checks that the function's type is exactly SinFunction.
 */
using System;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.Functions;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers.Compiler;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Grammars;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions
{
    public class SinExtensions : IFunctionBuilder, IFunctionCompiler, IFunctionDerivator, IFunctionEvaluator
    {
        /// <summary>
        /// The true flag makes Lazy thread-safe, so only one instance is ever built. The
        /// constructor is protected, so a subclass can override the virtual EvaluateFunction.
        /// </summary>
        private static readonly Lazy<SinExtensions> instance = new Lazy<SinExtensions>(() => { return new SinExtensions(); }, true);

        public static SinExtensions Instance
        {
            get
            {
                return instance.Value;
            }
        }

        protected SinExtensions() { }

        public string ExtensionName
        {
            get { return "Sin (sin[1])"; }
        }

        private static bool IsSinFunction(Type functionType)
        {
            // An exact type match, so subclasses of SinFunction are not accepted by the Can
            // checks.
            return functionType == typeof(SinFunction);
        }

        public bool CanBuildFunction(string name, int numberOfParameters)
        {
            name = name.ToLower();
            // Name matching is case-insensitive through ToLower, so "SIN" and "Sin" match, but sin
            // with two arguments is rejected.
            return name == "sin" && numberOfParameters == 1;
        }

        public Expression BuildFunction(ArithmeticExpressionParser.FunctionContext functionContext, ArithmeticParser parser)
        {
            // Reads only the first parsed expression, relying on CanBuildFunction having confirmed
            // exactly one argument. The argument is converted by letting the parser visit it.
            return new SinFunction(functionContext._Expressions[0].Accept(parser));
        }

        public bool CanCompileFunctionType(Type functionType)
        {
            return IsSinFunction(functionType);
        }

        public System.Collections.Generic.KeyValuePair<System.Linq.Expressions.Expression, ResultType> CompileFunction(Function function, DotNetExpressionCompiler compiler)
        {
            var sin = function as SinFunction;
            // The as-cast yields null for any other function, which is turned into an
            // ArgumentException naming the parameter.
            if (sin == null)
            {
                throw new ArgumentException("Given function is not a sin function", "function");
            }

            // The argument is compiled by the same compiler and its expression (Key) is converted
            // to double. That feeds the Math.Sin(double) overload, and DoubleResult wraps the
            // call.
            return System.Linq.Expressions.Expression.Call(typeof(Math).GetMethod("Sin", new Type[] { typeof(double) }),
                                   sin.Parameter.Accept(compiler).Key.ConvertToDouble())
                             .DoubleResult();
        }

        public bool CanDerivateFunctionType(Type functionType)
        {
            return IsSinFunction(functionType);
        }

        public Expression DerivateFunction(Function function, DerivateExpressionVisitor visitor)
        {
            if (function is SinFunction == false)
            {
                throw new ArgumentException("Given function is not a sin function", "function");
            }
            var sinFunction = (SinFunction)function;
            // Chain rule: the derivative of sin(u) is cos(u) times u', and the visitor supplies
            // u'. For example, sin(2x) becomes cos(2x) * d(2x). The same Parameter object is
            // shared by the new cos node and the original sine.
            return new Multiply(new CosFunction(sinFunction.Parameter), sinFunction.Parameter.Accept(visitor));
        }

        public bool CanEvaluateFunctionType(Type functionType)
        {
            return IsSinFunction(functionType);
        }

        public virtual Expression EvaluateFunction(Function function, EvaluateConstantExpressionsVisitor visitor)
        {
            if (function is SinFunction == false)
            {
                throw new ArgumentException("Given function is not a sin function", "function");
            }
            // The argument is simplified first. If it folds to a constant, sine is computed in
            // double precision: a constant 0 gives Math.Sin(0) = 0, and Create returns
            // ConstantZero.Instance.
            var param = ((SinFunction)function).Parameter.Accept(visitor);
            var constParam = param as ConstantValue;
            if (constParam != null)
            {
                return ConstantValue.Create(Math.Sin(constParam.GetDoubleValue()));
            }
            // A non-constant argument keeps the call but rebuilds it around the simplified
            // argument through NewInstance.
            return function.NewInstance(new[] { param });
        }
    }
}
