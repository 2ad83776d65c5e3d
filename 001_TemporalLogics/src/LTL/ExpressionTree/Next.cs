/*
 * Represents the next operator, with a Weak flag so that one class covers both X and wX. The flag
 * selects the symbol and name, and NewInstance and equality carry it through. Accept sends
 * LTL-aware visitors to Visit(Next) and all others to the base path.
 */
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.LTL.Transformers;

namespace ZetaModelChecker.TemporalLogics.LTL.ExpressionTree {
    public class Next : UnaryOperator {
        public override string DefaultSymbol => Weak ? "wX" : "X";

        public override string Name => Weak ? "WeakNext" : "Next";

        public override UnaryOperator NewInstance(Expression operand)
        {
            return new Next(operand, Weak);
        }
    
        public bool Weak { get; private set; }

        public Next(Expression operand, bool weak = false)
        : base(operand) {
            Weak = weak;
        }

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
        /// Requires the exact same runtime type, then compares the Weak flag and the operand. So
        /// Next(p) and Next(p, weak: true) compare unequal, and a subclass instance never equals a
        /// Next.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) {
                return false;
            }
            if (ReferenceEquals(this, obj)) {
                return true;
            }
            if (obj.GetType() != GetType()) {
                return false;
            }
            var other = (Next)obj;
            return Weak == other.Weak && Operand.Equals(other.Operand);
        }

        public override int Precedence => 160;
    }
}
