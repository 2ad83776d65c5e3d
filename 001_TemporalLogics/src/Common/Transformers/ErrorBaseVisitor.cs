using ZetaModelChecker.TemporalLogics.Common.Exceptions;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Common.Transformers
{
	/// <summary>
	/// Base visitor that throws an exception for every visit it is not made for.
	/// </summary>
	/// <typeparam name="ResultType">The return type of the visits.</typeparam>
	public abstract class ErrorBaseVisitor<ResultType> : IExpressionVisitor<ResultType>
	{
		/// <summary>
		/// Subclasses override only the overloads they handle; every other node kind throws
		/// InvalidVisitorException carrying the node and this visitor.
		/// </summary>
		public virtual ResultType Visit(AtomicProposition expression)
		{
			throw new InvalidVisitorException(expression, this);
		}

		public virtual ResultType Visit(Expression expression)
		{
			throw new InvalidVisitorException(expression, this);
		}

		public virtual ResultType Visit(UnaryOperator expression)
		{
			throw new InvalidVisitorException(expression, this);
		}

		public virtual ResultType Visit(BinaryOperator expression)
		{
			throw new InvalidVisitorException(expression, this);
		}
	}
}
