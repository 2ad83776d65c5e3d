/*
 * Builds expression nodes for parsed variables. CanBuildVariable tests a name, BuildVariable takes
 * the parse context and parser, and BuiltVariableScope is a string naming this builder's scope.
 */
using ZetaModelChecker.TemporalLogics.Arithmetic.Transformers;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Grammars;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers
{
	public interface IVariableBuilder
	{
		string BuiltVariableScope { get; }
		bool CanBuildVariable(string name);
		Expression BuildVariable(ArithmeticExpressionParser.VariableContext variableContext, ArithmeticParser parser);
	}
}
