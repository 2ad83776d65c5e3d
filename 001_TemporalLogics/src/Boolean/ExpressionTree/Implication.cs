/*
 * A two-operand Boolean node printed as "->" whose operands are ordered. It overrides equality and
 * hashing, so (p -> q) and (q -> p) differ, unlike the order-free default of BinaryOperator.
 * Visitors that implement IBooleanVisitor reach its own Visit overload, and all others get the
 * general binary visit.
 */
using ZetaModelChecker.TemporalLogics.Boolean.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Boolean.ExpressionTree {
    public class Implication : BinaryOperator {
        public override string DefaultSymbol => "->";

        public override string Name => "Implication";

        public override BinaryOperator NewInstance(Expression leftOperand, Expression rightOperand)
        {
            return new Implication(leftOperand, rightOperand);
        }

        public Implication(Expression leftOperand, Expression rightOperand)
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
        /// Swapping the operands changes the formula, so only a position-by-position operand match
        /// counts.
        /// </summary>
        protected override bool Equals(BinaryOperator other)
        {
            return NonCommutativeEquals(other);
        }

        /// <summary>
        /// Mixes the left hash through 397 before XOR-ing the right one, so swapped operands
        /// usually hash differently, which matches the ordered Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return NonCommutativeHashCode();
        }

        public override int Precedence => 80;
    }
}
