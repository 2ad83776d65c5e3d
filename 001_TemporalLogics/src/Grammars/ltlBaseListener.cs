using System;
using System.Diagnostics.CodeAnalysis;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

namespace ZetaModelChecker.TemporalLogics.Grammars
{
    using System.CodeDom.Compiler;

    /// <summary>
    /// This class provides an empty implementation of <see cref="IltlListener"/>,
    /// which can be extended to create a listener which only needs to handle a subset
    /// of the available methods.
    /// </summary>
    [GeneratedCode("ANTLR", "4.3"), CLSCompliant(false)]
    public class ltlBaseListener : IltlListener
    {
        /// <summary>
        /// Enter a parse tree produced by the <c>weakNext</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterWeakNext(
            [NotNull] ltlParser.WeakNextContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>weakNext</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitWeakNext(
            [NotNull] ltlParser.WeakNextContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>globally</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterGlobally(
            [NotNull] ltlParser.GloballyContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>globally</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitGlobally(
            [NotNull] ltlParser.GloballyContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>or</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterOr([NotNull] ltlParser.OrContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>or</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitOr([NotNull] ltlParser.OrContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>implication</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterImplication(
            [NotNull] ltlParser.ImplicationContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>implication</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitImplication(
            [NotNull] ltlParser.ImplicationContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>exactProp</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterExactProp(
            [NotNull] ltlParser.ExactPropContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>exactProp</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitExactProp(
            [NotNull] ltlParser.ExactPropContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>not</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNot([NotNull] ltlParser.NotContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>not</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNot([NotNull] ltlParser.NotContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>parenthesizedLtl</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterParenthesizedLtl(
            [NotNull] ltlParser.ParenthesizedLtlContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>parenthesizedLtl</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitParenthesizedLtl(
            [NotNull] ltlParser.ParenthesizedLtlContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>equivalence</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterEquivalence(
            [NotNull] ltlParser.EquivalenceContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>equivalence</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitEquivalence(
            [NotNull] ltlParser.EquivalenceContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>and</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterAnd([NotNull] ltlParser.AndContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>and</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitAnd([NotNull] ltlParser.AndContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>next</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterNext([NotNull] ltlParser.NextContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>next</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitNext([NotNull] ltlParser.NextContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>future</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterFuture([NotNull] ltlParser.FutureContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>future</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitFuture([NotNull] ltlParser.FutureContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>xor</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterXor([NotNull] ltlParser.XorContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>xor</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitXor([NotNull] ltlParser.XorContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>inferredProp</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterInferredProp(
            [NotNull] ltlParser.InferredPropContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>inferredProp</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitInferredProp(
            [NotNull] ltlParser.InferredPropContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>proposition</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterProposition(
            [NotNull] ltlParser.PropositionContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>proposition</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitProposition(
            [NotNull] ltlParser.PropositionContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>release</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterRelease([NotNull] ltlParser.ReleaseContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>release</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitRelease([NotNull] ltlParser.ReleaseContext context)
        {
        }

        /// <summary>
        /// Enter a parse tree produced by the <c>until</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.
        /// </para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void EnterUntil([NotNull] ltlParser.UntilContext context)
        {
        }

        /// <summary>
        /// Exit a parse tree produced by the <c>until</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation does nothing.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        public virtual void ExitUntil([NotNull] ltlParser.UntilContext context)
        {
        }

        /// <summary>
        /// The default implementation does nothing.
        /// </summary>
        public virtual void EnterEveryRule([NotNull] ParserRuleContext context)
        {
        }

        /// <summary>
        /// The default implementation does nothing.
        /// </summary>
        public virtual void ExitEveryRule([NotNull] ParserRuleContext context)
        {
        }

        /// <summary>
        /// The default implementation does nothing.
        /// </summary>
        public virtual void VisitTerminal([NotNull] ITerminalNode node)
        {
        }

        /// <summary>
        /// The default implementation does nothing.
        /// </summary>
        public virtual void VisitErrorNode([NotNull] IErrorNode node)
        {
        }
    }
} // namespace ZetaModelChecker.TemporalLogics.Grammars
