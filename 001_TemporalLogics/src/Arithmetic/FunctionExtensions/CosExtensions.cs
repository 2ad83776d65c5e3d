/*
 * Plugs the one-argument cosine into the arithmetic engine through one shared object. It
 * recognises cos in parsed input and builds a CosFunction node. It folds the node to a number when
 * its argument simplifies to a constant, differentiates it with the chain rule, and compiles it
 * into a LINQ call to Math.Cos. Each Can... check accepts only the exact CosFunction type, and the
 * matching action method throws ArgumentException for any other function.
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
    public class CosExtensions : IFunctionBuilder, IFunctionEvaluator, IFunctionCompiler, IFunctionDerivator
    {
        /// <summary>
        /// Created on first use of Instance; Lazy's default mode makes that creation thread-safe,
        /// so all callers share one object.
        /// </summary>
        private static readonly Lazy<CosExtensions> instance =
            new Lazy<CosExtensions>(() => new CosExtensions());

        public string ExtensionName { get { return "Cos (cos[1])"; } }
        /// <summary>
        /// Protected rather than private, so subclasses can exist while other callers go through
        /// Instance.
        /// </summary>
        protected CosExtensions() { }

        public static CosExtensions Instance
        {
            get { return instance.Value; }
        }

        /// <summary>
        /// Exact type comparison, so a subclass of CosFunction is not accepted by the three Can...
        /// checks.
        /// </summary>
        private static bool IsCosFunction(Type functionType)
        {
            return (functionType == typeof(CosFunction));
        }

        #region IFunctionExtension Members

        public bool CanBuildFunction(string name, int numberOfParameters)
        {
            // Lower-casing makes the match case-insensitive, so COS and Cos are accepted; any
            // argument count other than one is rejected.
            name = name.ToLower();
            return (name == "cos" && numberOfParameters == 1);
        }

        public Expression BuildFunction(ArithmeticExpressionParser.FunctionContext functionContext, ArithmeticParser parser)
        {
            // Reads only the first argument expression, relying on CanBuildFunction having
            // confirmed there is exactly one.
            return new CosFunction(functionContext._Expressions[0].Accept(parser));
        }

        #endregion

        #region IFunctionCompiler Members

        public bool CanCompileFunctionType(Type functionType)
        {
            return IsCosFunction(functionType);
        }

        public KeyValuePair<System.Linq.Expressions.Expression, ResultType> CompileFunction(ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree.Function function, DotNetExpressionCompiler compiler)
        {
            CosFunction cosFunction = function as CosFunction;
            if (cosFunction == null) throw new ArgumentException("Given function is not a cos function", "function");

            // Math.Cos is looked up by its double signature; the compiled parameter (Key of the
            // pair) goes through ConvertToDouble before the call, and DoubleResult turns the call
            // into the returned pair.
            return System.Linq.Expressions.Expression.Call(typeof(Math).GetMethod("Cos", new Type[] { typeof(double) }), cosFunction.Parameter.Accept(compiler).Key.ConvertToDouble()).DoubleResult();
        }
        #endregion

        #region IFunctionDerivator Members

        public bool CanDerivateFunctionType(Type functionType)
        {
            return IsCosFunction(functionType);
        }

        public Expression DerivateFunction(ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree.Function function, DerivateExpressionVisitor visitor)
        {
            if (!(function is CosFunction)) throw new ArgumentException("Given function is not a cos function", "function");
            CosFunction cosFunction = (CosFunction)function;

            // Chain rule: d/dx cos(u) = -sin(u) * u', where u' comes from running the visitor over
            // the parameter; for u = 2x this is -sin(2x) times the visitor's derivative of 2x.
            return new Multiply(new Negate(new SinFunction(cosFunction.Parameter)), cosFunction.Parameter.Accept(visitor));
        }
        #endregion

        #region IFunctionEvaluator Members

        public bool CanEvaluateFunctionType(Type functionType)
        {
            return IsCosFunction(functionType);
        }

        public virtual Expression EvaluateFunction(ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree.Function function, EvaluateConstantExpressionsVisitor visitor)
        {
            if (!(function is CosFunction)) throw new ArgumentException("Given function is not a cos function", "function");
            CosFunction cosFunction = (CosFunction)function;

            // The parameter is simplified first; if it becomes a constant, cos is folded to a
            // number, e.g. cos(0) becomes 1, otherwise a new cos node is built around the
            // simplified parameter.
            Expression baseExpression = cosFunction.Parameter.Accept(visitor);
            ConstantValue baseValue = baseExpression as ConstantValue;
            if (baseValue != null)
            {
                return ConstantValue.Create(Math.Cos(baseValue.GetDoubleValue()));
            }
            return function.NewInstance(baseExpression);
        }
        #endregion
    }
}
