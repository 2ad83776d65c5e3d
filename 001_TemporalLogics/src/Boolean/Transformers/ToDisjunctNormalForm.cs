using System;
using ZetaModelChecker.TemporalLogics.Boolean.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Boolean.Transformers
{
    /// <summary>
    /// Transforms expression tree to it's \datto{form}{disjunct normal form}.
    /// </summary>
    public class ToDisjunctNormalForm : ErrorBaseVisitor<Expression>, IBooleanVisitor<Expression>
    {
        /// <summary>
        /// Implements overriding of ErrorBaseVisitor.Visit for AtomicProposition.
        /// </summary>
        /// <param name="expression">AtomicProposition</param>
        /// <returns>Expression</returns>
        public override Expression Visit(AtomicProposition expression)
        {
            return expression;
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for Negation.
        /// </summary>
        /// <param name="expression">Negation</param>
        /// <returns>Expression</returns>
        public Expression Visit(Negation expression)
        {
            // The negation is pushed into the operand by NegateRecursively, and the outcome is
            // normalized again because negating can produce new And and Or nodes.
            return expression.Operand.Accept(new NegateRecursively()).Accept(this);
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for And.
        /// </summary>
        /// <param name="expression">And</param>
        /// <returns>Expression</returns>
        public Expression Visit(And expression)
        {

            // The operands are normalized first, so any Or that has to be distributed now sits at
            // the top of an operand.
            expression = new And(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));

            // The exact type is compared, so subclasses of Or are not distributed. For example, (a
            // | b) & c becomes (a & c) | (b & c), and each new And is visited again because c may
            // itself be an Or, so (a | b) & (c | d) ends as four conjunctions.
            if (expression.LeftOperand.GetType() == typeof(Or))
            {
                return new Or(
                    new And(((Or)expression.LeftOperand).LeftOperand, expression.RightOperand).Accept(this),
                    new And(((Or)expression.LeftOperand).RightOperand, expression.RightOperand).Accept(this));
            }
            else if (expression.RightOperand.GetType() == typeof(Or))
            {
                // The operands swap sides here: c & (a | b) becomes (a & c) | (b & c).
                return new Or(
                    new And(((Or)expression.RightOperand).LeftOperand, expression.LeftOperand).Accept(this),
                    new And(((Or)expression.RightOperand).RightOperand, expression.LeftOperand).Accept(this));
            }

            // When neither operand is an Or, the conjunction is already in normal form.
            return new And(expression.LeftOperand, expression.RightOperand); 
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for Or.
        /// </summary>
        /// <param name="expression">Or</param>
        /// <returns>Expression</returns>
        public Expression Visit(Or expression)
        {
            // Both sides are already disjunctions of conjunctions after the visit, so no further
            // distribution is needed.
            return new Or(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for Xor.
        /// </summary>
        /// <param name="expression">Xor</param>
        /// <returns>Expression</returns>
        public Expression Visit(Xor expression)
        {
            // Xor, Implication and Equivalence are first rewritten into And, Or and Negation, then
            // normalized.
            return expression.Accept(new ReduceComplexOperators()).Accept(this);
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for Implication.
        /// </summary>
        /// <param name="expression">Implication</param>
        /// <returns>Expression</returns>
        public Expression Visit(Implication expression)
        {
            return expression.Accept(new ReduceComplexOperators()).Accept(this);
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for Equivalence.
        /// </summary>
        /// <param name="expression">Equivalence</param>
        /// <returns>Expression</returns>
        public Expression Visit(Equivalence expression)
        {
            return expression.Accept(new ReduceComplexOperators()).Accept(this);
        }
    }
}
