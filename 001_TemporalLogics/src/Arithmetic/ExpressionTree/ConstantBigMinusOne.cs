/*
 * Holds one lazily built big-number constant of -1, from EFloat.FromDouble(-1), and equality is
 * identity with that shared instance.
 */
using System;
using PeterO.Numbers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    class ConstantBigMinusOne : ConstantBigNumberValue
    {
        /// <summary>
        /// The true flag makes Lazy thread-safe, so concurrent first reads still build only one
        /// instance.
        /// </summary>
        private static readonly Lazy<ConstantBigMinusOne> instance = new Lazy<ConstantBigMinusOne>(() => { return new ConstantBigMinusOne(); }, true);

        public static ConstantBigMinusOne Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private ConstantBigMinusOne()
            : base(EFloat.FromDouble(-1))
        { }

        /// <summary>
        /// The constructor is private, so Equals(object) has already ruled out every other type
        /// before this identity check runs.
        /// </summary>
        protected override bool Equals(ConstantValue constantValue)
        {
            return ReferenceEquals(constantValue, Instance);
        }
    }
}
