/*
 * An exception whose message names the visitor's type, the expression's text and the expression's
 * type; a null argument throws from GetType before the message is built.
 */
using System;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Common.Exceptions
{
	public class InvalidVisitorException : Exception
	{
		public InvalidVisitorException(Expression expression, Object visitor)
			: base(String.Format("The visitor {0} cannot visit the expression {1} ({2})", visitor.GetType().Name, expression, expression.GetType().Name))
		{
		}
	}
}
