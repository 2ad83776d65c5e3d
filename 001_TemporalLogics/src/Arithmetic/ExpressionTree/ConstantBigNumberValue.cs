/*
 * Wraps an arbitrary-precision EFloat as a constant leaf. The value's string form is cached once
 * and reused for Name, ToString and the int and double conversions. Equality against int, double
 * and EFloat is numeric, through EFloat.CompareTo, so the representation does not matter.
 */
using System;
using System.Globalization;
using PeterO.Numbers;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    public class ConstantBigNumberValue : ConstantValue
    {
        private readonly EFloat value;
        /// <summary>
        /// Computed once in the constructor; the int and double conversions below parse this string
        /// rather than the EFloat.
        /// </summary>
        private readonly string valueString;

        public ConstantBigNumberValue(EFloat value)
        {
            this.value = value;
            this.valueString = this.value.ToString();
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
            return this.value.GetHashCode();
        }

        public override bool TryGetIntegerValue(out int value)
        {
            // Succeeds only when the cached string is a plain integer within int range. For
            // example, "42" yields 42, while "2.5" or a value beyond int range returns false. The
            // parse uses the current culture.
            return int.TryParse(valueString, out value);
        }

        public override bool TryGetDoubleValue(out double value)
        {
            // Float style with the invariant culture accepts a decimal point and an exponent, so
            // "2.5" and "1E+3" both parse whatever the machine locale is. Digits beyond double
            // precision are rounded away.
            return double.TryParse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        public override bool TryGetBigNumberValue(out EFloat value)
        {
            // Always succeeds and hands back the stored EFloat itself.
            value = this.value;
            return true;
        }

        public override bool Equals(int value)
        {
            // Widening the int to EFloat is exact, so the comparison is purely numeric. For
            // example, a stored 2 equals 2.
            var constant = EFloat.FromInt32(value);
            return this.value.CompareTo(constant) == 0;
        }

        public override bool Equals(double value)
        {
            var constant = EFloat.FromDouble(value);
            return this.value.CompareTo(constant) == 0;
        }

        public override bool Equals(EFloat value)
        {
            // CompareTo returns 0 for numerically equal values even when their internal forms
            // differ.
            return this.value.CompareTo(value) == 0;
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
