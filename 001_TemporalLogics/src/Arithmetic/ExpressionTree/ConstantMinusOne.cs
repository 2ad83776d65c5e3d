/*
 * Holds the shared integer constant -1, which ConstantValue.Create(int) and Create(double) return
 * for -1. Equality is identity with that instance.
 */
using System;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    public class ConstantMinusOne : ConstantIntegerValue
    {
        /// <summary>
        /// The true flag makes Lazy thread-safe, so only one instance is ever built.
        /// </summary>
        private static readonly Lazy<ConstantMinusOne> instance = new Lazy<ConstantMinusOne>(() => { return new ConstantMinusOne(); }, true);

        public static ConstantMinusOne Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private ConstantMinusOne()
            : base(-1)
        { }

        /// <summary>
        /// The constructor is private, so the shared instance is the only match.
        /// </summary>
        protected override bool Equals(ConstantValue constantValue)
        {
            return ReferenceEquals(constantValue, Instance);
        }
    }
}
