/*
 * Function extension that reports, for each function Type, whether it can compile it. It returns a
 * System.Linq.Expressions tree paired with whether the result is integer or double.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers.Compiler;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions
{
	public interface IFunctionCompiler : IFunctionExtension
	{
		bool CanCompileFunctionType(Type functionType);
		KeyValuePair<Expression, ResultType> CompileFunction(Function function, DotNetExpressionCompiler compiler);
	}
}
