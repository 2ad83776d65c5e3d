using System.Diagnostics.CodeAnalysis;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

namespace ZetaModelChecker.TemporalLogics.Grammars
{
    using System;
    using Antlr4.Runtime;
    using IToken = Antlr4.Runtime.IToken;
    using System.CodeDom.Compiler;

    /// <summary>
    /// This class provides an empty implementation of <see cref="IltlVisitor{Result}"/>,
    /// which can be extended to create a visitor which only needs to handle a subset
    /// of the available methods.
    /// </summary>
    /// <typeparam name="Result">
    /// The return type of the visit operation. Use <see cref="object"/> for
    /// operations with no return type.
    /// </typeparam>
    [GeneratedCode("ANTLR", "4.3"), CLSCompliant(false)]
    public class ltlBaseVisitor<Result> : AbstractParseTreeVisitor<Result>, IltlVisitor<Result>
    {
        /// <summary>
        /// Visit a parse tree produced by the <c>weakNext</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitWeakNext([NotNull] ltlParser.WeakNextContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>globally</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitGlobally([NotNull] ltlParser.GloballyContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>or</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitOr([NotNull] ltlParser.OrContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>implication</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitImplication([NotNull] ltlParser.ImplicationContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>exactProp</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitExactProp([NotNull] ltlParser.ExactPropContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>not</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitNot([NotNull] ltlParser.NotContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>parenthesizedLtl</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitParenthesizedLtl([NotNull] ltlParser.ParenthesizedLtlContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>equivalence</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitEquivalence([NotNull] ltlParser.EquivalenceContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>and</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitAnd([NotNull] ltlParser.AndContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>next</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitNext([NotNull] ltlParser.NextContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>future</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitFuture([NotNull] ltlParser.FutureContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>xor</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitXor([NotNull] ltlParser.XorContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>inferredProp</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitInferredProp([NotNull] ltlParser.InferredPropContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>proposition</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitProposition([NotNull] ltlParser.PropositionContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>release</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitRelease([NotNull] ltlParser.ReleaseContext context)
        {
            return VisitChildren(context);
        }

        /// <summary>
        /// Visit a parse tree produced by the <c>until</c>
        /// labeled alternative in <see cref="ltlParser.ltl"/>.
        /// <para>
        /// The default implementation returns the result of calling
        /// <see cref="AbstractParseTreeVisitor{Result}.VisitChildren(IRuleNode)"/>
        /// on <paramref name="context"/>.</para>
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        public virtual Result VisitUntil([NotNull] ltlParser.UntilContext context)
        {
            return VisitChildren(context);
        }
    }
} // namespace ZetaModelChecker.TemporalLogics.Grammars
