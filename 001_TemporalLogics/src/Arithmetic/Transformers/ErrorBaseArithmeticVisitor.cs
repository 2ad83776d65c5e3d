/*
 * Defines the base for arithmetic visitors. An atomic proposition reaching the visitor is rejected
 * with an InvalidVisitorException that carries the offending node and the visitor itself. Every
 * arithmetic node kind (variables, the binary operators, functions, the constant kinds and
 * negation) is declared abstract, so a concrete subclass must supply a result for each before it
 * compiles.
 */
using System.Linq;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions;
using ZetaModelChecker.TemporalLogics.Common;
using ZetaModelChecker.TemporalLogics.Common.Exceptions;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers
{
    /// <summary>
    /// Base arithmetic visitor that throws an exception for every visit.
    /// All classes derived from this must implement all of the specified Visit functions.
    /// </summary>
    /// <typeparam name="ResultType">The return type of the visit overrides.</typeparam>
    public abstract class ErrorBaseArithmeticVisitor<ResultType> : ErrorBaseVisitor<ResultType>, IArithmeticVisitor<ResultType>
    {
        #region Public Overrides

        /// <summary>
        /// Atomic propositions are not arithmetic, so meeting one means the visitor was applied to
        /// the wrong kind of tree.
        /// </summary>
        public override ResultType Visit(AtomicProposition expression)
        {
            throw new InvalidVisitorException(expression, this);
        }

        /// <summary>
        /// These abstract overloads carry no fallback, so each derived visitor must handle each
        /// arithmetic node type itself.
        /// </summary>
        public abstract ResultType Visit(VariableReference expression);
        public abstract ResultType Visit(Add expression);
        public abstract ResultType Visit(Subtract expression);
        public abstract ResultType Visit(Multiply expression);
        public abstract ResultType Visit(Divide expression);
        public abstract ResultType Visit(IntegerDivide expression);
        public abstract ResultType Visit(Power expression);
        public abstract ResultType Visit(Function expression);
        public abstract ResultType Visit(ConstantIntegerValue expression);
        public abstract ResultType Visit(ConstantDoubleValue expression);
        public abstract ResultType Visit(ConstantBigNumberValue expression);
        public abstract ResultType Visit(ConstantEulersNumber expression);
        public abstract ResultType Visit(Negate expression);

        #endregion
    }
}
