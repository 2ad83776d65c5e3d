/*
 * Wraps an int as a constant leaf, created through ConstantValue.Create(int) for values other than
 * -1, 0 and 1, which map to shared subclasses. It offers exact int, double and EFloat forms.
 * Equality with an int, double or EFloat is numeric.
 */
using System;
using PeterO.Numbers;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    public class ConstantIntegerValue : ConstantValue
    {
        private readonly int value;
        private readonly string valueString;

        internal ConstantIntegerValue(int value)
        {
            this.value = value;
            // Cached once and served by both Name and ToString. It uses the current culture's int
            // formatting.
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
            value = this.value;
            return true;
        }

        public override bool TryGetDoubleValue(out double value)
        {
            // Every int fits exactly in a double, so this conversion always succeeds without
            // rounding.
            value = this.value;
            return true;
        }

        public override bool TryGetBigNumberValue(out EFloat value)
        {
            value = (EFloat)this.value;
            return true;
        }

        public override bool Equals(int value)
        {
            return this.value == value;
        }

        public override bool Equals(double value)
        {
            // The int is promoted to double, so 3 equals 3.0 but not 3.0000001.
            return this.value == value;
        }

        public override bool Equals(EFloat value)
        {
            // The cast from int to EFloat is exact, so only the numeric value is compared.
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
