/*
 * Represents the binary R node of an LTL formula and passes its left and right operands to
 * BinaryOperator. Accept routes ILtlVisitor implementations to Visit(Release) and other visitors
 * to the base handling.
 */
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.LTL.Transformers;

namespace ZetaModelChecker.TemporalLogics.LTL.ExpressionTree {
    public class Release : BinaryOperator {
        public override string DefaultSymbol => "R";

        public override string Name => "Release";

        public override BinaryOperator NewInstance(Expression leftOperand, Expression rightOperand)
        {
            return new Release(leftOperand, rightOperand);
        }

        public Release(Expression leftOperand, Expression rightOperand)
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

        /// <summary>
        /// Equality and GetHashCode below both use the base class's NonCommutative helpers, so the
        /// two follow one rule. Operand order matters for release.
        /// </summary>
        protected override bool Equals(BinaryOperator other)
        {
            return NonCommutativeEquals(other);
        }

        public override int GetHashCode()
        {
            return NonCommutativeHashCode();
        }

        public override int Precedence => 140;
    }
}
