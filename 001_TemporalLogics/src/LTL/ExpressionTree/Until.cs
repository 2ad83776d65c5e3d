/*
 * A temporal two-operand node printed as "U" with ordered operands. Like Implication, it overrides
 * equality and hashing, so (p U q) differs from (q U p). Accept sends visitors that also implement
 * ILtlVisitor to the overload for this type and all other visitors to the general binary visit.
 * Its rank of 130 is above every shown Boolean binary operator and below Negation.
 */
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.LTL.Transformers;

namespace ZetaModelChecker.TemporalLogics.LTL.ExpressionTree {
    public class Until : BinaryOperator {
        public override string DefaultSymbol => "U";

        public override string Name => "Until";

        public override BinaryOperator NewInstance(Expression leftOperand, Expression rightOperand)
        {
            return new Until(leftOperand, rightOperand);
        }

        public Until(Expression leftOperand, Expression rightOperand)
        : base(leftOperand, rightOperand) {}

        public TResult Accept<TResult>(ILtlVisitor<TResult> visitor)
        {
            return visitor.Visit(this);
        }

        public override TResult Accept<TResult>(Common.Transformers.IExpressionVisitor<TResult> visitor)
        {
            if (visitor is ILtlVisitor<TResult> ltlVisitor)
                return Accept(ltlVisitor);
            return base.Accept(visitor);
        }

        protected override bool Equals(BinaryOperator other)
        {
            return NonCommutativeEquals(other);
        }

        public override int GetHashCode()
        {
            return NonCommutativeHashCode();
        }

        public override int Precedence => 130;
    }
}
