/*
 * Represents whole-number division of two sub-expressions with the "//" symbol. It binds as
 * tightly as Divide because both use DividePrecedence. Its Name and type keep it apart from
 * Divide, and like Divide it uses the non-commutative equality and hashing helpers, so operand
 * order matters.
 */
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    public sealed class IntegerDivide : BinaryOperator
    {
        public IntegerDivide(Expression leftOperand, Expression rightOperand)
            : base(leftOperand, rightOperand) { }

        public override string Name
        {
            get { return "IntegerDivide"; }
        }

        public override int Precedence
        {
            get
            {
                // Shares Divide's precedence, so the two operators bind equally tightly.
                return PrecedenceConstants.DividePrecedence;
            }
        }

        public override string DefaultSymbol
        {
            get { return "//"; }
        }

        public override BinaryOperator NewInstance(Expression leftOperand, Expression rightOperand)
        {
            // Lets transformers rebuild the node with new operands without knowing its concrete
            // type.
            return new IntegerDivide(leftOperand, rightOperand);
        }

        public TResult Accept<TResult>(IArithmeticVisitor<TResult> visitor)
        {
            return visitor.Visit(this);
        }

        public override TResult Accept<TResult>(IExpressionVisitor<TResult> visitor)
        {
            if (visitor is IArithmeticVisitor<TResult>)
            {
                // Arithmetic visitors get the IntegerDivide-specific overload; all others fall
                // back to the general IExpressionVisitor Visit.
                return Accept(visitor as IArithmeticVisitor<TResult>);
            }
            return visitor.Visit(this);
        }

        /// <summary>
        /// Overridden together with GetHashCode through the NonCommutative helpers, so a//b and
        /// b//a are compared with their operand order kept. Keep the two overrides in step.
        /// </summary>
        protected override bool Equals(BinaryOperator other)
        {
            return NonCommutativeEquals(other);
        }

        public override int GetHashCode()
        {
            return NonCommutativeHashCode();
        }
    }
}
