/*
 * Turns an arithmetic expression string into an Expression tree. Parse runs the ANTLR-generated
 * lexer and parser over the text, then walks the resulting parse tree with a fresh
 * ArithmeticParser, whose Visit methods each build one node and recurse into sub-contexts through
 * Accept. Function calls and variable names are resolved against the builder arrays given at
 * construction, and each name must match at most one builder. A variable that no scope accepts
 * becomes a plain VariableReference or raises an error, depending on allowVariableWithoutScope.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Grammars;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers
  {
  public class ArithmeticParser : ArithmeticExpressionBaseVisitor<Expression>
    {
    #region Static stuff
    /// <summary>
    /// Built on first access and then shared, so every read of DefaultFunctionBuilders returns the
    /// same array instance.
    /// </summary>
    private static readonly Lazy<IFunctionBuilder[]> defaultFunctionBuilders = new Lazy<IFunctionBuilder[]>(() => new IFunctionBuilder[] { CosExtensions.Instance, SinExtensions.Instance, LogExtensions.Instance, ExpExtensions.Instance });

    public static IFunctionBuilder[] DefaultFunctionBuilders { get { return defaultFunctionBuilders.Value; } }
    #endregion

    private readonly IFunctionBuilder[] functionBuilders;
    private readonly IVariableBuilder[] variableScopes;
    private readonly bool allowVariableWithoutScope;

    /// <summary>
    /// Null arrays become empty ones so the Where filters below never see null. With empty arrays
    /// every function call fails to resolve, and every variable falls through to the
    /// allowVariableWithoutScope branch.
    /// </summary>
    public ArithmeticParser(IFunctionBuilder[] functionBuilders, IVariableBuilder[] variableScopes, bool allowVariableWithoutScope)
      {
      this.functionBuilders = functionBuilders ?? new IFunctionBuilder[0];
      this.variableScopes = variableScopes ?? new IVariableBuilder[0];
      this.allowVariableWithoutScope = allowVariableWithoutScope;
      }

    /// <summary>
    /// Parentheses only group during parsing, so the inner node is returned without a wrapper.
    /// </summary>
    public override Expression VisitParenthesizedExpr([NotNull] ArithmeticExpressionParser.ParenthesizedExprContext context)
      {
      return context.Expression.Accept(this);
      }

    public override Expression VisitNegate([NotNull] ArithmeticExpressionParser.NegateContext context)
      {
      return new Negate(context.Expression.Accept(this));
      }

    public override Expression VisitConstant([NotNull] ArithmeticExpressionParser.ConstantContext context)
      {
      // Token kinds are checked in a fixed order. NUMBER goes through Int32.Parse, so an integer
      // literal outside the Int32 range throws OverflowException rather than becoming a double.
      if (context.NUMBER() != null)
        {
        return ConstantValue.Create(Int32.Parse(context.NUMBER().GetText()));
        }
      else if (context.DECIMAL() != null)
        {
        // The invariant culture makes '.' the decimal separator whatever the machine locale is, so
        // "2.5" always parses as 2.5.
        return ConstantValue.Create(Double.Parse(context.DECIMAL().GetText(), NumberStyles.Any, CultureInfo.InvariantCulture));
        }
      else if (context.SCIENTIFIC() != null)
        {
        return ConstantValue.Create(Double.Parse(context.SCIENTIFIC().GetText(), NumberStyles.Any, CultureInfo.InvariantCulture));
        }
      else if (context.EULER() != null)
        {
        return ConstantEulersNumber.Instance;
        }
      else
        {
        throw new NotSupportedException("Unknown number type: " + context.GetText());
        }
      }

    public override Expression VisitFunction([NotNull] ArithmeticExpressionParser.FunctionContext context)
      {
      String name = context.ID().GetText();
      Int32 paramNumber = context._Expressions.Count;

      List<IFunctionBuilder> builders = functionBuilders.Where((fb) => fb.CanBuildFunction(name, paramNumber)).ToList();

      // The lookup key is the name plus the argument count, so f(x) and f(x, y) can resolve
      // differently. Exactly one builder must accept the pair. Two or more is an error that lists
      // their ExtensionName values, and none is an error as well.
      if (builders.Count > 1)
        {
        throw new InvalidOperationException(String.Format("Ambiguous function '{0}[{1}]'. Candidates: {2}", name, paramNumber, String.Join(",", builders.Select((c) => c.ExtensionName))));
        }
      else if (builders.Count == 0)
        {
        throw new InvalidOperationException(String.Format("Couldn't resolve function '{0}[{1}]'", name, paramNumber));
        }

      // The builder receives both the raw context and this visitor, so it decides how the argument
      // contexts become Expressions.
      return builders[0].BuildFunction(context, this);
      }

    public override Expression VisitExponentiate([NotNull] ArithmeticExpressionParser.ExponentiateContext context)
      {
      return new Power(context.Base.Accept(this), context.Exponent.Accept(this));
      }

    public override Expression VisitMultOrDiv([NotNull] ArithmeticExpressionParser.MultOrDivContext context)
      {
      if (context.MultOp() != null)
        {
        return new Multiply(context.LeftOperand.Accept(this), context.RightOperand.Accept(this));
        }
      else if (context.FloorDivOp() != null)
        {
        return new IntegerDivide(context.LeftOperand.Accept(this), context.RightOperand.Accept(this));
        }
      // Divide is the fallback when neither the multiply nor the floor-division token is present.
      return new Divide(context.LeftOperand.Accept(this), context.RightOperand.Accept(this));
      }

    public override Expression VisitAddOrSubt([NotNull] ArithmeticExpressionParser.AddOrSubtContext context)
      {
      if (context.AddOp() != null)
        {
        return new Add(context.LeftOperand.Accept(this), context.RightOperand.Accept(this));
        }
      return new Subtract(context.LeftOperand.Accept(this), context.RightOperand.Accept(this));
      }

    public override Expression VisitVariable([NotNull] ArithmeticExpressionParser.VariableContext context)
      {
      String variable = context.GetText();
      // The variable text is offered to every scope. If several accept it, it is ambiguous; if one
      // accepts it, that scope builds the node; if none does, the fallback below applies.
      List<IVariableBuilder> scopes = variableScopes.Where((vs) => vs.CanBuildVariable(variable)).ToList();

      if (scopes.Count > 1)
        {
        throw new InvalidOperationException(String.Format("Ambiguous scope for variable '{0}'. Candidates: {1}", variable, String.Join(",", scopes.Select((c) => c.BuiltVariableScope))));
        }
      else if (scopes.Count == 1)
        {
        return scopes[0].BuildVariable(context, this);
        }
      else
        {
        if (allowVariableWithoutScope)
          {
          return new VariableReference(variable);
          }

        throw new InvalidOperationException("Unknown variable: " + variable);
        }
      }

    public static Expression Parse(string expression)
      {
      // With no variable scopes and unscoped variables allowed, every bare identifier becomes a
      // VariableReference holding its text. Calls resolve only to the four default functions.
      return Parse(expression, DefaultFunctionBuilders, new IVariableBuilder[] { }, true);
      }

    public static Expression Parse(string expression, IFunctionBuilder[] functionBuilders, IVariableBuilder[] variableScopes, bool allowVariableWithoutScope)
      {
      using (StringReader sr = new StringReader(expression))
        {
        // Token text must be copied (CommonTokenFactory(true)) because an UnbufferedCharStream
        // discards characters once they are consumed, so tokens could not read their text back
        // later.
        ArithmeticExpressionLexer lexer = new ArithmeticExpressionLexer(new UnbufferedCharStream(sr)) { TokenFactory = new CommonTokenFactory(true) };
        // Removing the default console listeners leaves ThrowExceptionErrorListener as the only
        // listener receiving lexer and parser syntax errors.
        lexer.RemoveErrorListeners();
        lexer.AddErrorListener(new ThrowExceptionErrorListener());
        ArithmeticExpressionParser parser = new ArithmeticExpressionParser(new CommonTokenStream(lexer));
        parser.BuildParseTree = true;
        parser.RemoveErrorListeners();
        parser.AddErrorListener(new ThrowExceptionErrorListener());

        return parser.expr().Accept(new ArithmeticParser(functionBuilders, variableScopes, allowVariableWithoutScope));
        }
      }
    }
  }
