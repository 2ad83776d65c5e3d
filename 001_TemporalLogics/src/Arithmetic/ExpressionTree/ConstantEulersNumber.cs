/*
 * Represents Euler's number as a single shared double constant built from Math.E. It prints as "e"
 * instead of digits. Equality is identity with that one instance, and a plain ConstantDoubleValue
 * holding Math.E is a different type, so Equals(object) rejects it.
 */
using System;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree
{
    public sealed class ConstantEulersNumber : ConstantDoubleValue
    {
        /// <summary>
        /// The true flag makes Lazy thread-safe, so only one instance is ever built.
        /// </summary>
        private static readonly Lazy<ConstantEulersNumber> instance = new Lazy<ConstantEulersNumber>(() => { return new ConstantEulersNumber(); }, true);

        public static ConstantEulersNumber Instance
        {
            get
            {
                return instance.Value;
            }
        }

        private ConstantEulersNumber()
            : base(Math.E)
        { }

        /// <summary>
        /// Name and ToString return the symbol "e", overriding the digits cached by the base class.
        /// </summary>
        public override string Name
        {
            get { return "e"; }
        }

        public override string ToString()
        {
            return "e";
        }

        /// <summary>
        /// Redeclared so that overload resolution sees this as ConstantEulersNumber. A visitor that
        /// declares a more specific Visit overload can then handle it apart from other doubles.
        /// </summary>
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

        /// <summary>
        /// The constructor is private, so the shared instance is the only match.
        /// </summary>
        protected override bool Equals(ConstantValue constantValue)
        {
            return ReferenceEquals(constantValue, Instance);
        }
    }
}
