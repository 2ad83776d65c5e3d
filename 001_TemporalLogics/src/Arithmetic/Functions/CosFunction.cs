/*
 * Represents a one-argument cosine call node in the arithmetic expression tree, storing its
 * argument as the only entry of the base Parameters array and rebuilding itself from a new
 * parameter array.
 */
using System;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.Functions
{
    public class CosFunction : Function
    {

        public CosFunction(ZetaModelChecker.TemporalLogics.Common.ExpressionTree.Expression parameter)
 : base("cos", new ZetaModelChecker.TemporalLogics.Common.ExpressionTree.Expression[] { parameter })
        {
        }

        public ZetaModelChecker.TemporalLogics.Common.ExpressionTree.Expression Parameter
        {
            get { return Parameters[0]; }
        }
        
        public override Function NewInstance(
            Expression[] parameters)
        {
            // Any array length other than one is rejected, so a rebuilt node always has a valid
            // Parameter at index zero.
            if (parameters.GetLength(0) != 1)
            {
                throw new ArgumentException("Invalid number of cos arguments", "parameters");
            }
            return new CosFunction(parameters[0]);
        }
    }
}
