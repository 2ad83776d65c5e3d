/*
 * A one-operand Boolean node printed as "!" directly before its operand, for example "!p", with
 * equality and hashing taken from UnaryOperator. A visitor that also implements IBooleanVisitor
 * gets the Visit overload for this type, and any other visitor gets the general unary visit.
 */
using ZetaModelChecker.TemporalLogics.Boolean.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Boolean.ExpressionTree {
    public class Negation : UnaryOperator {
        public override string DefaultSymbol => "!";

        public override string Name => "Negation";

        public override UnaryOperator NewInstance(Expression operand) {
            return new Negation(operand);
        }

        public Negation(Expression operand)
        : base(operand) {}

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
        /// The highest rank among the shown operators, beaten only by atomic propositions at 200.
        /// </summary>
        public override int Precedence => 170;
    }
}
