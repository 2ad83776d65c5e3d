using System;
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

namespace ZetaModelChecker.TemporalLogics.Grammars {
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.3")]
[System.CLSCompliant(false)]
public class ltlParser : Parser {
	public const int
		ExactProposition=1, ReleaseOp=2, UntilOp=3, ImplicationOp=4, EquivalenceOp=5, 
		XorOp=6, OrOp=7, AndOp=8, WeakNextOp=9, NextOp=10, FutureOp=11, GloballyOp=12, 
		NotOp=13, LPAR=14, RPAR=15, WS=16, Unknown=17;
	public static readonly string[] tokenNames = {
		"<INVALID>", "ExactProposition", "ReleaseOp", "'U'", "ImplicationOp", 
		"EquivalenceOp", "XorOp", "OrOp", "AndOp", "WeakNextOp", "NextOp", "FutureOp", 
		"GloballyOp", "NotOp", "'('", "')'", "WS", "Unknown"
	};
	public const int
		RULE_ltl = 0, RULE_atomicProposition = 1;
	public static readonly string[] ruleNames = {
		"ltl", "atomicProposition"
	};

	public override string GrammarFileName { get { return "ltl.g4"; } }

	public override string[] TokenNames { get { return tokenNames; } }

	public override string[] RuleNames { get { return ruleNames; } }

	public override string SerializedAtn { get { return _serializedATN; } }

	public ltlParser(ITokenStream input)
		: base(input)
	{
		_interp = new ParserATNSimulator(this,_ATN);
	}
	[RuleVersion(0)]
	public LtlContext ltl() {
		return ltl(0);
	}

	private LtlContext ltl(int _p) {
		ParserRuleContext _parentctx = _ctx;
		int _parentState = State;
		LtlContext _localctx = new LtlContext(_ctx, _parentState);
		LtlContext _prevctx = _localctx;
		int _startState = 0;
		EnterRecursionRule(_localctx, 0, RULE_ltl, _p);
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 20;
			switch (_input.La(1)) {
			case NotOp:
				{
				_localctx = new NotContext(_localctx);
				_ctx = _localctx;
				_prevctx = _localctx;

				State = 5; Match(NotOp);
				State = 6; ((NotContext)_localctx).Operand = ltl(GloballyOp);
				}
				break;
			case WeakNextOp:
				{
				_localctx = new WeakNextContext(_localctx);
				_ctx = _localctx;
				_prevctx = _localctx;
				State = 7; Match(WeakNextOp);
				State = 8; ((WeakNextContext)_localctx).Operand = ltl(FutureOp);
				}
				break;
			case NextOp:
				{
				_localctx = new NextContext(_localctx);
				_ctx = _localctx;
				_prevctx = _localctx;
				State = 9; Match(NextOp);
				State = 10; ((NextContext)_localctx).Operand = ltl(NextOp);
				}
				break;
			case FutureOp:
				{
				_localctx = new FutureContext(_localctx);
				_ctx = _localctx;
				_prevctx = _localctx;
				State = 11; Match(FutureOp);
				State = 12; ((FutureContext)_localctx).Operand = ltl(WeakNextOp);
				}
				break;
			case GloballyOp:
				{
				_localctx = new GloballyContext(_localctx);
				_ctx = _localctx;
				_prevctx = _localctx;
				State = 13; Match(GloballyOp);
				State = 14; ((GloballyContext)_localctx).Operand = ltl(AndOp);
				}
				break;
			case LPAR:
				{
				_localctx = new ParenthesizedLtlContext(_localctx);
				_ctx = _localctx;
				_prevctx = _localctx;
				State = 15; Match(LPAR);
				State = 16; ((ParenthesizedLtlContext)_localctx).Expression = ltl(0);
				State = 17; Match(RPAR);
				}
				break;
			case ExactProposition:
			case Unknown:
				{
				_localctx = new PropositionContext(_localctx);
				_ctx = _localctx;
				_prevctx = _localctx;
				State = 19; ((PropositionContext)_localctx).Proposition = atomicProposition();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
			_ctx.stop = _input.Lt(-1);
			State = 45;
			_errHandler.Sync(this);
			_alt = Interpreter.AdaptivePredict(_input,2,_ctx);
			while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber ) {
				if ( _alt==1 ) {
					if ( _parseListeners!=null ) TriggerExitRuleEvent();
					_prevctx = _localctx;
					{
					State = 43;
					switch ( Interpreter.AdaptivePredict(_input,1,_ctx) ) {
					case 1:
						{
						_localctx = new ReleaseContext(new LtlContext(_parentctx, _parentState));
						((ReleaseContext)_localctx).LeftOperand = _prevctx;
						PushNewRecursionContext(_localctx, _startState, RULE_ltl);
						State = 22;
						if (!(Precpred(_ctx, 7))) throw new FailedPredicateException(this, "Precpred(_ctx, 7)");
						State = 23; Match(ReleaseOp);
						State = 24; ((ReleaseContext)_localctx).RightOperand = ltl(7);
						}
						break;

					case 2:
						{
						_localctx = new UntilContext(new LtlContext(_parentctx, _parentState));
						((UntilContext)_localctx).LeftOperand = _prevctx;
						PushNewRecursionContext(_localctx, _startState, RULE_ltl);
						State = 25;
						if (!(Precpred(_ctx, 6))) throw new FailedPredicateException(this, "Precpred(_ctx, 6)");
						State = 26; Match(UntilOp);
						State = 27; ((UntilContext)_localctx).RightOperand = ltl(6);
						}
						break;

					case 3:
						{
						_localctx = new AndContext(new LtlContext(_parentctx, _parentState));
						((AndContext)_localctx).LeftOperand = _prevctx;
						PushNewRecursionContext(_localctx, _startState, RULE_ltl);
						State = 28;
						if (!(Precpred(_ctx, 5))) throw new FailedPredicateException(this, "Precpred(_ctx, 5)");
						State = 29; Match(AndOp);
						State = 30; ((AndContext)_localctx).RightOperand = ltl(6);
						}
						break;

					case 4:
						{
						_localctx = new OrContext(new LtlContext(_parentctx, _parentState));
						((OrContext)_localctx).LeftOperand = _prevctx;
						PushNewRecursionContext(_localctx, _startState, RULE_ltl);
						State = 31;
						if (!(Precpred(_ctx, 4))) throw new FailedPredicateException(this, "Precpred(_ctx, 4)");
						State = 32; Match(OrOp);
						State = 33; ((OrContext)_localctx).RightOperand = ltl(5);
						}
						break;

					case 5:
						{
						_localctx = new XorContext(new LtlContext(_parentctx, _parentState));
						((XorContext)_localctx).LeftOperand = _prevctx;
						PushNewRecursionContext(_localctx, _startState, RULE_ltl);
						State = 34;
						if (!(Precpred(_ctx, 3))) throw new FailedPredicateException(this, "Precpred(_ctx, 3)");
						State = 35; Match(XorOp);
						State = 36; ((XorContext)_localctx).RightOperand = ltl(4);
						}
						break;

					case 6:
						{
						_localctx = new EquivalenceContext(new LtlContext(_parentctx, _parentState));
						((EquivalenceContext)_localctx).LeftOperand = _prevctx;
						PushNewRecursionContext(_localctx, _startState, RULE_ltl);
						State = 37;
						if (!(Precpred(_ctx, 2))) throw new FailedPredicateException(this, "Precpred(_ctx, 2)");
						State = 38; Match(EquivalenceOp);
						State = 39; ((EquivalenceContext)_localctx).RightOperand = ltl(2);
						}
						break;

					case 7:
						{
						_localctx = new ImplicationContext(new LtlContext(_parentctx, _parentState));
						((ImplicationContext)_localctx).LeftOperand = _prevctx;
						PushNewRecursionContext(_localctx, _startState, RULE_ltl);
						State = 40;
						if (!(Precpred(_ctx, 1))) throw new FailedPredicateException(this, "Precpred(_ctx, 1)");
						State = 41; Match(ImplicationOp);
						State = 42; ((ImplicationContext)_localctx).RightOperand = ltl(1);
						}
						break;
					}
					} 
				}
				State = 47;
				_errHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(_input,2,_ctx);
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			UnrollRecursionContexts(_parentctx);
		}
		return _localctx;
	}

	public class LtlContext : ParserRuleContext {
		public LtlContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_ltl; } }

		public LtlContext() { }
		public virtual void CopyFrom(LtlContext context) {
			base.CopyFrom(context);
		}
	}
	public class WeakNextContext : LtlContext {
		public LtlContext Operand;
		public LtlContext ltl() {
			return GetRuleContext<LtlContext>(0);
		}
		public ITerminalNode WeakNextOp() { return GetToken(ltlParser.WeakNextOp, 0); }
		public WeakNextContext(LtlContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterWeakNext(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitWeakNext(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitWeakNext(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class GloballyContext : LtlContext {
		public LtlContext Operand;
		public ITerminalNode GloballyOp() { return GetToken(ltlParser.GloballyOp, 0); }
		public LtlContext ltl() {
			return GetRuleContext<LtlContext>(0);
		}
		public GloballyContext(LtlContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterGlobally(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitGlobally(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitGlobally(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class OrContext : LtlContext {
		public LtlContext LeftOperand;
		public LtlContext RightOperand;
		public ITerminalNode OrOp() { return GetToken(ltlParser.OrOp, 0); }
		public IReadOnlyList<LtlContext> ltl() {
			return GetRuleContexts<LtlContext>();
		}
		public LtlContext ltl(int i) {
			return GetRuleContext<LtlContext>(i);
		}
		public OrContext(LtlContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterOr(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitOr(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitOr(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class ImplicationContext : LtlContext {
		public LtlContext LeftOperand;
		public LtlContext RightOperand;
		public IReadOnlyList<LtlContext> ltl() {
			return GetRuleContexts<LtlContext>();
		}
		public LtlContext ltl(int i) {
			return GetRuleContext<LtlContext>(i);
		}
		public ITerminalNode ImplicationOp() { return GetToken(ltlParser.ImplicationOp, 0); }
		public ImplicationContext(LtlContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterImplication(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitImplication(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitImplication(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class NotContext : LtlContext {
		public LtlContext Operand;
		public ITerminalNode NotOp() { return GetToken(ltlParser.NotOp, 0); }
		public LtlContext ltl() {
			return GetRuleContext<LtlContext>(0);
		}
		public NotContext(LtlContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterNot(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitNot(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitNot(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class ParenthesizedLtlContext : LtlContext {
		public LtlContext Expression;
		public ITerminalNode LPAR() { return GetToken(ltlParser.LPAR, 0); }
		public LtlContext ltl() {
			return GetRuleContext<LtlContext>(0);
		}
		public ITerminalNode RPAR() { return GetToken(ltlParser.RPAR, 0); }
		public ParenthesizedLtlContext(LtlContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterParenthesizedLtl(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitParenthesizedLtl(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitParenthesizedLtl(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class EquivalenceContext : LtlContext {
		public LtlContext LeftOperand;
		public LtlContext RightOperand;
		public ITerminalNode EquivalenceOp() { return GetToken(ltlParser.EquivalenceOp, 0); }
		public IReadOnlyList<LtlContext> ltl() {
			return GetRuleContexts<LtlContext>();
		}
		public LtlContext ltl(int i) {
			return GetRuleContext<LtlContext>(i);
		}
		public EquivalenceContext(LtlContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterEquivalence(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitEquivalence(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitEquivalence(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class AndContext : LtlContext {
		public LtlContext LeftOperand;
		public LtlContext RightOperand;
		public ITerminalNode AndOp() { return GetToken(ltlParser.AndOp, 0); }
		public IReadOnlyList<LtlContext> ltl() {
			return GetRuleContexts<LtlContext>();
		}
		public LtlContext ltl(int i) {
			return GetRuleContext<LtlContext>(i);
		}
		public AndContext(LtlContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterAnd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitAnd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAnd(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class NextContext : LtlContext {
		public LtlContext Operand;
		public ITerminalNode NextOp() { return GetToken(ltlParser.NextOp, 0); }
		public LtlContext ltl() {
			return GetRuleContext<LtlContext>(0);
		}
		public NextContext(LtlContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterNext(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitNext(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitNext(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class FutureContext : LtlContext {
		public LtlContext Operand;
		public LtlContext ltl() {
			return GetRuleContext<LtlContext>(0);
		}
		public ITerminalNode FutureOp() { return GetToken(ltlParser.FutureOp, 0); }
		public FutureContext(LtlContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterFuture(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitFuture(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitFuture(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class XorContext : LtlContext {
		public LtlContext LeftOperand;
		public LtlContext RightOperand;
		public IReadOnlyList<LtlContext> ltl() {
			return GetRuleContexts<LtlContext>();
		}
		public LtlContext ltl(int i) {
			return GetRuleContext<LtlContext>(i);
		}
		public ITerminalNode XorOp() { return GetToken(ltlParser.XorOp, 0); }
		public XorContext(LtlContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterXor(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitXor(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitXor(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class PropositionContext : LtlContext {
		public AtomicPropositionContext Proposition;
		public AtomicPropositionContext atomicProposition() {
			return GetRuleContext<AtomicPropositionContext>(0);
		}
		public PropositionContext(LtlContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterProposition(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitProposition(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitProposition(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class ReleaseContext : LtlContext {
		public LtlContext LeftOperand;
		public LtlContext RightOperand;
		public ITerminalNode ReleaseOp() { return GetToken(ltlParser.ReleaseOp, 0); }
		public IReadOnlyList<LtlContext> ltl() {
			return GetRuleContexts<LtlContext>();
		}
		public LtlContext ltl(int i) {
			return GetRuleContext<LtlContext>(i);
		}
		public ReleaseContext(LtlContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterRelease(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitRelease(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitRelease(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class UntilContext : LtlContext {
		public LtlContext LeftOperand;
		public LtlContext RightOperand;
		public IReadOnlyList<LtlContext> ltl() {
			return GetRuleContexts<LtlContext>();
		}
		public LtlContext ltl(int i) {
			return GetRuleContext<LtlContext>(i);
		}
		public ITerminalNode UntilOp() { return GetToken(ltlParser.UntilOp, 0); }
		public UntilContext(LtlContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterUntil(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitUntil(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitUntil(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AtomicPropositionContext : ParserRuleContext {
		public AtomicPropositionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_atomicProposition; } }

		public AtomicPropositionContext() { }
		public virtual void CopyFrom(AtomicPropositionContext context) {
			base.CopyFrom(context);
		}
	}
	public class ExactPropContext : AtomicPropositionContext {
		public IToken Proposition;
		public ITerminalNode ExactProposition() { return GetToken(ltlParser.ExactProposition, 0); }
		public ExactPropContext(AtomicPropositionContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterExactProp(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitExactProp(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitExactProp(this);
			else return visitor.VisitChildren(this);
		}
	}
	public class InferredPropContext : AtomicPropositionContext {
		public IToken _Unknown;
		public IList<IToken> _Proposition = new List<IToken>();
		public IReadOnlyList<ITerminalNode> Unknown() { return GetTokens(ltlParser.Unknown); }
		public ITerminalNode Unknown(int i) {
			return GetToken(ltlParser.Unknown, i);
		}
		public InferredPropContext(AtomicPropositionContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.EnterInferredProp(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IltlListener typedListener = listener as IltlListener;
			if (typedListener != null) typedListener.ExitInferredProp(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IltlVisitor<TResult> typedVisitor = visitor as IltlVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitInferredProp(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public AtomicPropositionContext atomicProposition() {
		AtomicPropositionContext _localctx = new AtomicPropositionContext(_ctx, State);
		EnterRule(_localctx, 2, RULE_atomicProposition);
		try {
			int _alt;
			State = 54;
			switch (_input.La(1)) {
			case ExactProposition:
				_localctx = new ExactPropContext(_localctx);
				EnterOuterAlt(_localctx, 1);
				{
				State = 48; ((ExactPropContext)_localctx).Proposition = Match(ExactProposition);
				}
				break;
			case Unknown:
				_localctx = new InferredPropContext(_localctx);
				EnterOuterAlt(_localctx, 2);
				{
				State = 50;
				_errHandler.Sync(this);
				_alt = 2;
				do {
					switch (_alt) {
					case 2:
						{
						{
						State = 49;
						((InferredPropContext)_localctx)._Unknown = Match(Unknown);
						((InferredPropContext)_localctx)._Proposition.Add(((InferredPropContext)_localctx)._Unknown);
						}
						}
						break;
					default:
						throw new NoViableAltException(this);
					}
					State = 52;
					_errHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(_input,3,_ctx);
				} while ( _alt!=1 && _alt!=global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber );
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public override bool Sempred(RuleContext _localctx, int ruleIndex, int predIndex) {
		switch (ruleIndex) {
		case 0: return ltl_sempred((LtlContext)_localctx, predIndex);
		}
		return true;
	}
	private bool ltl_sempred(LtlContext _localctx, int predIndex) {
		switch (predIndex) {
		case 0: return Precpred(_ctx, 7);

		case 1: return Precpred(_ctx, 6);

		case 2: return Precpred(_ctx, 5);

		case 3: return Precpred(_ctx, 4);

		case 4: return Precpred(_ctx, 3);

		case 5: return Precpred(_ctx, 2);

		case 6: return Precpred(_ctx, 1);
		}
		return true;
	}

	public static readonly string _serializedATN =
"\x3\xAF6F\x8320\x479D\xB75C\x4880\x1605\x191C\xAB37\x3\x13;\x4\x2\t\x2"+
		"\x4\x3\t\x3\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2"+
		"\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x5\x2\x17\n\x2\x3\x2\x3\x2\x3\x2"+
		"\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3"+
		"\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\a\x2.\n\x2\f\x2\xE\x2\x31\v\x2"+
		"\x3\x3\x3\x3\x6\x3\x35\n\x3\r\x3\xE\x3\x36\x5\x3\x39\n\x3\x3\x3\x3\x36"+
		"\x2\x3\x2\x4\x2\x2\x4\x2\x2\x2G\x2\x16\x3\x2\x2\x2\x4\x38\x3\x2\x2\x2"+
		"\x6\a\b\x2\x1\x2\a\b\a\xF\x2\x2\b\x17\x5\x2\x2\x10\t\n\a\v\x2\x2\n\x17"+
		"\x5\x2\x2\xF\v\f\a\f\x2\x2\f\x17\x5\x2\x2\xE\r\xE\a\r\x2\x2\xE\x17\x5"+
		"\x2\x2\r\xF\x10\a\xE\x2\x2\x10\x17\x5\x2\x2\f\x11\x12\a\x10\x2\x2\x12"+
		"\x13\x5\x2\x2\x2\x13\x14\a\x11\x2\x2\x14\x17\x3\x2\x2\x2\x15\x17\x5\x4"+
		"\x3\x2\x16\x6\x3\x2\x2\x2\x16\t\x3\x2\x2\x2\x16\v\x3\x2\x2\x2\x16\r\x3"+
		"\x2\x2\x2\x16\xF\x3\x2\x2\x2\x16\x11\x3\x2\x2\x2\x16\x15\x3\x2\x2\x2\x17"+
		"/\x3\x2\x2\x2\x18\x19\f\t\x2\x2\x19\x1A\a\x4\x2\x2\x1A.\x5\x2\x2\t\x1B"+
		"\x1C\f\b\x2\x2\x1C\x1D\a\x5\x2\x2\x1D.\x5\x2\x2\b\x1E\x1F\f\a\x2\x2\x1F"+
		" \a\n\x2\x2 .\x5\x2\x2\b!\"\f\x6\x2\x2\"#\a\t\x2\x2#.\x5\x2\x2\a$%\f\x5"+
		"\x2\x2%&\a\b\x2\x2&.\x5\x2\x2\x6\'(\f\x4\x2\x2()\a\a\x2\x2).\x5\x2\x2"+
		"\x4*+\f\x3\x2\x2+,\a\x6\x2\x2,.\x5\x2\x2\x3-\x18\x3\x2\x2\x2-\x1B\x3\x2"+
		"\x2\x2-\x1E\x3\x2\x2\x2-!\x3\x2\x2\x2-$\x3\x2\x2\x2-\'\x3\x2\x2\x2-*\x3"+
		"\x2\x2\x2.\x31\x3\x2\x2\x2/-\x3\x2\x2\x2/\x30\x3\x2\x2\x2\x30\x3\x3\x2"+
		"\x2\x2\x31/\x3\x2\x2\x2\x32\x39\a\x3\x2\x2\x33\x35\a\x13\x2\x2\x34\x33"+
		"\x3\x2\x2\x2\x35\x36\x3\x2\x2\x2\x36\x37\x3\x2\x2\x2\x36\x34\x3\x2\x2"+
		"\x2\x37\x39\x3\x2\x2\x2\x38\x32\x3\x2\x2\x2\x38\x34\x3\x2\x2\x2\x39\x5"+
		"\x3\x2\x2\x2\a\x16-/\x36\x38";
	public static readonly ATN _ATN =
		new ATNDeserializer().Deserialize(_serializedATN.ToCharArray());
}
}
