/*
 * Supplies expression-tree constants in two numeric flavours, each created on first use through a
 * thread-safe Lazy and then shared. A provider only stores six factory delegates, and each
 * interface method calls the matching one. The flavour therefore depends entirely on which
 * delegates the static initializers pass in.
 */
using System;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Arithmetic
{
	/// <summary>
	/// Concrete implementation of a contant provider for supporting double and
	/// high precision numbers.
	/// </summary>
	public class ConstantProvider : IConstantProvider
	{
		/// <summary>
		/// The double flavour returns the existing constant singletons and wraps arbitrary doubles
		/// and ints with ConstantValue.Create. Passing true makes the Lazy thread-safe, so
		/// concurrent first calls still build only one provider.
		/// </summary>
		private static readonly Lazy<IConstantProvider> DoubleInstance =
			new Lazy<IConstantProvider>(() => new ConstantProvider(
				() => ConstantOne.Instance,
				() => ConstantZero.Instance,
				() => ConstantEulersNumber.Instance,
				() => ConstantMinusOne.Instance,
				val => ConstantValue.Create(val),
				val => ConstantValue.Create(val)
			), true);

		/// <summary>
		/// EFloat.FromDouble converts the binary double exactly, so Value(0.1) wraps the full
		/// binary expansion of 0.1 rather than decimal 0.1.
		/// </summary>
		private static readonly Lazy<IConstantProvider> HighPrecisionInstance =
			new Lazy<IConstantProvider>(() => new ConstantProvider(
				() => ConstantBigOne.Instance,
				() => ConstantBigZero.Instance,
				() => ConstantBigEulersNumber.Instance,
				() => ConstantBigMinusOne.Instance,
				val => ConstantValue.Create(PeterO.Numbers.EFloat.FromDouble(val)),
				val => ConstantValue.Create(PeterO.Numbers.EFloat.FromInt32(val))
			), true);

		private readonly Func<Common.ExpressionTree.Expression> one;
		private readonly Func<Common.ExpressionTree.Expression> zero;
		private readonly Func<Common.ExpressionTree.Expression> e;
		private readonly Func<Common.ExpressionTree.Expression> minusOne;
		private readonly Func<double, Common.ExpressionTree.Expression> doubleVal;
		private readonly Func<int, Common.ExpressionTree.Expression> intVal;

		/// <summary>
		/// The delegates are not checked. A null one only fails when its method is called.
		/// </summary>
		internal ConstantProvider(
			Func<Common.ExpressionTree.Expression> one,
			Func<Common.ExpressionTree.Expression> zero,
			Func<Common.ExpressionTree.Expression> e,
			Func<Common.ExpressionTree.Expression> minusOne,
			Func<double, Common.ExpressionTree.Expression> doubleVal,
			Func<int, Common.ExpressionTree.Expression> intVal
			)
		{
			this.one = one;
			this.zero = zero;
			this.e = e;
			this.minusOne = minusOne;
			this.doubleVal = doubleVal;
			this.intVal = intVal;
		}

		/// <summary>
		/// Returns the provider for double precision constants.
		/// </summary>
		public static IConstantProvider Double
		{
			get { return DoubleInstance.Value; }
		}

		/// <summary>
		/// Returns the provider for high precision constants.
		/// </summary>
		public static IConstantProvider HighPrecision
		{
			get { return HighPrecisionInstance.Value; }
		}

		// IConstantProvider Members

		public Common.ExpressionTree.Expression One()
		{
			// The delegate runs on every call, so each caller receives whatever it returns, here
			// the shared singleton.
			return one();
		}

		public Common.ExpressionTree.Expression Zero()
		{
			return zero();
		}

		public Common.ExpressionTree.Expression E()
		{
			return e();
		}

		public Common.ExpressionTree.Expression MinusOne()
		{
			return minusOne();
		}

		public Common.ExpressionTree.Expression Value(double value)
		{
			return doubleVal(value);
		}

		public Common.ExpressionTree.Expression Value(int value)
		{
			return intVal(value);
		}
	}
}
