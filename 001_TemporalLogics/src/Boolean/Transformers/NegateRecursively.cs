using System;
using ZetaModelChecker.TemporalLogics.Boolean.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Boolean.Transformers
{
    /// <summary>
    /// Recursively adds negations to expressions. This can be used to evaluate the boolean propositions with respect to temporal operators.
    /// </summary>
    public class NegateRecursively : ErrorBaseVisitor<Expression>, IBooleanVisitor<Expression>
    {
        /// <summary>
        /// Implements overriding of ErrorBaseVisitor.Visit for AtomicProposition.
        /// </summary>
        /// <param name="expression">AtomicProposition</param>
        /// <returns>Negation like</returns>
        public override Expression Visit(AtomicProposition expression)
        {
            // Atoms that support it produce their own negated form; any other atom is wrapped in a
            // Negation node.
            if (expression.SupportsNegation)
            {
                return expression.Negate();
            }
            else
            {
                return new Negation(expression);
            }
        }
        
        /// <summary>
        /// Implements IBooleanVisitor.Visit for Negation.
        /// </summary>
        /// <param name="expression">Negation</param>
        /// <returns>Expression</returns>
        public Expression Visit(Negation expression)
        {
            // Double negation cancels: ¬¬a becomes a, and the operand is returned without further
            // traversal.
            return expression.Operand;
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for And.
        /// </summary>
        /// <param name="expression">And</param>
        /// <returns>Expression</returns>
        public Expression Visit(And expression)
        {
            // De Morgan: ¬(a ∧ b) = ¬a ∨ ¬b, so both operands are negated.
            return new Or(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for Or.
        /// </summary>
        /// <param name="expression">Or</param>
        /// <returns>Expression</returns>
        public Expression Visit(Or expression)
        {
            // De Morgan: ¬(a ∨ b) = ¬a ∧ ¬b.
            return new And(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for Xor.
        /// </summary>
        /// <param name="expression">Xor</param>
        /// <returns>Expression</returns>
        public Expression Visit(Xor expression)
        {
            // Negating one side of xor is enough: ¬(a ⊕ b) = ¬a ⊕ b, so only the left operand is
            // pushed into.
            return new Xor(expression.LeftOperand.Accept(this), expression.RightOperand);
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for Implication.
        /// </summary>
        /// <param name="expression">Implication</param>
        /// <returns>Expression</returns>
        public Expression Visit(Implication expression)
        {
            // ¬(a → b) = a ∧ ¬b; the left operand is kept as is and only the right one is negated.
            return new And(expression.LeftOperand, expression.RightOperand.Accept(this));
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for Equivalence.
        /// </summary>
        /// <param name="expression">Equivalence</param>
        /// <returns>Expression</returns>
        public Expression Visit(Equivalence expression)
        {
            // ¬(a ↔ b) = ¬a ↔ b, so only the left operand is negated.
            return new Equivalence(expression.LeftOperand.Accept(this), expression.RightOperand);
        }

    }
}
