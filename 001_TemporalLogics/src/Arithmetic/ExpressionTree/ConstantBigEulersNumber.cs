/*
 * Holds one lazily built big-number constant made from Constants.E, whose equality is identity
 * with that single shared instance.
 */
using System;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    public class ConstantBigEulersNumber : ConstantBigNumberValue
    {
        /// <summary>
        /// The true flag makes Lazy thread-safe, so concurrent first reads still build only one
        /// instance.
        /// </summary>
        private static readonly Lazy<ConstantBigEulersNumber> instance = new Lazy<ConstantBigEulersNumber>(() => { return new ConstantBigEulersNumber(); }, true);

        public static ConstantBigEulersNumber Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private ConstantBigEulersNumber()
            : base(Constants.E)
        { }

        /// <summary>
        /// The constructor is private, so the shared instance is the only object of this type that
        /// Equals can match.
        /// </summary>
        protected override bool Equals(ConstantValue constantValue)
        {
            return ReferenceEquals(constantValue, Instance);
        }
    }
}
