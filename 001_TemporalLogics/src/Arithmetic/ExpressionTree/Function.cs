/*
 * Represents a named function call with an ordered list of argument expressions. Two calls are
 * equal when they have the same runtime type, the same name and pairwise-equal arguments in order.
 * The hash mixes the name with each argument weighted by its position. NewInstance rebuilds a call
 * with the same name, which is how simplification keeps a call whose argument it cannot reduce to
 * a constant, as SinExtensions shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    public class Function : Expression
    {
        private readonly string name;

        /// <param name="parameters">The parameters (will not be copied, so take care of side-effects)</param>
        public Function(string name, params Expression[] parameters)
        {
            this.name = name;
            this.Parameters = parameters;
        }

        public IReadOnlyList<Expression> Parameters { get; private set; }

        public override TResult Accept<TResult>(IExpressionVisitor<TResult> visitor)
        {
            if (visitor is IArithmeticVisitor<TResult>)
            {
                return Accept(visitor as IArithmeticVisitor<TResult>);
            }
            return visitor.Visit(this);
        }

        public override string Name
        {
            get { return name; }
        }

        public override string ToString()
        {
            // Produces text like "name(a, b)" from each parameter's ToString; a call without
            // parameters prints as "name()".
            return name + "(" + String.Join(", ", Parameters.Select(o => o.ToString())) + ")";
        }

        protected bool Equals(Function func)
        {
            // A length mismatch returns false before any parameter is compared. Names are compared
            // with ordinal, case-sensitive string equality.
            if (name.Equals(func.name) && Parameters.Count == func.Parameters.Count)
            {
                // Parameters are compared position by position, so f(a, b) does not equal f(b, a).
                // Two calls with the same name and no parameters are equal.
                return Parameters.Select((o, i) => o.Equals(func.Parameters[i])).All(b => b);
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact runtime type, so a subclass instance never equals a plain
            // Function with the same name and arguments.
            if (obj.GetType() != GetType()) return false;
            return Equals((Function)obj);
        }

        public override int GetHashCode()
        {
            var hashCode = Name.GetHashCode();
            for (int i = 0; i < Parameters.Count; i++)
            {
                // Each parameter's hash is multiplied by its 1-based position before being mixed
                // in, so swapping arguments usually changes the hash. For one parameter the result
                // is nameHash*397 ^ (1*p0Hash). The arithmetic wraps on overflow in the default
                // unchecked context.
                hashCode = (hashCode * 397) ^ ((i + 1) * Parameters[i].GetHashCode());
            }
            return hashCode;
        }

        public override int Precedence
        {
            get
            {
                return PrecedenceConstants.FunctionPrecedence;
            }
        }

        public TResult Accept<TResult>(IArithmeticVisitor<TResult> visitor)
        {
            return visitor.Visit(this);
        }

        /// <summary>
        /// Virtual so that subclasses can return their own type; this base version builds a plain
        /// Function with the same name.
        /// </summary>
        public virtual Function NewInstance(params Expression[] parameters)
        {
            return new Function(name, parameters);
        }

        public override bool ContainsVariable(string variableName)
        {
            // A call with no parameters contains no variable, because Any on an empty list is
            // false. The function name itself is never checked.
            return Parameters.Any(p => p.ContainsVariable(variableName));
        }
    }
}
