/*
 * Helpers used by the compiler: casts between int and double Linq nodes, and tagging a node with
 * its ResultType so visitors can decide whether to widen operands.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers.Compiler
{
    public static class LinqExpressionExtensions
    {
        public static Expression ConvertToDouble(this Expression expression)
        {
            return Expression.Convert(expression, typeof (double));
        }

        public static Expression ConvertToInteger(this Expression expression)
        {
            // Conversion to int truncates toward zero, so 3.75 becomes 3 and -3.75 becomes -3.
            return Expression.Convert(expression, typeof (int));
        }

        public static KeyValuePair<Expression, ResultType> IntegerResult(this Expression expression)
        {
            return new KeyValuePair<Expression, ResultType>(expression, ResultType.Integer);
        }

        public static KeyValuePair<Expression, ResultType> DoubleResult(this Expression expression)
        {
            return new KeyValuePair<Expression, ResultType>(expression, ResultType.Double);
        }

    }
}
