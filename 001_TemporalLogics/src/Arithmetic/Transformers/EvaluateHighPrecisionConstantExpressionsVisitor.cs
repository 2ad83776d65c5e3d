/*
 * Folds constant arithmetic subexpressions into single constants using arbitrary-precision EFloat
 * arithmetic under a caller-supplied EContext. Tree traversal comes from
 * EvaluateConstantExpressionsVisitor, which calls the protected hooks overridden here whenever it
 * combines constants. Variable references are replaced by values from two caller-supplied maps,
 * which lets partially bound expressions fold further. The static helpers build a fresh visitor
 * per call, substituting shared empty maps for null ones. ReduceExpressionToHighPrecision
 * additionally requires that the whole tree collapse to one constant.
 */
using System;
using System.Collections.Generic;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions;
using PeterO.Numbers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers
{
    /// <summary>
    /// Evaluates and removes all constant expressions it visits.
    /// </summary>
    public class EvaluateHighPrecisionConstantExpressionsVisitor : EvaluateConstantExpressionsVisitor
    {
        /// <summary>
        /// Passed to the add, subtract, negate, multiply, divide and power hooks, so their rounding
        /// and precision follow it; integer division ignores it.
        /// </summary>
        private readonly EContext precisionContext;

        public EvaluateHighPrecisionConstantExpressionsVisitor(IReadOnlyDictionary<string, EInteger> highPrecisionIntegerVariableValues, IReadOnlyDictionary<string, EFloat> highPrecisionDoubleVariableValues, EContext precisionContext, IFunctionEvaluator[] functionEvaluators)
            : base(functionEvaluators)
        {
            this.precisionContext = precisionContext;
            this.HighPrecisionIntegerVariableValues = highPrecisionIntegerVariableValues;
            this.HighPrecisionDoubleVariableValues = highPrecisionDoubleVariableValues;
        }

        /// <summary>
        /// Mapping between an integer variable and a high precision integer value.
        /// </summary>
        public IReadOnlyDictionary<string, EInteger> HighPrecisionIntegerVariableValues { get; private set; }
        /// <summary>
        /// Mapping between a double variable and a high precision double value.
        /// </summary>
        public IReadOnlyDictionary<string, EFloat> HighPrecisionDoubleVariableValues { get; private set; }

        protected override ConstantValue AddConstantValues(ConstantValue val1, ConstantValue val2)
        {
            // Both operands go through GetBigNumberValue whatever their stored kind, so folding an
            // integer with a double still yields an EFloat constant.
            return this.CreateConstantValue(val1.GetBigNumberValue().Add(val2.GetBigNumberValue(), precisionContext));
        }

        protected override ConstantValue SubtractConstantValues(ConstantValue val1, ConstantValue val2)
        {
            return CreateConstantValue(val1.GetBigNumberValue().Subtract(val2.GetBigNumberValue(), precisionContext));
        }

        protected override Expression NegateConstantValue(ConstantValue val)
        {
            // Negation is done as multiplication by -1 under the context, so the result is rounded
            // the same way as the other operations.
            return CreateConstantValue(EFloat.FromDouble(-1.0).Multiply(val.GetBigNumberValue(), precisionContext));
        }

        protected override ConstantValue MultiplyConstantValues(ConstantValue val1, ConstantValue val2)
        {
            return CreateConstantValue(val1.GetBigNumberValue().Multiply(val2.GetBigNumberValue(), precisionContext));
        }

        protected override ConstantValue DivideConstantValues(ConstantValue val1, ConstantValue val2)
        {
            return CreateConstantValue(val1.GetBigNumberValue().Divide(val2.GetBigNumberValue(), precisionContext));
        }

        protected override ConstantValue IntegerDivideConstantValues(ConstantValue val1, ConstantValue val2)
        {
            // Each operand is truncated to an EInteger before dividing, and no context is applied.
            // For example, 7.9 and 2.5 become 7 and 2, which gives 3.
            return CreateConstantValue((EFloat)val1.GetBigNumberValue().ToEInteger().Divide(val2.GetBigNumberValue().ToEInteger()));
        }

        protected override ConstantValue PowerConstantValues(ConstantValue val1, ConstantValue val2)
        {
            // The exponent stays an EFloat here, so non-integer powers are computed under the
            // context's precision.
            return CreateConstantValue(val1.GetBigNumberValue().Pow(val2.GetBigNumberValue(), precisionContext));
        }

        protected override ConstantValue CreateConstantValue(int val)
        {
            // Overriding the int factory makes constants created by the base class EFloat-backed
            // as well, so later folding stays in high precision.
            return ConstantValue.Create(EFloat.FromInt32(val));
        }

        protected override ConstantValue CreateConstantValue(double val)
        {
            // EFloat.FromDouble takes the double's exact binary value, so 0.1 enters as its
            // nearest binary approximation rather than exactly one tenth.
            return ConstantValue.Create(EFloat.FromDouble(val));
        }

        /// <summary>
        /// This is the single point where each EFloat result here is wrapped, so a subclass can
        /// override it to change every folded constant.
        /// </summary>
        protected virtual ConstantValue CreateConstantValue(EFloat val)
        {
            return ConstantValue.Create(val);
        }

        public override Expression Visit(VariableReference expression)
        {
            // The integer map is checked first, so a name present in both maps takes its integer
            // value. Names in neither map are returned unchanged, which leaves the enclosing
            // expression unfolded.
            if(this.HighPrecisionIntegerVariableValues.ContainsKey(expression.Name))
                return ConstantValue.Create((EFloat)this.HighPrecisionIntegerVariableValues[expression.Name]);
            if(this.HighPrecisionDoubleVariableValues.ContainsKey(expression.Name))
                return ConstantValue.Create(this.HighPrecisionDoubleVariableValues[expression.Name]);
            return expression;
        }

        /// <summary>
        /// These maps are shared across all visitors and are only read here. They stand in whenever
        /// a caller supplies no variable values.
        /// </summary>
        static readonly Dictionary<string, EInteger> emptyHighPrecisionInts = new Dictionary<string, EInteger>(1);
        static readonly Dictionary<string, EFloat> emptyHighPrecisionDoubles = new Dictionary<string, EFloat>(1);

        public static Expression ReduceHighPrecisionExpression(Expression expression, EContext precisionContext)
        {
            // Binds no variables and uses the default function evaluators, so only literal
            // constants and evaluable functions fold.
            EvaluateHighPrecisionConstantExpressionsVisitor constExprVisitor = new EvaluateHighPrecisionConstantExpressionsVisitor(emptyHighPrecisionInts, emptyHighPrecisionDoubles, precisionContext, EvaluateConstantExpressionsVisitor.DefaultFunctionEvaluators);
            return expression.Accept(constExprVisitor);
        }

        public static Expression ReduceHighPrecisionExpression(Expression expression, EContext precisionContext, IFunctionEvaluator[] functionEvaluators)
        {
            EvaluateHighPrecisionConstantExpressionsVisitor constExprVisitor = new EvaluateHighPrecisionConstantExpressionsVisitor(emptyHighPrecisionInts, emptyHighPrecisionDoubles, precisionContext, functionEvaluators);
            return expression.Accept(constExprVisitor);
        }

        public static Expression ReduceHighPrecisionExpression(IReadOnlyDictionary<string, EInteger> integerVariableValues, IReadOnlyDictionary<string, EFloat> doubleVariableValues, Expression expression, EContext precisionContext, IFunctionEvaluator[] functionEvaluators)
        {
            // Null maps are replaced with the shared empty ones, so the visitor's ContainsKey
            // lookups never act on a null map.
            var constExprVisitor = new EvaluateHighPrecisionConstantExpressionsVisitor(integerVariableValues ?? emptyHighPrecisionInts, doubleVariableValues ?? emptyHighPrecisionDoubles, precisionContext, functionEvaluators);
            return expression.Accept(constExprVisitor);
        }

        public static EFloat ReduceExpressionToHighPrecision(Expression expression, EContext precisionContext)
        {
            return ReduceExpressionToHighPrecision(emptyHighPrecisionInts, emptyHighPrecisionDoubles, expression, precisionContext);
        }

        public static EFloat ReduceExpressionToHighPrecision(IReadOnlyDictionary<string, EInteger> integerVariableValues, IReadOnlyDictionary<string, EFloat> doubleVariableValues, Expression expression, EContext precisionContext)
        {
            return ReduceExpressionToHighPrecision(integerVariableValues, doubleVariableValues, expression, precisionContext, EvaluateConstantExpressionsVisitor.DefaultFunctionEvaluators);
        }

        public static EFloat ReduceExpressionToHighPrecision(IReadOnlyDictionary<string, EInteger> integerVariableValues, IReadOnlyDictionary<string, EFloat> doubleVariableValues, Expression expression, EContext precisionContext, IFunctionEvaluator[] functionEvaluators)
        {
            // Each call gets its own visitor, so the maps and the context of one call do not leak
            // into another.
            var constExprVisitor = new EvaluateHighPrecisionConstantExpressionsVisitor(integerVariableValues ?? emptyHighPrecisionInts, doubleVariableValues ?? emptyHighPrecisionDoubles, precisionContext, functionEvaluators);
            var reducedExpr = expression.Accept(constExprVisitor);
            var constExpr = reducedExpr as ConstantValue;
            // A non-constant result means something stayed unresolved, such as a variable missing
            // from both maps. The message includes the partially reduced expression to show what
            // remained.
            if(constExpr == null)
                throw new InvalidOperationException("The expression couldn't be reduced to a constant value. Result: " + reducedExpr.ToString());
            return constExpr.GetBigNumberValue();
        }
    }
}
