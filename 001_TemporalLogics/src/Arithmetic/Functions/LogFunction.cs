/*
 * Expression node for a logarithm named log, with an explicit base stored as the first parameter
 * and the value stored as the second.
 */
using System;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.Functions
{
    public class LogFunction : Function
    {
        public LogFunction(Expression @base, Expression value)
            : base("log", @base, value)
        {
        }

        public Expression Base
        {
            get { return Parameters[0]; }
        }

        public Expression Value
        {
            get { return Parameters[1]; }
        }

        public override ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree.Function NewInstance(Expression[] parameters)
        {
            // Rebuilding demands exactly two parameters, in base-then-value order.
            if (parameters.GetLength(0) != 2) throw new ArgumentException("Invalid number of logarithm arguments", "parameters");
            return new LogFunction(parameters[0], parameters[1]);
        }

        public override string ToString()
        {
            // Base e prints as ln, integer base 2 as log and 10 as lg, matching how LogExtensions
            // reads these one-argument names; any other base uses the generic Function form.
            if (Base is ConstantEulersNumber) return "ln(" + Value + ")";
            if (Base is ConstantIntegerValue)
            {
                int baseVal = (Base as ConstantIntegerValue).GetIntegerValue();
                if (baseVal == 2) return "log(" + Value + ")";
                if (baseVal == 10) return "lg(" + Value + ")";
            }
            return base.ToString();
        }
    }
}
