/*
 * Computes the symbolic derivative of an Expression tree with respect to one named variable. A
 * visitor walks the tree and returns a new tree for each node by the standard differentiation
 * rules, recursing through Accept and reusing the original operand subtrees where a rule needs
 * them. The result is not simplified. Function nodes are handed to the single registered
 * IFunctionDerivator that claims their runtime type. Every constant the rules introduce comes from
 * CreateConstantValue, which the high-precision subclass overrides to produce EFloat constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeterO.Numbers;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.Functions;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers
  {
  public class DerivateExpressionVisitor : ErrorBaseArithmeticVisitor<Expression>
    {
    private static readonly Lazy<IFunctionDerivator[]> defaultFunctionDerivators = new Lazy<IFunctionDerivator[]>(() => new IFunctionDerivator[] { CosExtensions.Instance, SinExtensions.Instance, LogExtensions.Instance, ExpExtensions.Instance });

    public static IFunctionDerivator[] DefaultFunctionDerivators { get { return defaultFunctionDerivators.Value; } }

    private readonly IFunctionDerivator[] functionDerivators;

    public DerivateExpressionVisitor(string variableName, IFunctionDerivator[] functionDerivators)
      {
      this.VariableName = variableName;
      this.functionDerivators = functionDerivators;
      }

    public String VariableName { get; private set; }

    protected virtual ConstantValue CreateConstantValue(Int32 val)
      {
      return ConstantValue.Create(val);
      }

    public override Expression Visit(VariableReference expression)
      {
      // The differentiated variable gives 1 and any other name gives 0, so other variables act as
      // constants. For example, with VariableName "x", the derivative of y is 0.
      return CreateConstantValue(expression.Name == VariableName ? 1 : 0);
      }

    public override Expression Visit(Add expression)
      {
      // Sum rule, (f + g)' = f' + g', rebuilt through the node's own NewInstance; the difference
      // rule below works the same way.
      return expression.NewInstance(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
      }

    public override Expression Visit(Subtract expression)
      {
      return expression.NewInstance(expression.LeftOperand.Accept(this), expression.RightOperand.Accept(this));
      }

    public override Expression Visit(Multiply expression)
      {
      // Product rule, emitted as f*g' + f'*g. Both operands are always differentiated, so 3*x
      // becomes 3*1 + 0*x.
      return new Add(
              expression.NewInstance(expression.LeftOperand, expression.RightOperand.Accept(this)),
              expression.NewInstance(expression.LeftOperand.Accept(this), expression.RightOperand)
            );
      }

    public override Expression Visit(Divide expression)
      {
      // A quotient with no variable anywhere is constant. When only the numerator has the
      // variable, f/c is rewritten as (1/c)*f and sent back through this visitor, so the product
      // rule yields (1/c)*f' + 0*f without a squared denominator.
      if (!expression.ContainsVariable(VariableName))
        {
        return CreateConstantValue(0);
        }
      else if (!expression.RightOperand.ContainsVariable(VariableName))
        {
        return new Multiply(new Divide(CreateConstantValue(1), expression.RightOperand), expression.LeftOperand).Accept(this);
        }

      Expression leftOperand = expression.LeftOperand.Accept(this);
      Expression rightOperand = expression.RightOperand.Accept(this);

      // Quotient rule, (g*f' - f*g') / g^2, where f and g are the original numerator and
      // denominator.
      return expression.NewInstance(
            new Subtract(
              new Multiply(expression.RightOperand, leftOperand),
              new Multiply(expression.LeftOperand, rightOperand)),
            new Power(expression.RightOperand, CreateConstantValue(2)));
      }

    public override Expression Visit(IntegerDivide expression)
      {
      // Any IntegerDivide reached during the walk throws, even one that does not contain the
      // variable.
      throw new InvalidOperationException("Integer division is not smoothly differentiable");
      }

    public override Expression Visit(Power expression)
      {
      // The case depends on which sides contain the variable. If both do, the result is
      // g*f^(g-1)*f' + f^g*L*g', where L is the LogFunction of Euler's number and the base. If
      // only the base does, the power rule applies: x^3 gives 3*x^(3-1)*1. If only the exponent
      // does, the result is f^g*L*g'. If neither does, it is 0.
      if (expression.LeftOperand.ContainsVariable(VariableName) && expression.RightOperand.ContainsVariable(VariableName))
        {
        return new Add(
          new Multiply(
            new Multiply(expression.RightOperand,
              new Power(expression.LeftOperand,
                new Subtract(expression.RightOperand, CreateConstantValue(1)))),
              expression.LeftOperand.Accept(this)),
          new Multiply(
            new Multiply(
              new Power(expression.LeftOperand, expression.RightOperand),
              new LogFunction(ConstantEulersNumber.Instance, expression.LeftOperand)),
            expression.RightOperand.Accept(this)));
        }
      else if (expression.LeftOperand.ContainsVariable(VariableName))
        {
        return new Multiply(
          new Multiply(expression.RightOperand,
            new Power(expression.LeftOperand,
              new Subtract(expression.RightOperand, CreateConstantValue(1)))),
            expression.LeftOperand.Accept(this));
        }
      else if (expression.RightOperand.ContainsVariable(VariableName))
        {
        return new Multiply(
          new Multiply(
            new Power(expression.LeftOperand, expression.RightOperand),
            new LogFunction(ConstantEulersNumber.Instance, expression.LeftOperand)),
          expression.RightOperand.Accept(this));
        }
      return CreateConstantValue(0);
      }

    public override Expression Visit(Function expression)
      {
      // The derivator is chosen by the node's runtime type, not its name, and exactly one must
      // match. It receives this visitor, so the argument derivatives use the same variable and
      // constant kind.
      List<IFunctionDerivator> derivators = functionDerivators.Where((fd) => fd.CanDerivateFunctionType(expression.GetType())).ToList();
      if (derivators.Count > 1)
        {
        throw new InvalidOperationException(String.Format("Ambigious function derivation for {0}. Candidates: {1}", expression.Name, String.Join("", derivators.Select((c) => c.ExtensionName))));
        }
      else if (derivators.Count == 0)
        {
        throw new InvalidOperationException(String.Format("Couldn't derivate function {0}", expression.Name));
        }

      return derivators[0].DerivateFunction(expression, this);
      }

    public override Expression Visit(ConstantIntegerValue expression)
      {
      // Every constant kind, Euler's number included, has derivative 0.
      return CreateConstantValue(0);
      }

    public override Expression Visit(ConstantDoubleValue expression)
      {
      return CreateConstantValue(0);
      }

    public override Expression Visit(ConstantBigNumberValue expression)
      {
      return CreateConstantValue(0);
      }

    public override Expression Visit(ConstantEulersNumber expression)
      {
      return CreateConstantValue(0);
      }

    public override Expression Visit(Negate expression)
      {
      return expression.NewInstance(expression.Operand.Accept(this));
      }

    public static Expression Derivate(Expression expression, string variableName)
      {
      return Derivate(expression, variableName, DefaultFunctionDerivators);
      }

    public static Expression Derivate(Expression expression, string variableName, IFunctionDerivator[] functionDerivators)
      {
      return expression.Accept(new DerivateExpressionVisitor(variableName, functionDerivators));
      }

    }

  /// <summary>
  /// Applies the same rules as its base class. Only the constants the rules create (0, 1 and 2)
  /// become EFloat values; reused operand subtrees keep whatever constants they already held.
  /// </summary>
  public class DerivateHighPrecisionExpressionVisitor : DerivateExpressionVisitor
    {
    public DerivateHighPrecisionExpressionVisitor(string variableName, IFunctionDerivator[] functionDerivators)
      : base(variableName, functionDerivators)
      {
      }

    protected override ConstantValue CreateConstantValue(Int32 val)
      {
      return ConstantValue.Create(EFloat.FromInt32(val));
      }

    public static Expression HighPrecisionDerivate(Expression expression, string variableName)
      {
      return HighPrecisionDerivate(expression, variableName, DefaultFunctionDerivators);
      }

    public static Expression HighPrecisionDerivate(Expression expression, string variableName, IFunctionDerivator[] functionDerivators)
      {
      return expression.Accept(new DerivateHighPrecisionExpressionVisitor(variableName, functionDerivators));
      }
    }
  }
