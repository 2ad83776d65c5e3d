/*
 * Function extension that reports, for each function Type, whether it handles derivation. It
 * returns the derived Expression for a Function node using the supplied DerivateExpressionVisitor.
 */
using System;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions
{
	public interface IFunctionDerivator : IFunctionExtension
	{
		bool CanDerivateFunctionType(Type functionType);
		Expression DerivateFunction(Function function, DerivateExpressionVisitor visitor);
	}
}
