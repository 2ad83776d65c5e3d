/*
 * A two-operand Boolean node printed with "|" and rebuilt around new operands through NewInstance.
 * Visitors that also implement IBooleanVisitor are routed to the overload for this concrete type,
 * and other visitors get the general BinaryOperator visit. Equality inherited from the base
 * ignores operand order, so (p | q) equals (q | p).
 */
using ZetaModelChecker.TemporalLogics.Boolean.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Boolean.ExpressionTree {
    public class Or : BinaryOperator {
        public override string DefaultSymbol => "|";

        public override string Name => "Or";

        public override BinaryOperator NewInstance(Expression leftOperand, Expression rightOperand)
        {
            return new Or(leftOperand, rightOperand);
        }

        public Or(Expression leftOperand, Expression rightOperand)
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
        /// Below And (120) and above Xor (100) among the shown ranks.
        /// </summary>
        public override int Precedence => 110;
    }
}
