/*
 * Represents the unary G node of an LTL formula and is built like Future. NewInstance rebuilds the
 * same kind of node around a new operand. The overridden Accept sends LTL-aware visitors to
 * Visit(Globally), and any other visitor takes the base UnaryOperator path.
 */
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.LTL.Transformers;

namespace ZetaModelChecker.TemporalLogics.LTL.ExpressionTree {
    public class Globally : UnaryOperator {
        public override string DefaultSymbol => "G";

        public override string Name => "Globally";

        public override UnaryOperator NewInstance(Expression operand) {
            return new Globally(operand);
        }

        public Globally(Expression operand)
            : base(operand) {}
        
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

        public override int Precedence => 150;
    }
}
