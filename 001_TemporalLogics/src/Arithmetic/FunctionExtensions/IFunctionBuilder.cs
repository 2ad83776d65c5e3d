/*
 * Function extension that reports through CanBuildFunction whether it handles a given name and
 * parameter count. BuildFunction turns a parsed function-call context into an expression node with
 * the ArithmeticParser.
 */
using System;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Grammars;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions
{
	public interface IFunctionBuilder : IFunctionExtension
	{
		bool CanBuildFunction(String name, Int32 numberOfParameters);
		Expression BuildFunction(ArithmeticExpressionParser.FunctionContext functionContext, ArithmeticParser parser);
	}
}
