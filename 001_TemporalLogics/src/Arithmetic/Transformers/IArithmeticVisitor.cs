/*
 * Visitor over arithmetic nodes that adds one Visit overload per concrete node type to the generic
 * expression visitor. Negate, Power, Subtract and VariableReference cast a general visitor to this
 * interface in Accept. An implementation of this interface therefore receives those nodes by their
 * own type rather than as base operators or plain expressions.
 */
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Common.Transformers;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers
{
	public interface IArithmeticVisitor<TResult> : IExpressionVisitor<TResult>
	{
		TResult Visit(VariableReference expression);
		TResult Visit(Add expression);
		TResult Visit(Subtract expression);
		TResult Visit(Multiply expression);
		TResult Visit(Divide expression);
		TResult Visit(IntegerDivide expression);
		TResult Visit(Power expression);
		TResult Visit(Function expression);
		TResult Visit(ConstantIntegerValue expression);
		TResult Visit(ConstantDoubleValue expression);
		TResult Visit(ConstantBigNumberValue expression);
		TResult Visit(ConstantEulersNumber expression);
		TResult Visit(Negate expression);
	}
}
