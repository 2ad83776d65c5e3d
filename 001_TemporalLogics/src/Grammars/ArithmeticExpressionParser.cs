namespace ZetaModelChecker.TemporalLogics.Grammars
{
    using System;
    using System.Runtime.ConstrainedExecution;
    using System.Collections.Generic;
    using Antlr4.Runtime;
    using Antlr4.Runtime.Atn;
    using Antlr4.Runtime.Misc;
    using Antlr4.Runtime.Tree;
    using DFA = Antlr4.Runtime.Dfa.DFA;
    using IToken = Antlr4.Runtime.IToken;

    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
    [System.CLSCompliant(false)]
    public class ArithmeticExpressionParser : Parser
    {
        public const int
			LPAR=1, RPAR=2, ParamSep=3, PowerOp=4, MultOp=5, DivOp=6, FloorDivOp=7, 
			AddOp=8, MinusOp=9, NUMBER=10, DECIMAL=11, SCIENTIFIC=12, EULER=13, ID=14, 
			WS=15;
        public static readonly string[] tokenNames = {
			"<INVALID>", "'('", "')'", "','", "PowerOp", "'*'", "'/'", "'//'", "'+'", 
			"'-'", "NUMBER", "DECIMAL", "SCIENTIFIC", "EULER", "ID", "WS"
		};
        public const int
			RULE_expr = 0;
        public static readonly string[] ruleNames = {
			"expr"
		};

        public override string GrammarFileName { get { return "ArithmeticExpression.g4"; } }

        public override string[] TokenNames { get { return tokenNames; } }

        public override string[] RuleNames { get { return ruleNames; } }

        public override string SerializedAtn { get { return _serializedATN; } }

        public ArithmeticExpressionParser(ITokenStream input)
            : base(input)
        {
            _interp = new ParserATNSimulator(this,_ATN);
        }
        [RuleVersion(0)]
        public ExprContext expr()
        {
            return expr(0);
        }

        private ExprContext expr(int _p)
        {
            ParserRuleContext _parentctx = _ctx;
            int _parentState = State;
            ExprContext _localctx = new ExprContext(_ctx, _parentState);
            ExprContext _prevctx = _localctx;
            int _startState = 0;
            int _la;
            EnterRecursionRule(_localctx, 0, RULE_expr, _p);
            try
            {
                EnterOuterAlt(_localctx, 1);
                {
                    State = 23;
                    switch (Interpreter.AdaptivePredict(_input,1,_ctx))
                    {
                        case 1:
                            {
                                _localctx = new NegateContext(_localctx);
                                _ctx = _localctx;
                                _prevctx = _localctx;

                                State = 3;
                                Match(MinusOp);
                                State = 4;
                                ((NegateContext)_localctx).Expression = expr(7);
                            }
                            break;
                        case 2:
                            {
                                _localctx = new ParenthesizedExprContext(_localctx);
                                _ctx = _localctx;
                                _prevctx = _localctx;
                                State = 5;
                                Match(LPAR);
                                State = 6;
                                ((ParenthesizedExprContext)_localctx).Expression = expr(0);
                                State = 7;
                                Match(RPAR);
                            }
                            break;
                        case 3:
                            {
                                _localctx = new ConstantContext(_localctx);
                                _ctx = _localctx;
                                _prevctx = _localctx;
                                State = 9;
                                _la = _input.La(1);
                                if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << NUMBER) | (1L << DECIMAL) | (1L << SCIENTIFIC) | (1L << EULER))) != 0)) ) {
                                ErrorHandler.RecoverInline(this);
                                }
                                Consume();
                            }
                            break;
                        case 4:
                            {
                                _localctx = new FunctionContext(_localctx);
                                _ctx = _localctx;
                                _prevctx = _localctx;
                                State = 10;
                                Match(ID);
                                State = 11;
                                Match(LPAR);
                                State = 12;
                                ((FunctionContext)_localctx)._expr = expr(0);
                                ((FunctionContext)_localctx)._Expressions.Add(((FunctionContext)_localctx)._expr);
                                State = 17;
                                ErrorHandler.Sync(this);
                                _la = _input.La(1);
                                while (_la==ParamSep) {
                                    {
                                        {
                                            State = 13;
                                            Match(ParamSep);
                                            State = 14;
                                            ((FunctionContext)_localctx)._expr = expr(0);
                                            ((FunctionContext)_localctx)._Expressions.Add(((FunctionContext)_localctx)._expr);
                                        }
                                    }
                                    State = 19;
                                    ErrorHandler.Sync(this);
                                    _la = _input.La(1);
                                }
                                State = 20;
                                Match(RPAR);
                            }
                            break;
                        case 5:
                            {
                                _localctx = new VariableContext(_localctx);
                                _ctx = _localctx;
                                _prevctx = _localctx;
                                State = 22;
                                Match(ID);
                            }
                            break;
                    }
                    _ctx.stop = _input.Lt(-1);
                    State = 36;
                    ErrorHandler.Sync(this);
                    var alt = Interpreter.AdaptivePredict(_input,3,_ctx);
                    while ( alt!=2 && alt!=global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber ) {
                        if ( alt==1 ) {
                            if ( _parseListeners!=null ) TriggerExitRuleEvent();
                            _prevctx = _localctx;
                            {
                                State = 34;
                                switch ( Interpreter.AdaptivePredict(_input,2,_ctx) ) {
                                case 1:
                                    {
                                        _localctx = new ExponentiateContext(new ExprContext(_parentctx, _parentState));
                                        ((ExponentiateContext)_localctx).Base = _prevctx;
                                        PushNewRecursionContext(_localctx, _startState, RULE_expr);
                                        State = 25;
                                        if (!(Precpred(_ctx, 4))) throw new FailedPredicateException(this, "Precpred(_ctx, 4)");
                                        State = 26;
                                        Match(PowerOp);
                                        State = 27;
                                        ((ExponentiateContext)_localctx).Exponent = expr(4);
                                    }
                                    break;
                                case 2:
                                    {
                                        _localctx = new MultOrDivContext(new ExprContext(_parentctx, _parentState));
                                        ((MultOrDivContext)_localctx).LeftOperand = _prevctx;
                                        PushNewRecursionContext(_localctx, _startState, RULE_expr);
                                        State = 28;
                                        if (!(Precpred(_ctx, 3))) throw new FailedPredicateException(this, "Precpred(_ctx, 3)");
                                        State = 29;
                                        _la = _input.La(1);
                                        if ( !((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << MultOp) | (1L << DivOp) | (1L << FloorDivOp))) != 0)) ) {
                                        ErrorHandler.RecoverInline(this);
                                        }
                                        Consume();
                                        State = 30;
                                        ((MultOrDivContext)_localctx).RightOperand = expr(4);
                                    }
                                    break;
                                case 3:
                                    {
                                        _localctx = new AddOrSubtContext(new ExprContext(_parentctx, _parentState));
                                        ((AddOrSubtContext)_localctx).LeftOperand = _prevctx;
                                        PushNewRecursionContext(_localctx, _startState, RULE_expr);
                                        State = 31;
                                        if (!(Precpred(_ctx, 2))) throw new FailedPredicateException(this, "Precpred(_ctx, 2)");
                                        State = 32;
                                        _la = _input.La(1);
                                        if ( !(_la==AddOp || _la==MinusOp) ) {
                                        ErrorHandler.RecoverInline(this);
                                        }
                                        Consume();
                                        State = 33;
                                        ((AddOrSubtContext)_localctx).RightOperand = expr(3);
                                    }
                                    break;
                                }
                            } 
                        }
                        State = 38;
                        ErrorHandler.Sync(this);
                        alt = Interpreter.AdaptivePredict(_input,3,_ctx);
                    }
                }
            }
            catch (RecognitionException re) {
                _localctx.exception = re;
                ErrorHandler.ReportError(this, re);
                ErrorHandler.Recover(this, re);
            }
            finally {
                UnrollRecursionContexts(_parentctx);
            }
            return _localctx;
        }

        public override bool Sempred(RuleContext _localctx, int ruleIndex, int predIndex)
        {
            switch (ruleIndex) {
            case 0: return expr_sempred((ExprContext)_localctx, predIndex);
            }
            return true;
        }
        private bool expr_sempred(ExprContext _localctx, int predIndex)
        {
            switch (predIndex) {
            case 0: return Precpred(_ctx, 4);

            case 1: return Precpred(_ctx, 3);

            case 2: return Precpred(_ctx, 2);
            }
            return true;
        }

        public static readonly string _serializedATN = "\x3\xAF6F\x8320\x479D\xB75C\x4880\x1605\x191C\xAB37\x3\x11*\x4\x2\t\x2"+
		"\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3"+
		"\x2\x3\x2\a\x2\x12\n\x2\f\x2\xE\x2\x15\v\x2\x3\x2\x3\x2\x3\x2\x5\x2\x1A"+
		"\n\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\a\x2%\n\x2"+
		"\f\x2\xE\x2(\v\x2\x3\x2\x2\x2\x3\x2\x3\x2\x2\x2\x5\x3\x2\f\xF\x3\x2\a"+
		"\t\x3\x2\n\v\x30\x2\x19\x3\x2\x2\x2\x4\x5\b\x2\x1\x2\x5\x6\a\v\x2\x2\x6"+
		"\x1A\x5\x2\x2\n\a\b\a\x3\x2\x2\b\t\x5\x2\x2\x2\t\n\a\x4\x2\x2\n\x1A\x3"+
		"\x2\x2\x2\v\x1A\t\x2\x2\x2\f\r\a\x10\x2\x2\r\xE\a\x3\x2\x2\xE\x13\x5\x2"+
		"\x2\x2\xF\x10\a\x5\x2\x2\x10\x12\x5\x2\x2\x2\x11\xF\x3\x2\x2\x2\x12\x15"+
		"\x3\x2\x2\x2\x13\x11\x3\x2\x2\x2\x13\x14\x3\x2\x2\x2\x14\x16\x3\x2\x2"+
		"\x2\x15\x13\x3\x2\x2\x2\x16\x17\a\x4\x2\x2\x17\x1A\x3\x2\x2\x2\x18\x1A"+
		"\a\x10\x2\x2\x19\x4\x3\x2\x2\x2\x19\a\x3\x2\x2\x2\x19\v\x3\x2\x2\x2\x19"+
		"\f\x3\x2\x2\x2\x19\x18\x3\x2\x2\x2\x1A&\x3\x2\x2\x2\x1B\x1C\f\x6\x2\x2"+
		"\x1C\x1D\a\x6\x2\x2\x1D%\x5\x2\x2\x6\x1E\x1F\f\x5\x2\x2\x1F \t\x3\x2\x2"+
		" %\x5\x2\x2\x6!\"\f\x4\x2\x2\"#\t\x4\x2\x2#%\x5\x2\x2\x5$\x1B\x3\x2\x2"+
		"\x2$\x1E\x3\x2\x2\x2$!\x3\x2\x2\x2%(\x3\x2\x2\x2&$\x3\x2\x2\x2&\'\x3\x2"+
		"\x2\x2\'\x3\x3\x2\x2\x2(&\x3\x2\x2\x2\x6\x13\x19$&";
		public static readonly ATN _ATN =
			new ATNDeserializer().Deserialize(_serializedATN.ToCharArray());
		public class ExprContext : ParserRuleContext
		{
			public ExprContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			public ExprContext() { }
			public virtual void CopyFrom(ExprContext context)
			{
				base.CopyFrom(context);
			}
			public override int RuleIndex { get { return RULE_expr; } }
		}
		public class FunctionContext : ExprContext
		{
			public ExprContext _expr;
			public IList<ExprContext> _Expressions = new List<ExprContext>();
			public ITerminalNode ID() { return GetToken(ArithmeticExpressionParser.ID, 0); }
			public ITerminalNode LPAR() { return GetToken(ArithmeticExpressionParser.LPAR, 0); }
			public ITerminalNode RPAR() { return GetToken(ArithmeticExpressionParser.RPAR, 0); }
			public IReadOnlyList<ExprContext> expr() {
				return GetRuleContexts<ExprContext>();
			}
			public ExprContext expr(int i) {
				return GetRuleContext<ExprContext>(i);
			}
			public IReadOnlyList<ITerminalNode> ParamSep() { return GetTokens(ArithmeticExpressionParser.ParamSep); }
			public ITerminalNode ParamSep(int i) {
				return GetToken(ArithmeticExpressionParser.ParamSep, i);
			}
			public FunctionContext(ExprContext context) { CopyFrom(context); }
			public override void EnterRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.EnterFunction(this);
			}
			public override void ExitRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.ExitFunction(this);
			}
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
			{
				var typedVisitor = visitor as IArithmeticExpressionVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitFunction(this);
				else return visitor.VisitChildren(this);
			}
		}
		public class VariableContext : ExprContext
		{
			public ITerminalNode ID() { return GetToken(ArithmeticExpressionParser.ID, 0); }
			public VariableContext(ExprContext context) { CopyFrom(context); }
			public override void EnterRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.EnterVariable(this);
			}
			public override void ExitRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.ExitVariable(this);
			}
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
			{
				var typedVisitor = visitor as IArithmeticExpressionVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitVariable(this);
				else return visitor.VisitChildren(this);
			}
		}
		public class ConstantContext : ExprContext
		{
			public ITerminalNode DECIMAL() { return GetToken(ArithmeticExpressionParser.DECIMAL, 0); }
			public ITerminalNode EULER() { return GetToken(ArithmeticExpressionParser.EULER, 0); }
			public ITerminalNode SCIENTIFIC() { return GetToken(ArithmeticExpressionParser.SCIENTIFIC, 0); }
			public ITerminalNode NUMBER() { return GetToken(ArithmeticExpressionParser.NUMBER, 0); }
			public ConstantContext(ExprContext context) { CopyFrom(context); }
			public override void EnterRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.EnterConstant(this);
			}
			public override void ExitRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.ExitConstant(this);
			}
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
			{
				var typedVisitor = visitor as IArithmeticExpressionVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitConstant(this);
				else return visitor.VisitChildren(this);
			}
		}
		public class AddOrSubtContext : ExprContext
		{
			public ExprContext LeftOperand;
			public ExprContext RightOperand;
			public IReadOnlyList<ExprContext> expr() {
				return GetRuleContexts<ExprContext>();
			}
			public ExprContext expr(int i) {
				return GetRuleContext<ExprContext>(i);
			}
			public ITerminalNode AddOp() { return GetToken(ArithmeticExpressionParser.AddOp, 0); }
			public ITerminalNode MinusOp() { return GetToken(ArithmeticExpressionParser.MinusOp, 0); }
			public AddOrSubtContext(ExprContext context) { CopyFrom(context); }
			public override void EnterRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.EnterAddOrSubt(this);
			}
			public override void ExitRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.ExitAddOrSubt(this);
			}
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
			{
				var typedVisitor = visitor as IArithmeticExpressionVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitAddOrSubt(this);
				else return visitor.VisitChildren(this);
			}
		}
		public class ParenthesizedExprContext : ExprContext
		{
			public ExprContext Expression;
			public ITerminalNode LPAR() { return GetToken(ArithmeticExpressionParser.LPAR, 0); }
			public ExprContext expr() {
				return GetRuleContext<ExprContext>(0);
			}
			public ITerminalNode RPAR() { return GetToken(ArithmeticExpressionParser.RPAR, 0); }
			public ParenthesizedExprContext(ExprContext context) { CopyFrom(context); }
			public override void EnterRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.EnterParenthesizedExpr(this);
			}
			public override void ExitRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.ExitParenthesizedExpr(this);
			}
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
			{
				var typedVisitor = visitor as IArithmeticExpressionVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitParenthesizedExpr(this);
				else return visitor.VisitChildren(this);
			}
		}
		public class ExponentiateContext : ExprContext
		{
			public ExprContext Base;
			public ExprContext Exponent;
			public IReadOnlyList<ExprContext> expr() {
				return GetRuleContexts<ExprContext>();
			}
			public ExprContext expr(int i) {
				return GetRuleContext<ExprContext>(i);
			}
			public ITerminalNode PowerOp() { return GetToken(ArithmeticExpressionParser.PowerOp, 0); }
			public ExponentiateContext(ExprContext context) { CopyFrom(context); }
			public override void EnterRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.EnterExponentiate(this);
			}
			public override void ExitRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.ExitExponentiate(this);
			}
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
			{
				var typedVisitor = visitor as IArithmeticExpressionVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitExponentiate(this);
				else return visitor.VisitChildren(this);
			}
		}
		public class NegateContext : ExprContext
		{
			public ExprContext Expression;
			public ITerminalNode MinusOp() { return GetToken(ArithmeticExpressionParser.MinusOp, 0); }
			public ExprContext expr() {
				return GetRuleContext<ExprContext>(0);
			}
			public NegateContext(ExprContext context) { CopyFrom(context); }
			public override void EnterRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.EnterNegate(this);
			}
			public override void ExitRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.ExitNegate(this);
			}
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
			{
				var typedVisitor = visitor as IArithmeticExpressionVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitNegate(this);
				else return visitor.VisitChildren(this);
			}
		}
		public class MultOrDivContext : ExprContext
		{
			public ExprContext LeftOperand;
			public ExprContext RightOperand;
			public IReadOnlyList<ExprContext> expr() {
				return GetRuleContexts<ExprContext>();
			}
			public ExprContext expr(int i) {
				return GetRuleContext<ExprContext>(i);
			}
			public ITerminalNode MultOp() { return GetToken(ArithmeticExpressionParser.MultOp, 0); }
			public ITerminalNode DivOp() { return GetToken(ArithmeticExpressionParser.DivOp, 0); }
			public ITerminalNode FloorDivOp() { return GetToken(ArithmeticExpressionParser.FloorDivOp, 0); }
			public MultOrDivContext(ExprContext context) { CopyFrom(context); }
			public override void EnterRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.EnterMultOrDiv(this);
			}
			public override void ExitRule(IParseTreeListener listener)
			{
				var typedListener = listener as IArithmeticExpressionListener;
				if (typedListener != null) typedListener.ExitMultOrDiv(this);
			}
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
			{
				var typedVisitor = visitor as IArithmeticExpressionVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitMultOrDiv(this);
				else return visitor.VisitChildren(this);
			}
		}
    }
}
