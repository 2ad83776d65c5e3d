using System;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

namespace ZetaModelChecker.TemporalLogics.Grammars
{
	/// <summary>
	/// This interface defines a complete generic visitor for a parse tree produced
	/// by <see cref="ArithmeticExpressionParser"/>.
	/// </summary>
	/// <typeparam name="Result">The return type of the visit operation.</typeparam>
	[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
	[System.CLSCompliant(false)]
	public interface IArithmeticExpressionVisitor<Result> : IParseTreeVisitor<Result>
	{
		/// <summary>
		/// Visit a parse tree produced by <see cref="ArithmeticExpressionParser.function"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitFunction([NotNull] ArithmeticExpressionParser.FunctionContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>variable</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitVariable([NotNull] ArithmeticExpressionParser.VariableContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>constant</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitConstant([NotNull] ArithmeticExpressionParser.ConstantContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>addOrSubt</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitAddOrSubt([NotNull] ArithmeticExpressionParser.AddOrSubtContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>parenthesizedExpr</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitParenthesizedExpr([NotNull] ArithmeticExpressionParser.ParenthesizedExprContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>exponentiate</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitExponentiate([NotNull] ArithmeticExpressionParser.ExponentiateContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>negate</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitNegate([NotNull] ArithmeticExpressionParser.NegateContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>multOrDiv</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitMultOrDiv([NotNull] ArithmeticExpressionParser.MultOrDivContext context);
	}
}
