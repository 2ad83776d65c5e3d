using System;
using ZetaModelChecker.TemporalLogics.Boolean.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Boolean.Transformers
{
    /// <summary>
    /// Reduces expression tree containing non-conventional operators to a tree containing solely conjunction, disjunction and negation.
    /// </summary>
    public class ReduceComplexOperators : ErrorBaseVisitor<Expression>, IBooleanVisitor<Expression>
    {
        /// <summary>
        /// The visitor that negates operands; the LTL transformers hand in their own.
        /// </summary>
        protected virtual NegateRecursively Negator => new NegateRecursively();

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
            // Only the operand is rewritten; the negation itself is kept, not pushed inward.
            return new Negation(expression.Operand.Accept(this));
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for And.
        /// </summary>
        /// <param name="expression">And</param>
        /// <returns>Expression</returns>
        public Expression Visit(And expression)
        {
            return new And(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for Or.
        /// </summary>
        /// <param name="expression">Or</param>
        /// <returns>Expression</returns>
        public Expression Visit(Or expression)
        {
            return new Or(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for Xor.
        /// </summary>
        /// <param name="expression">Xor</param>
        /// <returns>Expression</returns>
        public Expression Visit(Xor expression)
        {
            // a ^ b becomes (!a & b) | (a & !b). The rebuilt tree is visited again so that complex
            // operators nested inside a and b are also reduced.
            return new Or(
                    new And(expression.LeftOperand.Accept(Negator), expression.RightOperand), 
                    new And(expression.LeftOperand, expression.RightOperand.Accept(Negator))
                   ).Accept(this); 
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for Implication.
        /// </summary>
        /// <param name="expression">Implication</param>
        /// <returns>Expression</returns>
        public Expression Visit(Implication expression)
        {
            // a -> b becomes !a | b, and the result is visited again to reduce the operands.
            return new Or(expression.LeftOperand.Accept(Negator), expression.RightOperand).Accept(this);
        }

        /// <summary>
        /// Implements IBooleanVisitor.Visit for Equivalence.
        /// </summary>
        /// <param name="expression">Equivalence</param>
        /// <returns>Expression</returns>
        public Expression Visit(Equivalence expression)
        {
            // a <-> b becomes (a & b) | (!a & !b). Each operand appears twice, so the tree grows
            // with every equivalence.
            return new Or(
                  new And(expression.LeftOperand, expression.RightOperand),
                  new And(expression.LeftOperand.Accept(Negator), expression.RightOperand.Accept(Negator))).Accept(this);
        }
    }
}
