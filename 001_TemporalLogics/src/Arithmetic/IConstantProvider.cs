/*
 * Factory for constant expression nodes: fixed nodes for one, zero, minus one and E, plus nodes
 * wrapping any given double or integer.
 */
using System;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Arithmetic
{
	public interface IConstantProvider
	{
		Expression One();
		Expression Zero();
		Expression E();

		Expression MinusOne();
		Expression Value(Double value);
		Expression Value(Int32 value);
	}
}
