/*
 * Rewrites F p as true U p and G p as false R p, and rebuilds Next, Until and Release around
 * reduced operands, extending the Boolean reducer. Negator is overridden to return the LTL
 * NegateRecursively, a new instance on each access.
 */
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.LTL.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.LTL.Transformers {
    public class ReduceComplexOperators : Boolean.Transformers.ReduceComplexOperators, ILtlVisitor<Expression> {
        protected override Boolean.Transformers.NegateRecursively Negator => new NegateRecursively();

        public Expression Visit(Next expression) {
            return new Next(expression.Operand.Accept(this), expression.Weak);
        }

        public Expression Visit(Future expression) {
            // The operand is reduced first, so F(G p) becomes true U (false R p).
            return new Until(True.Instance, expression.Operand.Accept(this));
        }

        public Expression Visit(Globally expression) {
            return new Release(False.Instance, expression.Operand.Accept(this));
        }

        public Expression Visit(Until expression) {
            return new Until(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
        }

        public Expression Visit(Release expression) {
            return new Release(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
        }
    }
}
