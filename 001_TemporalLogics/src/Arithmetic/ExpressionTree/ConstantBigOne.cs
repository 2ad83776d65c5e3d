/*
 * Holds the shared big-number constant one, which ConstantValue.Create(EFloat) returns for any
 * value numerically equal to 1.
 */
using System;
using PeterO.Numbers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    public sealed class ConstantBigOne : ConstantBigNumberValue
    {
        /// <summary>
        /// The true flag makes Lazy thread-safe, so only one instance is ever built.
        /// </summary>
        private static readonly Lazy<ConstantBigOne> instance = new Lazy<ConstantBigOne>(() => { return new ConstantBigOne(); }, true);

        public static ConstantBigOne Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private ConstantBigOne()
            : base(EFloat.One)
        { }

        /// <summary>
        /// Because this is the only instance of its type, equality reduces to a reference check.
        /// </summary>
        protected override bool Equals(ConstantValue constantValue)
        {
            return ReferenceEquals(constantValue, Instance);
        }
    }
}
