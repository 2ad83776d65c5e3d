/*
 * Registers the exponential function under the names exp and e, taking one argument. Parsed calls
 * become ExpFunction nodes. The evaluator folds them to numbers when the argument simplifies to a
 * constant, the derivator applies the chain rule, and the compiler emits a call to Math.Exp. Each
 * Can... check matches only the exact ExpFunction type, and the action methods throw
 * ArgumentException for anything else.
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
    public class ExpExtensions : IFunctionBuilder, IFunctionEvaluator, IFunctionDerivator, IFunctionCompiler
    {
        /// <summary>
        /// Lazily created shared instance; Lazy's default mode makes the first creation
        /// thread-safe.
        /// </summary>
        private static readonly Lazy<ExpExtensions> instance =
            new Lazy<ExpExtensions>(() => new ExpExtensions());

        public string ExtensionName { get { return "Exponential (exp[1], e[1])"; } }
        protected ExpExtensions() { }


        public static ExpExtensions Instance
        {
            get { return instance.Value; }
        }

        #region IFunctionExtension Members

        public bool CanBuildFunction(string name, int numberOfParameters)
        {
            name = name.ToLower();
            // The name is matched after lower-casing, so exp, EXP and e all resolve to the same
            // node when given one argument.
            return ((name == "exp" || name == "e") && numberOfParameters == 1);
        }

        public Expression BuildFunction(ArithmeticExpressionParser.FunctionContext functionContext, ArithmeticParser parser)
        {
            // Uses only the first argument; CanBuildFunction is what guarantees there is exactly
            // one.
            return new ExpFunction(functionContext._Expressions[0].Accept(parser));
        }

        #endregion

        #region IFunctionEvaluator Members

        public bool CanEvaluateFunctionType(Type functionType)
        {
            return (functionType == typeof(ExpFunction));
        }

        public Expression EvaluateFunction(ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree.Function function, EvaluateConstantExpressionsVisitor visitor)
        {
            if (!(function is ExpFunction)) throw new ArgumentException("Given function is not an exp function", "function");
            ExpFunction expFunction = (ExpFunction)function;

            // Folding example: exp(0) simplifies its parameter to the constant 0 and returns the
            // constant 1; a parameter holding a variable keeps a symbolic ExpFunction around the
            // simplified parameter.
            Expression expExpression = expFunction.Parameter.Accept(visitor);
            if (expExpression is ConstantValue)
            {
                return ConstantValue.Create(Math.Exp((expExpression as ConstantValue).GetDoubleValue()));
            }
            return function.NewInstance(expExpression);
        }
        #endregion

        #region IFunctionDerivator Members

        public bool CanDerivateFunctionType(Type functionType)
        {
            return (functionType == typeof(ExpFunction));
        }

        public Expression DerivateFunction(ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree.Function function, DerivateExpressionVisitor visitor)
        {
            if (!(function is ExpFunction)) throw new ArgumentException("Given function is not an exp function", "function");
            ExpFunction expFunction = (ExpFunction)function;

            // Shortcut: when the parameter does not mention the variable being differentiated, the
            // whole term is constant and its derivative is the integer 0.
            if (!expFunction.Parameter.ContainsVariable(visitor.VariableName)) return new ConstantIntegerValue(0);
            // Otherwise chain rule: d/dx exp(u) = e^u * u', written as a Power of Euler's number
            // rather than as a new ExpFunction.
            return new Multiply(new Power(ConstantEulersNumber.Instance, expFunction.Parameter), expFunction.Parameter.Accept(visitor));
        }
        #endregion

        #region IFunctionCompiler Members

        public bool CanCompileFunctionType(Type functionType)
        {
            return (functionType == typeof(ExpFunction));
        }

        public KeyValuePair<System.Linq.Expressions.Expression, ResultType> CompileFunction(ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree.Function function, DotNetExpressionCompiler compiler)
        {
            ExpFunction expFunction = function as ExpFunction;
            if (expFunction == null) throw new ArgumentException("Given function is not an exp function", "function");

            // Math.Exp is selected by its double signature, with the compiled parameter converted
            // via ConvertToDouble.
            return System.Linq.Expressions.Expression.Call(typeof(Math).GetMethod("Exp", new Type[] { typeof(double) }), expFunction.Parameter.Accept(compiler).Key.ConvertToDouble()).DoubleResult();
        }
        #endregion
    }
}
