using System;
using Antlr4.Runtime.Misc;
using IParseTreeListener = Antlr4.Runtime.Tree.IParseTreeListener;

namespace ZetaModelChecker.TemporalLogics.Grammars
{
	/// <summary>
	/// This interface defines a complete listener for a parse tree produced by
	/// <see cref="ArithmeticExpressionParser"/>.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
	[System.CLSCompliant(false)]
	public interface IArithmeticExpressionListener : IParseTreeListener
	{
		/// <summary>
		/// Enter a parse tree produced by <see cref="ArithmeticExpressionParser.function"/>.
		/// </summary>
	void EnterFunction([NotNull] ArithmeticExpressionParser.FunctionContext context);
		/// <summary>
		/// Exit a parse tree produced by <see cref="ArithmeticExpressionParser.function"/>.
		/// </summary>
	void ExitFunction([NotNull] ArithmeticExpressionParser.FunctionContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>variable</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
	void EnterVariable([NotNull] ArithmeticExpressionParser.VariableContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>variable</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
	void ExitVariable([NotNull] ArithmeticExpressionParser.VariableContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>constant</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
	void EnterConstant([NotNull] ArithmeticExpressionParser.ConstantContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>constant</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
	void ExitConstant([NotNull] ArithmeticExpressionParser.ConstantContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>addOrSubt</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
	void EnterAddOrSubt([NotNull] ArithmeticExpressionParser.AddOrSubtContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>addOrSubt</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
	void ExitAddOrSubt([NotNull] ArithmeticExpressionParser.AddOrSubtContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>parenthesizedExpr</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
	void EnterParenthesizedExpr([NotNull] ArithmeticExpressionParser.ParenthesizedExprContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>parenthesizedExpr</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
	void ExitParenthesizedExpr([NotNull] ArithmeticExpressionParser.ParenthesizedExprContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>exponentiate</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
	void EnterExponentiate([NotNull] ArithmeticExpressionParser.ExponentiateContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>exponentiate</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
	void ExitExponentiate([NotNull] ArithmeticExpressionParser.ExponentiateContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>negate</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
	void EnterNegate([NotNull] ArithmeticExpressionParser.NegateContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>negate</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
	void ExitNegate([NotNull] ArithmeticExpressionParser.NegateContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>multOrDiv</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
	void EnterMultOrDiv([NotNull] ArithmeticExpressionParser.MultOrDivContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>multOrDiv</c>
		/// labeled alternative in <see cref="ArithmeticExpressionParser.mathExpression"/>.
		/// </summary>
	void ExitMultOrDiv([NotNull] ArithmeticExpressionParser.MultOrDivContext context);
	}
}
