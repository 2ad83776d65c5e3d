/*
 * Function extension that reports, for each function Type, whether it can evaluate it. It returns
 * the evaluated Expression for a Function node using the supplied
 * EvaluateConstantExpressionsVisitor.
 */
using System;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions
{
	public interface IFunctionEvaluator : IFunctionExtension
	{
		bool CanEvaluateFunctionType(Type functionType);
		Expression EvaluateFunction(Function function, EvaluateConstantExpressionsVisitor visitor);
	}
}
