/*
 * Expression node for the one-argument sine function named sin; CosExtensions builds it when
 * differentiating cos.
 */
using System;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.Functions
{
    public class SinFunction : Function
    {
        public SinFunction(Expression parameter)
            : base("sin", parameter)
        {
        }

        public Expression Parameter
        {
            get { return Parameters[0]; }
        }

        public override ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree.Function NewInstance(Expression[] parameters)
        {
            // Rebuilding accepts only a one-element parameter array and wraps its element in a new
            // sine node.
            if (parameters.GetLength(0) != 1) throw new ArgumentException("Invalid number of sin arguments", "parameters");
            return new SinFunction(parameters[0]);
        }
    }
}
