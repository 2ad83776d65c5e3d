/*
 * Defines the common base for numeric constant leaves. Each constant can offer an int, a double or
 * an EFloat form through Try and Get pairs, and can compare itself numerically against each of the
 * three. The Create factories choose the concrete type and reuse shared singletons for common
 * values. Equals(object) first demands the same runtime type, then hands off to the protected
 * Equals(ConstantValue), which singleton subclasses replace with identity. All constants share one
 * sealed precedence.
 */
using System;
using PeterO.Numbers;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    /// <summary>
    /// Base class for constant values
    /// </summary>
    public abstract class ConstantValue : Expression
    {
        public abstract bool TryGetIntegerValue(out int value);

        public abstract bool TryGetDoubleValue(out double value);

        public abstract bool TryGetBigNumberValue(out EFloat value);

        public abstract bool Equals(int value);

        public abstract bool Equals(double value);

        public abstract bool Equals(EFloat value);

        public abstract TResult Accept<TResult>(IArithmeticVisitor<TResult> visitor);

        /// <summary>
        /// Sealed, so every constant, singletons included, reports ConstantValuePrecedence.
        /// </summary>
        public sealed override int Precedence
        {
            get { return PrecedenceConstants.ConstantValuePrecedence; }
        }

        /// <summary>
        /// Creates a new constant expression with the value parameter as <see cref="ConstantValue.Name"/>
        /// </summary>
        public static ConstantValue Create(int number)
        {
            // Maps -1, 0 and 1 to shared singletons, so repeated Create(1) calls return the same
            // object. Any other int, for example 7, gets a new ConstantIntegerValue on each call.
            switch (number)
            {
                case -1:
                    return ConstantMinusOne.Instance;
                case 0:
                    return ConstantZero.Instance;
                case 1:
                    return ConstantOne.Instance;
                default:
                    return new ConstantIntegerValue(number);
            }
        }

        public static ConstantValue Create(double number)
        {
            // Comparing against double.Epsilon accepts only exact matches. So Create(1.0) returns
            // the integer singleton ConstantOne, and -0.0 maps to ConstantZero, while Create(1.5)
            // returns a new ConstantDoubleValue.
            if (Math.Abs(number -(-1)) < double.Epsilon)
            {
                return ConstantMinusOne.Instance;
            }
            if (Math.Abs(number - 0) < double.Epsilon)
            {
                return ConstantZero.Instance;
            }
            if (Math.Abs(number - 1) < double.Epsilon)
            {
                return ConstantOne.Instance;
            }
            return new ConstantDoubleValue(number);
        }

        public static ConstantValue Create(EFloat number)
        {
            // Only values numerically equal to zero or one map to the shared big constants. Any
            // other value, -1 included, gets a new ConstantBigNumberValue.
            if (number.CompareTo(EFloat.Zero) == 0)
            {
                return ConstantBigZero.Instance;
            }
            if (number.CompareTo(EFloat.One) == 0)
            {
                return ConstantBigOne.Instance;
            }
            return new ConstantBigNumberValue(number);
        }

        public static ConstantValue Create(string bigNumber)
        {
            // Parsing is left to EFloat.FromString, and the result then goes through
            // Create(EFloat), so "0" and "1" return the shared big constants.
            return Create(EFloat.FromString(bigNumber));
        }

        /// <summary>
        /// Turns a failed Try into InvalidOperationException. For example, any ConstantDoubleValue
        /// throws here, even one holding 3.0.
        /// </summary>
        public int GetIntegerValue()
        {
            int returnValue;
            if (TryGetIntegerValue(out returnValue))
            {
                return returnValue;
            }
            throw new InvalidOperationException("The stored value is not of the requested type");
        }

        public double GetDoubleValue()
        {
            double returnValue;
            if (TryGetDoubleValue(out returnValue))
            {
                return returnValue;
            }
            throw new InvalidOperationException("The stored value is not of the requested type");
        }
        
        public EFloat GetBigNumberValue()
        {
            EFloat returnValue;
            if (TryGetBigNumberValue(out returnValue))
            {
                return returnValue;
            }
            throw new InvalidOperationException("The stored value is not of the requested type");
        }

        /// <summary>
        /// Compares through the other constant's own representation: an integer partner is checked
        /// with Equals(int), a double with Equals(double) and a big number with Equals(EFloat). Any
        /// other kind is unequal. The singleton subclasses replace this with a reference check.
        /// </summary>
        protected virtual bool Equals(ConstantValue constantValue)
        {
            if (constantValue is ConstantIntegerValue)
            {
                return Equals(constantValue.GetIntegerValue());
            }
            if (constantValue is ConstantDoubleValue)
            {
                return Equals(constantValue.GetDoubleValue());
            }
            if (constantValue is ConstantBigNumberValue)
            {
                return Equals(constantValue.GetBigNumberValue());
            }
            return false;
        }

        /// <summary>
        /// Requires identical runtime types before comparing values. So ConstantIntegerValue 2 and
        /// ConstantDoubleValue 2.0 are unequal here, even though Equals(double) alone would say
        /// otherwise.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((ConstantValue)obj);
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
