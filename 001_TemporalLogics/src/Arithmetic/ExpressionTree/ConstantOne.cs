/*
 * Holds the shared integer constant 1, which ConstantValue.Create returns for an int 1 or a double
 * exactly 1.0. Equality is reference identity.
 */
using System;
namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    public sealed class ConstantOne : ConstantIntegerValue
    {
        /// <summary>
        /// The true flag makes Lazy thread-safe, so only one instance is ever built.
        /// </summary>
        private static readonly Lazy<ConstantOne> instance = new Lazy<ConstantOne>(() => { return new ConstantOne(); }, true);

        public static ConstantOne Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private ConstantOne()
            : base(1)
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
