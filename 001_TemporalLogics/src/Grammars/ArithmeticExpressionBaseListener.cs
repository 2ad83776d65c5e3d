namespace ZetaModelChecker.TemporalLogics.Grammars
{
    using Antlr4.Runtime.Misc;
    using IToken = Antlr4.Runtime.IToken;
    using ErrorNodeImpl = Antlr4.Runtime.Tree.ErrorNodeImpl;

    /// <summary>
    /// This class provides an empty implementation of <see cref="IArithmeticExpressionListener"/>,
    /// which can be extended to create a listener which only needs to handle a subset
    /// of the available methods.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
    [System.CLSCompliant(false)]
    public class ArithmeticExpressionBaseListener : IArithmeticExpressionListener {
        public virtual void EnterFunction([NotNull] ArithmeticExpressionParser.FunctionContext context) { }
        public virtual void ExitFunction([NotNull] ArithmeticExpressionParser.FunctionContext context) { }

        public virtual void EnterVariable([NotNull] ArithmeticExpressionParser.VariableContext context) { }
        public virtual void ExitVariable([NotNull] ArithmeticExpressionParser.VariableContext context) { }

        public virtual void EnterConstant([NotNull] ArithmeticExpressionParser.ConstantContext context) { }
        public virtual void ExitConstant([NotNull] ArithmeticExpressionParser.ConstantContext context) { }

        public virtual void EnterAddOrSubt([NotNull] ArithmeticExpressionParser.AddOrSubtContext context) { }
        public virtual void ExitAddOrSubt([NotNull] ArithmeticExpressionParser.AddOrSubtContext context) { }

        public virtual void EnterParenthesizedExpr([NotNull] ArithmeticExpressionParser.ParenthesizedExprContext context) { }
        public virtual void ExitParenthesizedExpr([NotNull] ArithmeticExpressionParser.ParenthesizedExprContext context) { }

        public virtual void EnterExponentiate([NotNull] ArithmeticExpressionParser.ExponentiateContext context) { }
        public virtual void ExitExponentiate([NotNull] ArithmeticExpressionParser.ExponentiateContext context) { }

        public virtual void EnterNegate([NotNull] ArithmeticExpressionParser.NegateContext context) { }
        public virtual void ExitNegate([NotNull] ArithmeticExpressionParser.NegateContext context) { }

        public virtual void EnterMultOrDiv([NotNull] ArithmeticExpressionParser.MultOrDivContext context) { }
        public virtual void ExitMultOrDiv([NotNull] ArithmeticExpressionParser.MultOrDivContext context) { }

        /// <inheritdoc/>
        /// <remarks>The default implementation does nothing.</remarks>
        public virtual void EnterEveryRule([NotNull] Antlr4.Runtime.ParserRuleContext context) { }
        /// <inheritdoc/>
        /// <remarks>The default implementation does nothing.</remarks>
        public virtual void ExitEveryRule([NotNull] Antlr4.Runtime.ParserRuleContext context) { }
        /// <inheritdoc/>
        /// <remarks>The default implementation does nothing.</remarks>
        public virtual void VisitTerminal([NotNull] Antlr4.Runtime.Tree.ITerminalNode node) { }
        /// <inheritdoc/>
        /// <remarks>The default implementation does nothing.</remarks>
        public virtual void VisitErrorNode([NotNull] Antlr4.Runtime.Tree.IErrorNode node) { }
    }
} // namespace ZetaModelChecker.TemporalLogics.Grammars
