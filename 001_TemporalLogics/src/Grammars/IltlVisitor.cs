using System;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

namespace ZetaModelChecker.TemporalLogics.Grammars
{
	/// <summary>
	/// This interface defines a complete generic visitor for a parse tree produced
	/// by <see cref="ltlParser"/>.
	/// </summary>
	/// <typeparam name="Result">The return type of the visit operation.</typeparam>
	[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
	[System.CLSCompliant(false)]
	public interface IltlVisitor<Result> : IParseTreeVisitor<Result>
	{
		/// <summary>
		/// Visit a parse tree produced by the <c>weakNext</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitWeakNext([NotNull] ltlParser.WeakNextContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>globally</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitGlobally([NotNull] ltlParser.GloballyContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>or</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitOr([NotNull] ltlParser.OrContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>implication</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitImplication([NotNull] ltlParser.ImplicationContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>exactProp</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitExactProp([NotNull] ltlParser.ExactPropContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>not</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitNot([NotNull] ltlParser.NotContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>parenthesizedLtl</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitParenthesizedLtl([NotNull] ltlParser.ParenthesizedLtlContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>equivalence</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitEquivalence([NotNull] ltlParser.EquivalenceContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>and</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitAnd([NotNull] ltlParser.AndContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>next</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitNext([NotNull] ltlParser.NextContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>future</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitFuture([NotNull] ltlParser.FutureContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>xor</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitXor([NotNull] ltlParser.XorContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>inferredProp</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitInferredProp([NotNull] ltlParser.InferredPropContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>proposition</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitProposition([NotNull] ltlParser.PropositionContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>release</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitRelease([NotNull] ltlParser.ReleaseContext context);

		/// <summary>
		/// Visit a parse tree produced by the <c>until</c>
		/// labeled alternative in <see cref="ltlParser.formula"/>.
		/// </summary>
		/// <return>The visitor result.</return>
	Result VisitUntil([NotNull] ltlParser.UntilContext context);
	}
}
