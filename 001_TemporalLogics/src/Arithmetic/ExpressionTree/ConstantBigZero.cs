/*
 * Holds the shared big-number constant zero, which ConstantValue.Create(EFloat) returns for any
 * value that compares equal to 0.
 */
using System;
using PeterO.Numbers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    public sealed class ConstantBigZero : ConstantBigNumberValue
    {
        /// <summary>
        /// The true flag makes Lazy thread-safe, so only one instance is ever built.
        /// </summary>
        private static readonly Lazy<ConstantBigZero> instance = new Lazy<ConstantBigZero>(() => { return new ConstantBigZero(); }, true);

        public static ConstantBigZero Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private ConstantBigZero()
            : base(EFloat.Zero)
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
