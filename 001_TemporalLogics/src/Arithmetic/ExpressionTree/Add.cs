/*
 * Represents the sum of two sub-expressions as a node of the arithmetic expression tree, with its
 * name, precedence and "+" symbol. Visitors that support arithmetic get the arithmetic-specific
 * overload. Equality and hashing are not overridden here, so they come from BinaryOperator, while
 * Divide and IntegerDivide override them.
 */
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    // Haven't overloaded the ToString method by design
    public sealed class Add : BinaryOperator
    {
        public Add(Expression leftOperand, Expression rightOperand)
            : base(leftOperand, rightOperand) { }

        public override string Name
        {
            get { return "Add"; }
        }

        public override int Precedence
        {
            get
            {
                return PrecedenceConstants.AddPrecedence;
            }
        }

        public override string DefaultSymbol
        {
            get { return "+"; }
        }

        /// <summary>
        /// Lets transformers rebuild the node with new operands without knowing its concrete type.
        /// </summary>
        public override BinaryOperator NewInstance(Expression leftOperand, Expression rightOperand)
        {
            return new Add(leftOperand, rightOperand);
        }

        public TResult Accept<TResult>(IArithmeticVisitor<TResult> visitor)
        {
            return visitor.Visit(this);
        }

        public override TResult Accept<TResult>(IExpressionVisitor<TResult> visitor)
        {
            // A visitor that also implements IArithmeticVisitor gets the arithmetic Visit; the
            // type check guarantees the cast succeeds. Any other visitor falls back to the
            // IExpressionVisitor overload.
            if (visitor is IArithmeticVisitor<TResult>)
            {
                return Accept(visitor as IArithmeticVisitor<TResult>);
            }
            return visitor.Visit(this);
        }
    }
}
