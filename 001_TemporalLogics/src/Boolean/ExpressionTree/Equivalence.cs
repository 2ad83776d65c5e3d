/*
 * A two-operand Boolean node printed as "<->" and rebuilt with other operands through NewInstance.
 * Accept hands a visitor that also implements IBooleanVisitor to the overload for this exact type,
 * and every other visitor falls back to the BinaryOperator visit. The inherited equality ignores
 * operand order, so (p <-> q) equals (q <-> p).
 */
using ZetaModelChecker.TemporalLogics.Boolean.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Boolean.ExpressionTree {
    public class Equivalence : BinaryOperator {
        public override string DefaultSymbol => "<->";

        public override string Name => "Equivalence";

        public override BinaryOperator NewInstance(Expression leftOperand, Expression rightOperand)
        {
            return new Equivalence(leftOperand, rightOperand);
        }

        public Equivalence(Expression leftOperand, Expression rightOperand)
        : base(leftOperand, rightOperand) {}

        public TResult Accept<TResult>(IBooleanVisitor<TResult> visitor)
        {
            return visitor.Visit(this);
        }

        public override TResult Accept<TResult>(Common.Transformers.IExpressionVisitor<TResult> visitor)
        {
            if (visitor is IBooleanVisitor<TResult> booleanVisitor)
                return Accept(booleanVisitor);
            return base.Accept(visitor);
        }

        /// <summary>
        /// Sits between Xor (100) and Implication (80) among the shown operator ranks.
        /// </summary>
        public override int Precedence => 90;
    }
}
