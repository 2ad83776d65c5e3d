/*
 * Extends the Boolean negation normal form transformer to LTL nodes. Negator and Reducer are
 * overridden so the base class gets the LTL versions, and each property returns a new instance on
 * every access. Next, Until and Release are rebuilt around transformed operands.
 */
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.LTL.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.LTL.Transformers {
    public class ToNegationNormalForm : Boolean.Transformers.ToNegationNormalForm, ILtlVisitor<Expression> {
        protected override Boolean.Transformers.NegateRecursively Negator => new NegateRecursively();

        protected override Boolean.Transformers.ReduceComplexOperators Reducer => new ReduceComplexOperators();

        public Expression Visit(Next expression) {
            return new Next(expression.Operand.Accept(this), expression.Weak);
        }

        public Expression Visit(Future expression) {
            // Reduces the whole subtree first, then visits the result again, so U and R stand in
            // for F and G. For example, F p becomes true U p.
            return expression.Accept(new ReduceComplexOperators()).Accept(this);
        }

        public Expression Visit(Globally expression) {
            return expression.Accept(new ReduceComplexOperators()).Accept(this);
        }

        public Expression Visit(Until expression) {
            return new Until(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
        }

        public Expression Visit(Release expression) {
            return new Release(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
        }
    }
}
