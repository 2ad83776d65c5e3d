using System;
using Antlr4.Runtime.Misc;
using IParseTreeListener = Antlr4.Runtime.Tree.IParseTreeListener;

namespace ZetaModelChecker.TemporalLogics.Grammars
{
	/// <summary>
	/// This interface defines a complete listener for a parse tree produced by
	/// <see cref="ltlParser"/>.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
	[System.CLSCompliant(false)]
	public interface IltlListener : IParseTreeListener
	{
		/// <summary>
		/// Enter a parse tree produced by the <c>weakNext</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterWeakNext([NotNull] ltlParser.WeakNextContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>weakNext</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitWeakNext([NotNull] ltlParser.WeakNextContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>globally</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterGlobally([NotNull] ltlParser.GloballyContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>globally</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitGlobally([NotNull] ltlParser.GloballyContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>or</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterOr([NotNull] ltlParser.OrContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>or</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitOr([NotNull] ltlParser.OrContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>implication</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterImplication([NotNull] ltlParser.ImplicationContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>implication</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitImplication([NotNull] ltlParser.ImplicationContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>exactProp</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterExactProp([NotNull] ltlParser.ExactPropContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>exactProp</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitExactProp([NotNull] ltlParser.ExactPropContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>not</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterNot([NotNull] ltlParser.NotContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>not</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitNot([NotNull] ltlParser.NotContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>parenthesizedLtl</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterParenthesizedLtl([NotNull] ltlParser.ParenthesizedLtlContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>parenthesizedLtl</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitParenthesizedLtl([NotNull] ltlParser.ParenthesizedLtlContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>equivalence</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterEquivalence([NotNull] ltlParser.EquivalenceContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>equivalence</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitEquivalence([NotNull] ltlParser.EquivalenceContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>and</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterAnd([NotNull] ltlParser.AndContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>and</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitAnd([NotNull] ltlParser.AndContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>next</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterNext([NotNull] ltlParser.NextContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>next</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitNext([NotNull] ltlParser.NextContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>future</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterFuture([NotNull] ltlParser.FutureContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>future</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitFuture([NotNull] ltlParser.FutureContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>xor</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterXor([NotNull] ltlParser.XorContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>xor</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitXor([NotNull] ltlParser.XorContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>inferredProp</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterInferredProp([NotNull] ltlParser.InferredPropContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>inferredProp</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitInferredProp([NotNull] ltlParser.InferredPropContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>proposition</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterProposition([NotNull] ltlParser.PropositionContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>proposition</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitProposition([NotNull] ltlParser.PropositionContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>release</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterRelease([NotNull] ltlParser.ReleaseContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>release</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitRelease([NotNull] ltlParser.ReleaseContext context);

		/// <summary>
		/// Enter a parse tree produced by the <c>until</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void EnterUntil([NotNull] ltlParser.UntilContext context);
		/// <summary>
		/// Exit a parse tree produced by the <c>until</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
	void ExitUntil([NotNull] ltlParser.UntilContext context);
	}
}
