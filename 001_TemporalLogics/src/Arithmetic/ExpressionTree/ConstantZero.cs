using System;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    /// <summary>
    /// Shared node for 0. ConstantValue.Create returns it for int 0 and for double 0.0 or -0.0.
    /// </summary>
    public sealed class ConstantZero : ConstantIntegerValue
    {
        private static readonly Lazy<ConstantZero> instance = new Lazy<ConstantZero>(() => { return new ConstantZero(); }, true);

        public static ConstantZero Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private ConstantZero()
            : base(0)
        { }

        /// <summary>
        /// Reference equality is enough because Instance is the only object of this type.
        /// </summary>
        protected override bool Equals(ConstantValue constantValue)
        {
            return ReferenceEquals(constantValue, Instance);
        }
    }
}
