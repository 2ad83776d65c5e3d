/*
 * Maps the logarithm names log, ln, lg, log10, lb and log2 onto one LogFunction node that stores
 * an explicit base and value. The builder fixes the base from the name (2, e or 10) or takes it as
 * the first of two arguments. The evaluator folds constant pairs with Math.Log, the derivator
 * rewrites any base other than e as a quotient of natural logarithms, and the compiler chooses
 * between Math.Log, Math.Log10 and the two-argument Math.Log. A lazily created shared instance
 * serves all callers, and the protected constructor lets HighPrecisionLogExtensions derive from
 * it.
 */
using System;
using System.Collections.Generic;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.Functions;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers.Compiler;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Grammars;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions
{
    public class LogExtensions : IFunctionBuilder, IFunctionEvaluator, IFunctionDerivator, IFunctionCompiler
    {
        private static readonly Lazy<LogExtensions> instance =
            new Lazy<LogExtensions>(() => new LogExtensions());

        public string ExtensionName { get { return "Logarithm (log[1], log[2], lg[1], ln[1], lb[1], log2[1], log10[1])"; } }
        protected LogExtensions() { }

        public static LogExtensions Instance
        {
            get { return instance.Value; }
        }

        #region IFunctionBuilder Members

        public bool CanBuildFunction(string name, int numberOfParameters)
        {
            name = name.ToLower();
            // Two arguments are allowed only for log; every other alias, and log itself, also
            // accepts one argument. Names are compared in lower case.
            return (name == "log" && numberOfParameters == 2)
                || ((name == "log" || name == "ln" || name == "lg" || name == "log2" || name == "log10" || name == "lb") && numberOfParameters == 1);
        }

        public Expression BuildFunction(ArithmeticExpressionParser.FunctionContext functionContext, ArithmeticParser parser)
        {
            // The name is read again from the parse tree instead of from CanBuildFunction's
            // argument, and lower-cased the same way.
            string funcName = functionContext.ID().GetText().ToLower(); int argCount = functionContext._Expressions.Count;
            switch (funcName)
            {
                case "log":
                    // One-argument log means base 2, e.g. log(8) builds LogFunction(2, 8); with
                    // two arguments the switch breaks out to the general case below.
                    if (argCount == 1) return new LogFunction(ConstantValue.Create(2), functionContext._Expressions[0].Accept(parser));
                    break;
                case "ln":
                    return new LogFunction(ConstantEulersNumber.Instance, functionContext._Expressions[0].Accept(parser));
                case "lg":
                case "log10":
                    return new LogFunction(ConstantValue.Create(10), functionContext._Expressions[0].Accept(parser));
                case "lb":
                case "log2":
                    return new LogFunction(ConstantValue.Create(2), functionContext._Expressions[0].Accept(parser));
                default:
                    // Reached only for names outside the switch, which CanBuildFunction would
                    // already have refused.
                    throw new InvalidOperationException(String.Format("Couldn't resolve logarithm function '{0}[{1}]'", funcName, argCount));
            }

            // Two-argument form: the first argument is the base and the second the value, so
            // log(10, 100) builds LogFunction(10, 100).
            return new LogFunction(functionContext._Expressions[0].Accept(parser), functionContext._Expressions[1].Accept(parser));
        }

        #endregion

        #region IFunctionEvaluator Members

        public bool CanEvaluateFunctionType(Type functionType)
        {
            return (functionType == typeof(LogFunction));
        }

        public virtual Expression EvaluateFunction(ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree.Function function, EvaluateConstantExpressionsVisitor visitor)
        {
            if (!(function is LogFunction)) throw new ArgumentException("Given function is not a logarithm function", "function");
            LogFunction logFunction = (LogFunction)function;

            // Base and value are simplified independently; only when both end up constant is the
            // result folded, e.g. lb(8) gives Math.Log(8, 2) = 3.
            Expression baseExpression = logFunction.Base.Accept(visitor);
            Expression valueExpression = logFunction.Value.Accept(visitor);
            if (baseExpression is ConstantValue && valueExpression is ConstantValue)
            {
                ConstantValue baseValue = (baseExpression as ConstantValue);
                return ConstantValue.Create(Math.Log((valueExpression as ConstantValue).GetDoubleValue(), baseValue.GetDoubleValue()));
            }
            // The base-1 check runs only when folding did not happen, on a base that simplified to
            // the integer constant 1.
            if (baseExpression is ConstantIntegerValue && (baseExpression as ConstantIntegerValue).Equals(1)) throw new InvalidOperationException("The base of a logarithm cannot be 1");
            // Otherwise a new logarithm is built from the simplified base and value, keeping their
            // order.
            return function.NewInstance(baseExpression, valueExpression);
        }
        #endregion

        #region IFunctionDerivator Members

        public bool CanDerivateFunctionType(Type functionType)
        {
            return (functionType == typeof(LogFunction));
        }

        public Expression DerivateFunction(ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree.Function function, DerivateExpressionVisitor visitor)
        {
            if (!(function is LogFunction)) throw new ArgumentException("Given function is not a logarithm function", "function");
            LogFunction logFunction = (LogFunction)function;

            if (logFunction.Base is ConstantEulersNumber) // ln(x)' = 1/x * d/dx(x)
            {
                // Applies 1/u * u' as the single quotient u'/u, where u' is the visitor's
                // derivative of the value.
                return new Divide(logFunction.Value.Accept(visitor), logFunction.Value);
            }
            // https://de.wikipedia.org/wiki/Ableitung_a-tan_x#Ableitung_a-log_x
            return new Divide(new LogFunction(ConstantEulersNumber.Instance, logFunction.Value), new LogFunction(ConstantEulersNumber.Instance, logFunction.Base)).Accept(visitor);
        }
        #endregion

        #region IFunctionCompiler Members

        public bool CanCompileFunctionType(Type functionType)
        {
            return (functionType == typeof(LogFunction));
        }

        public KeyValuePair<System.Linq.Expressions.Expression, ResultType> CompileFunction(ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree.Function function, DotNetExpressionCompiler compiler)
        {
            LogFunction logFunction = function as LogFunction;
            if (logFunction == null) throw new ArgumentException("Given function is not a logarithm function", "function");
            // The base decides the call: e uses one-argument Math.Log, integer constant 10 uses
            // Math.Log10, and any other base, 2 included, falls through to Math.Log(value, base)
            // with the base compiled as well. The explicit Type arrays pick between the two
            // Math.Log overloads.
            if (logFunction.Base is ConstantEulersNumber)
                return System.Linq.Expressions.Expression.Call(typeof(Math).GetMethod("Log", new Type[] { typeof(double) }), logFunction.Value.Accept(compiler).Key.ConvertToDouble()).DoubleResult();
            if (logFunction.Base is ConstantIntegerValue && (logFunction.Base as ConstantIntegerValue).Equals(10))
                return System.Linq.Expressions.Expression.Call(typeof(Math).GetMethod("Log10", new Type[] { typeof(double) }), logFunction.Value.Accept(compiler).Key.ConvertToDouble()).DoubleResult();

            return System.Linq.Expressions.Expression.Call(typeof(Math).GetMethod("Log", new Type[] { typeof(double), typeof(double) }), logFunction.Value.Accept(compiler).Key.ConvertToDouble(), logFunction.Base.Accept(compiler).Key.ConvertToDouble()).DoubleResult();
        }
        #endregion
    }
}
