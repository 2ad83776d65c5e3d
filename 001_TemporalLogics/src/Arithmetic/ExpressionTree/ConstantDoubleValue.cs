/*
 * Wraps a double as a constant leaf, created through ConstantValue.Create(double) because the
 * constructor is internal. The text form is cached with the invariant culture. The value offers
 * double and EFloat forms but never an int form, even for whole numbers.
 */
using System;
using System.Globalization;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;
using PeterO.Numbers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    public class ConstantDoubleValue : ConstantValue
    {
        private readonly double value;
        private readonly string valueString;

        internal ConstantDoubleValue(double value)
        {
            this.value = value;
            // The invariant culture keeps the decimal point as "." on any locale, so 2.5 prints as
            // "2.5".
            this.valueString = this.value.ToString(CultureInfo.InvariantCulture);
        }

        public override string Name
        {
            get { return valueString; }
        }

        public override string ToString()
        {
            return valueString;
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        public override bool TryGetIntegerValue(out int value)
        {
            // A double never reports an int form, even 3.0. The int.MaxValue only fills the out
            // parameter, and GetIntegerValue on this type always throws.
            value = int.MaxValue;
            return false;
        }

        public override bool TryGetDoubleValue(out double value)
        {
            value = this.value;
            return true;
        }

        public override bool TryGetBigNumberValue(out EFloat value)
        {
            // The explicit cast converts the double to EFloat for big-number arithmetic.
            value = (EFloat)this.value;
            return true;
        }

        public override bool Equals(int value)
        {
            // The int is promoted to double, so a stored 3.0 equals 3 but 3.5 does not.
            return this.value == value;
        }

        public override bool Equals(double value)
        {
            // double.Epsilon is the smallest positive double, and any nonzero difference between
            // two doubles is at least that large. So this acts as exact equality for finite
            // values: 0.1 + 0.2 does not equal 0.3.
            return Math.Abs(this.value - value) < double.Epsilon; 
        }

        public override bool Equals(EFloat value)
        {
            // Both sides are compared as EFloat after casting the stored double.
            return value.CompareTo((EFloat)this.value) == 0;
        }

        public override TResult Accept<TResult>(IArithmeticVisitor<TResult> visitor)
        {
            return visitor.Visit(this);
        }

        public override TResult Accept<TResult>(IExpressionVisitor<TResult> visitor)
        {
            if (visitor is IArithmeticVisitor<TResult>)
            {
                return Accept(visitor as IArithmeticVisitor<TResult>);
            }
            return visitor.Visit(this);
        }
    }
}
