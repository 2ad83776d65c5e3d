/*
 * Collects the distinct variable names referenced anywhere in an arithmetic expression tree by
 * walking every operand and function argument into one shared set. Every Visit returns that same
 * set, so the value returned for the root is the complete result. Constants add nothing, and
 * repeated names collapse into one entry.
 */
using System.Collections.Generic;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers.Compiler
{
    public class GatherVariablesVisitor
       : ErrorBaseArithmeticVisitor<HashSet<string>>
    {
        public GatherVariablesVisitor()
        {
            // One set per instance, so visiting a second tree with the same instance merges its
            // names into the first result.
            Variables = new HashSet<string>();
        }

        /// <summary>
        /// The setter replaces the set; the Visit methods add to and return whatever set is current
        /// when they run.
        /// </summary>
        public HashSet<string> Variables { get; set; }


        /// <summary>
        /// Variable references are the only nodes that add names; for example, x * (x + y) yields
        /// {x, y}.
        /// </summary>
        public override HashSet<string> Visit(VariableReference expression)
        {
            Variables.Add(expression.Name);

            return Variables;
        }

        public override HashSet<string> Visit(Add expression)
        {
            // The operand results are ignored because both calls fill the same shared set.
            expression.LeftOperand.Accept(this);
            expression.RightOperand.Accept(this);

            return Variables;
        }

        public override HashSet<string> Visit(Subtract expression)
        {
            expression.LeftOperand.Accept(this);
            expression.RightOperand.Accept(this);

            return Variables;
        }

        public override HashSet<string> Visit(Multiply expression)
        {
            expression.LeftOperand.Accept(this);
            expression.RightOperand.Accept(this);

            return Variables;
        }

        public override HashSet<string> Visit(Divide expression)
        {
            expression.LeftOperand.Accept(this);
            expression.RightOperand.Accept(this);

            return Variables;
        }

        public override HashSet<string> Visit(IntegerDivide expression)
        {
            expression.LeftOperand.Accept(this);
            expression.RightOperand.Accept(this);

            return Variables;
        }

        public override HashSet<string> Visit(Power expression)
        {
            expression.LeftOperand.Accept(this);
            expression.RightOperand.Accept(this);

            return Variables;
        }

        /// <summary>
        /// Each argument is visited in turn, so variables inside nested calls such as cos(exp(t))
        /// are found.
        /// </summary>
        public override HashSet<string> Visit(Function expression)
        {
            foreach (var expr in expression.Parameters)
            {
                expr.Accept(this);
            }

            return Variables;
        }

        public override HashSet<string> Visit(ConstantIntegerValue expression)
        {
            return Variables;
        }

        public override HashSet<string> Visit(ConstantDoubleValue expression)
        {
            return Variables;
        }

        public override HashSet<string> Visit(ConstantBigNumberValue expression)
        {
            return Variables;
        }

        public override HashSet<string> Visit(ConstantEulersNumber expression)
        {
            return Variables;
        }

        public override HashSet<string> Visit(Negate expression)
        {
            expression.Operand.Accept(this);
            return Variables;
        }

        /// <summary>
        /// Creates a fresh visitor for each call, so results of separate calls never mix.
        /// </summary>
        public static HashSet<string> GatherVariables(Expression expression)
        {
            return expression.Accept(new GatherVariablesVisitor());
        }
    }
}
