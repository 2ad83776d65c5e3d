/*
 * Simplifies arithmetic expression trees. A visitor returns a new Expression in which constant
 * subexpressions are folded, bound variables are replaced by values, and sums, differences,
 * products and negations are regrouped so their constants meet. Every Visit method first reduces
 * its operands recursively, then matches on the shapes of the reduced results and usually sends
 * any rebuilt node back through Accept(this) for another pass. Arithmetic on two constants goes
 * through protected virtual helpers that keep integers integral when both sides are integers and
 * otherwise compute in double. Function nodes are handed to the single IFunctionEvaluator that
 * claims their type, and the static ReduceExpression helpers create a fresh visitor per call.
 */
using Antlr4.Runtime.Misc;
using System;
using System.Collections.Generic;
using System.Linq;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions;
using ZetaModelChecker.TemporalLogics.Common.ExpressionTree;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers
{
	/// <summary>
	/// Each Visit override returns a reduced Expression instead of changing the tree; nodes are
	/// only ever rebuilt. Progress relies on each rewrite either combining constants or moving them
	/// to a fixed side, so a new rule that can undo another rule's rewrite may recurse without end.
	/// </summary>
	public class EvaluateConstantExpressionsVisitor : ErrorBaseArithmeticVisitor<Expression>
	{
        /// <summary>
        /// Candidate evaluators for Function nodes; Visit(Function) requires exactly one of them to
        /// accept a given function type, so the array must be non-null whenever a Function node is
        /// visited.
        /// </summary>
        private readonly IFunctionEvaluator[] functionEvaluators;

        /// <summary>
        /// Tries a set of rewrites for left + right, where both are already reduced, and returns
        /// null when none applies, so a caller can fall back with ??. Unlike Visit(Add), it gathers
        /// the constant into the right operand of a sum.
        /// </summary>
        private Expression ReduceAdd(Expression left, Expression right)
        {
            if (left.IsZero())
                return right;
            if (right.IsZero())
                return left;
            var leftCst = left is ConstantValue;
            var rightCst = right is ConstantValue;
            if (leftCst && rightCst)
            {
                return AddConstantValues((ConstantValue)left, (ConstantValue)right);
            }
            if (leftCst)
            {
                // A constant on the left is retried with the operands swapped. If that also finds
                // no rule, the swapped Add is returned, so this branch never yields null.
                return ReduceAdd(right, left) ?? new Add(right, left);
            }
            if (rightCst)
            {
                var cst = (ConstantValue)right;
                // (x + c1) + c2 becomes x + (c1 + c2), and the constant is dropped when the sum is
                // zero, e.g. (x + 3) + (-3) gives x.
                if (left is Add add)
                {
                    if (add.RightOperand is ConstantValue addCst)
                    {
                        var newCst = AddConstantValues(addCst, cst);
                        if(newCst.IsZero())
                            return add.LeftOperand;
                        return new Add(add.LeftOperand, newCst);
                    }
                }
                if (left is Subtract sub)
                {
                    // (c1 - y) + c2 becomes (c1 + c2) - y, or just Negate(y) when the constants
                    // cancel, e.g. (4 - y) + (-4) gives -y.
                    if (sub.LeftOperand is ConstantValue subLeftCst)
                    {
                        var newCst = AddConstantValues(subLeftCst, cst);
                        if (newCst.IsZero())
                            return new Negate(sub.RightOperand);
                        return new Subtract(newCst, sub.RightOperand);
                    }
                    else if (sub.RightOperand is ConstantValue subRightCst)
                    {
                        var newCst = SubtractConstantValues(cst, subRightCst);
                        if (newCst.IsZero())
                            return sub.LeftOperand;
                        return new Add(sub.LeftOperand, newCst);
                    }
                }
                else if (left is Negate)
                {
                    // (-y) + c is rewritten as c - y without further reduction.
                    return new Subtract(cst, ((Negate)left).Operand);
                }
            }
            // From here the left side is a sum. Each rule below needs that sum's constant in its
            // right operand, which is the form this method itself produces.
            if (left is Add)
            {
                var add = (Add)left;
                if (right is Add addRight)
                {
                    // (a + c1) + (b + c2) becomes (a + b) + (c1 + c2), with a + b reduced through
                    // Visit(Add). When the constants cancel, only that reduced sum is returned.
                    if (addRight.RightOperand is ConstantValue addRightCst && add.RightOperand is ConstantValue addCst)
                    {
                        var newCst = AddConstantValues(addCst, addRightCst);
                        if (newCst.IsZero())
                            return new Add(add.LeftOperand, addRight.LeftOperand).Accept(this);
                        return new Add(new Add(add.LeftOperand, addRight.LeftOperand).Accept(this), newCst);
                    }
                }
                var subtractRight = right as Subtract;
                if (subtractRight != null)
                {
                    // (a + c1) + (b - c2) becomes (a + b) + (c1 - c2), e.g. (a + 5) + (b - 2)
                    // gives (a + b) + 3. Only the cancelling case reduces a + b further.
                    if (add.RightOperand is ConstantValue addCst && subtractRight.RightOperand is ConstantValue subCst)
                    {
                        var newCst = SubtractConstantValues(addCst, subCst);
                        if (newCst.IsZero())
                            return new Add(add.LeftOperand, subtractRight.LeftOperand).Accept(this);
                        return new Add(new Add(add.LeftOperand, subtractRight.LeftOperand), newCst);
                    }
                    // (a + c1) + (c2 - d) becomes (a - d) + (c1 + c2), since c2 - d contributes
                    // +c2 and -d.
                    if (add.RightOperand is ConstantValue addCst2 && subtractRight.LeftOperand is ConstantValue subLCst)
                    {
                        var newCst = AddConstantValues(addCst2, subLCst);
                        if (newCst.IsZero())
                            return new Subtract(add.LeftOperand, subtractRight.RightOperand).Accept(this);
                        return new Add(new Subtract(add.LeftOperand, subtractRight.RightOperand).Accept(this), newCst);
                    }
                }
                var negateRight = right as Negate;
                if (negateRight != null)
                {
                    // (a + c) + (-d) becomes (a - d) + c, reusing the original constant node.
                    if (add.RightOperand is ConstantValue addCst)
                    {
                        return new Add(new Subtract(add.LeftOperand, negateRight.Operand).Accept(this), add.RightOperand);
                    }
                }
                var multiplyRight = right as Multiply;
                // (a + c) + a*k combines the two a terms into a*(k + 1) + c, e.g. (a + 2) + a*3
                // gives a*4 + 2. With k = -1 only c remains, and with k = 0 the left sum is
                // returned as is. The match needs the product's constant on its right and a to
                // compare Equal.
                if (multiplyRight?.RightOperand is ConstantValue multiplyCst && add.LeftOperand.Equals(multiplyRight.LeftOperand))
                {
                    var newCst = AddConstantValues(multiplyCst, ConstantOne.Instance);
                    if (newCst.IsZero())
                        return add.RightOperand;
                    if (newCst.IsOne())
                        return add;
                    return new Add(new Multiply(add.LeftOperand, newCst), add.RightOperand);
                }
                var divideRight = right as Divide;
                // (a + c) + a/k is treated as a*(1/k + 1) + c. For example, k = 2 gives a*1.5 + c,
                // because DivideConstantValues falls back to double for 1/2. The zero and one
                // cases mirror the product rule above.
                if (divideRight?.RightOperand is ConstantValue divideCst && add.LeftOperand.Equals(divideRight.LeftOperand))
                {
                    var newCst = AddConstantValues(DivideConstantValues(ConstantOne.Instance, divideCst), ConstantOne.Instance);
                    if (newCst.IsZero())
                        return add.RightOperand;
                    if (newCst.IsOne())
                        return add;
                    return new Add(new Multiply(add.LeftOperand, newCst), add.RightOperand);
                }
            }
            // No rule matched; callers must handle null.
            return null;
        }

        /// <summary>
        /// Reduces both operands, then folds or rearranges them by the shapes of the results.
        /// Constants are gathered on the left of a sum, so c + x is the normal form after
        /// reduction. When nothing matches, the result is res, the sum of the reduced operands.
        /// </summary>
        public override Expression Visit(Add expression)
        {
            var left = expression.LeftOperand.Accept<Expression>(this);
            var right = expression.RightOperand.Accept<Expression>(this);
            // Zero is dropped from either side before anything else, so 0 + x returns the reduced
            // x itself.
            if (left.IsZero())
                return right;
            if (right.IsZero())
                return left;
            var leftCst = left is ConstantValue;
            var rightCst = right is ConstantValue;
            // Two constants fold through AddConstantValues, which keeps an integer result when
            // both are integers.
            if (leftCst && rightCst)
            {
                return AddConstantValues((ConstantValue)left, (ConstantValue)right);
            }
            // Reuses the incoming node when neither operand changed by reference, so an already
            // reduced sum is returned without allocating.
            var res = left == expression.LeftOperand && right == expression.RightOperand ? expression : new Add(left, right);
            // When left.Equals(right), the sum becomes 2*x and goes through Visit(Multiply), which
            // can distribute the 2, e.g. (c + y) + (c + y) gives 2c + 2*y. Constant pairs were
            // folded above, so only non-constant operands reach this.
            if (left.Equals(right))
            {
                return new Multiply(CreateConstantValue(2), left).Accept(this); // 2*x or simpler
            }
            // With a constant c1 on the left, a constant inside the right operand is merged. c1 +
            // (c2 + y) and c1 + (y + c2) give (c1 + c2) + y, c1 + (c2 - y) gives (c1 + c2) - y, c1
            // + (y - c2) gives (c1 - c2) + y, and c1 + (-y) gives c1 - y.
            if (left is ConstantValue)
            {
                var leftKnown = left as ConstantValue;
                if (right is Add)
                {
                    var add = right as Add;
                    if (add.LeftOperand is ConstantValue)
                    {
                        return new Add(AddConstantValues(leftKnown, (ConstantValue)add.LeftOperand), add.RightOperand).Accept(this);
                    }
                    if (add.RightOperand is ConstantValue)
                    {
                        return new Add(AddConstantValues(leftKnown, (ConstantValue)add.RightOperand), add.LeftOperand).Accept(this);
                    }
                }
                if (right is Subtract)
                {
                    var sub = right as Subtract;
                    if (sub.LeftOperand is ConstantValue)
                    {
                        return new Subtract(AddConstantValues(leftKnown, (ConstantValue)sub.LeftOperand), sub.RightOperand).Accept(this);
                    }
                    if (sub.RightOperand is ConstantValue)
                    {
                        return new Add(SubtractConstantValues(leftKnown, (ConstantValue)sub.RightOperand), sub.LeftOperand).Accept(this);
                    }
                }
                if (right is Negate)
                {
                    var negate = right as Negate;
                    return new Subtract(leftKnown, negate.Operand).Accept(this);
                }
            }
            // A constant on the right is swapped to the left and reduced again, e.g. x + 3 ends as
            // 3 + x. The swapped form cannot return here because its right side is not a constant.
            if (right is ConstantValue)
            {
                return new Add(right, left).Accept(this);
            }
            // (c1 + a) + (c2 + b) and (c1 + a) + (b + c2) give (c1 + c2) + (a + b). A left sum
            // with its constant on the right is turned around and retried. Any other pair of sums
            // stays as res.
            if (left is Add && right is Add)
            {
                var leftAdd = left as Add;
                var rightAdd = right as Add;
                if (leftAdd.LeftOperand is ConstantValue)
                {
                    if (rightAdd.LeftOperand is ConstantValue)
                        return new Add(AddConstantValues((ConstantValue)leftAdd.LeftOperand, (ConstantValue)rightAdd.LeftOperand), new Add(leftAdd.RightOperand, rightAdd.RightOperand).Accept(this)).Accept(this);
                    if (rightAdd.RightOperand is ConstantValue)
                        return new Add(AddConstantValues((ConstantValue)leftAdd.LeftOperand, (ConstantValue)rightAdd.RightOperand), new Add(leftAdd.RightOperand, rightAdd.LeftOperand).Accept(this)).Accept(this);
                    return res;
                }
                if (leftAdd.RightOperand is ConstantValue)
                {
                    return new Add(new Add(leftAdd.RightOperand, leftAdd.LeftOperand), rightAdd).Accept(this);
                }
                return res;
            }
            // (c1 + a) + (c2 - b) gives (c1 + c2) + (a - b), and (c1 + a) + (b - c2) gives (c1 -
            // c2) + (a + b), e.g. (5 + a) + (b - 2) gives 3 + (a + b).
            if (left is Add && right is Subtract)
            {
                var leftAdd = left as Add;
                var rightSub = right as Subtract;
                if (leftAdd.LeftOperand is ConstantValue)
                {
                    if (rightSub.LeftOperand is ConstantValue)
                        return new Add(AddConstantValues((ConstantValue)leftAdd.LeftOperand, (ConstantValue)rightSub.LeftOperand), new Subtract(leftAdd.RightOperand, rightSub.RightOperand).Accept(this)).Accept(this);
                    if (rightSub.RightOperand is ConstantValue)
                        return new Add(SubtractConstantValues((ConstantValue)leftAdd.LeftOperand, (ConstantValue)rightSub.RightOperand), new Add(leftAdd.RightOperand, rightSub.LeftOperand).Accept(this)).Accept(this);
                    return res;
                }
                if (leftAdd.RightOperand is ConstantValue)
                {
                    return new Add(new Add(leftAdd.RightOperand, leftAdd.LeftOperand), rightSub).Accept(this);
                }
                return res;
            }
            // A difference plus a sum is swapped so the Add-and-Subtract rules above apply.
            if (left is Subtract && right is Add)
            {
                return new Add(right, left).Accept(this);
            }
            // For two differences the constants are collected by sign. (c1 - a) + (c2 - b) gives
            // (c1 + c2) - (a + b), (c1 - a) + (b - c2) gives (c1 - c2) + (b - a), (a - c1) + (c2 -
            // b) gives (c2 - c1) + (a - b), and (a - c1) + (b - c2) gives (a + b) - (c1 + c2).
            if (left is Subtract && right is Subtract)
            {
                var leftSub = left as Subtract;
                var rightSub = right as Subtract;
                if (leftSub.LeftOperand is ConstantValue)
                {
                    if (rightSub.LeftOperand is ConstantValue)
                        return new Subtract(AddConstantValues((ConstantValue)leftSub.LeftOperand, (ConstantValue)rightSub.LeftOperand), new Add(leftSub.RightOperand, rightSub.RightOperand).Accept(this)).Accept(this);
                    if (rightSub.RightOperand is ConstantValue)
                        return new Add(SubtractConstantValues((ConstantValue)leftSub.LeftOperand, (ConstantValue)rightSub.RightOperand), new Subtract(rightSub.LeftOperand, leftSub.RightOperand).Accept(this)).Accept(this);
                    return res;
                }
                if (leftSub.RightOperand is ConstantValue)
                {
                    if (rightSub.LeftOperand is ConstantValue)
                        return new Add(SubtractConstantValues((ConstantValue)rightSub.LeftOperand, (ConstantValue)leftSub.RightOperand), new Subtract(leftSub.LeftOperand, rightSub.RightOperand).Accept(this)).Accept(this);
                    if (rightSub.RightOperand is ConstantValue)
                        return new Subtract(new Add(leftSub.LeftOperand, rightSub.LeftOperand).Accept(this), AddConstantValues((ConstantValue)leftSub.RightOperand, (ConstantValue)rightSub.RightOperand)).Accept(this);
                    return res;
                }
                return res;
            }
            // (c + a) + (-b) and (a + c) + (-b) both give c + (a - b). Without a constant the
            // result is (left sum) - b, returned without another reduction pass.
            if (left is Add && right is Negate)
            {
                var leftAdd = left as Add;
                var rightNeg = right as Negate;
                if (leftAdd.LeftOperand is ConstantValue)
                    return new Add(leftAdd.LeftOperand, new Subtract(leftAdd.RightOperand, rightNeg.Operand).Accept(this)).Accept(this);
                if (leftAdd.RightOperand is ConstantValue)
                    return new Add(leftAdd.RightOperand, new Subtract(leftAdd.LeftOperand, rightNeg.Operand).Accept(this)).Accept(this);
                return new Subtract(leftAdd, rightNeg.Operand);
            }
            // A negation plus a sum is swapped to reach the rule above.
            if (left is Negate && right is Add)
            {
                return new Add(right, left).Accept(this);
            }
            // (c - a) + (-b) gives c - (a + b), and (a - c) + (-b) gives (a - b) - c. Otherwise
            // the unreduced difference (left) - b is returned.
            if (left is Subtract && right is Negate)
            {
                var leftSub = left as Subtract;
                var rightNeg = right as Negate;
                if (leftSub.LeftOperand is ConstantValue)
                    return new Subtract(leftSub.LeftOperand, new Add(leftSub.RightOperand, rightNeg.Operand).Accept(this)).Accept(this);
                if (leftSub.RightOperand is ConstantValue)
                    return new Subtract(new Subtract(leftSub.LeftOperand, rightNeg.Operand).Accept(this), leftSub.RightOperand).Accept(this);
                return new Subtract(leftSub, rightNeg.Operand);
            }
            // A negation plus a difference is swapped to reach the rule above.
            if (left is Negate && right is Subtract)
            {
                return new Add(right, left).Accept(this);
            }
            // Like terms with constant coefficients are merged: c1*x + c2*x and c1*x + x*c2 give
            // (c1 + c2)*x, e.g. 2*x + 3*x gives 5*x. A left product with its constant on the right
            // is turned into c*x and retried. Products with different factors stay as res.
            if (left is Multiply && right is Multiply)
            {
                var leftMul = left as Multiply;
                var rightMul = right as Multiply;
                if (leftMul.LeftOperand is ConstantValue)
                {
                    if (rightMul.LeftOperand is ConstantValue)
                    {
                        if (leftMul.RightOperand.Equals(rightMul.RightOperand))
                            return new Multiply(AddConstantValues((ConstantValue)leftMul.LeftOperand, (ConstantValue)rightMul.LeftOperand), leftMul.RightOperand).Accept(this);
                        return res;
                    }
                    if (rightMul.RightOperand is ConstantValue)
                    {
                        if (leftMul.RightOperand.Equals(rightMul.LeftOperand))
                            return new Multiply(AddConstantValues((ConstantValue)leftMul.LeftOperand, (ConstantValue)rightMul.RightOperand), leftMul.RightOperand).Accept(this);
                        return res;
                    }
                }
                if (leftMul.RightOperand is ConstantValue)
                {
                    return new Add(new Multiply(leftMul.RightOperand, leftMul.LeftOperand), rightMul).Accept(this);
                }
            }
            return res;
        }

        /// <summary>
        /// Holds the Cos, Sin, Log and Exp evaluators. They are built once on first use and shared
        /// by every static helper that takes no evaluator array.
        /// </summary>
        public static IFunctionEvaluator[] DefaultFunctionEvaluators
        {
            get
            {
                return defaultFunctionEvaluators.Value;
            }
        }

        /// <summary>
        /// Leaves IntegerVariableValues and DoubleVariableValues null. A derived class using this
        /// constructor must therefore not let VariableReference nodes reach the base
        /// Visit(VariableReference), which reads both dictionaries.
        /// </summary>
        protected EvaluateConstantExpressionsVisitor(IFunctionEvaluator[] functionEvaluators)
        {
            this.functionEvaluators = functionEvaluators;
        }

        /// <summary>
        /// Stores the dictionaries as given; nulls are not replaced here. The static helpers
        /// substitute the shared empty dictionaries instead.
        /// </summary>
        public EvaluateConstantExpressionsVisitor(IReadOnlyDictionary<string, int> integerVariableValues, IReadOnlyDictionary<string, double> doubleVariableValues, IFunctionEvaluator[] functionEvaluators)
		{
            this.functionEvaluators = functionEvaluators;
            IntegerVariableValues = integerVariableValues;
            DoubleVariableValues = doubleVariableValues;
		}

		/// public data

		public IReadOnlyDictionary<string, int> IntegerVariableValues
		{
			// Set only by the public constructor.
			get;
			private set;
		}

		public IReadOnlyDictionary<string, double> DoubleVariableValues
		{
			get;
			private set;
		}

        /// protected

        protected virtual ConstantValue AddConstantValues(ConstantValue val1, ConstantValue val2)
        {
            // Sums stay integral when both operands are integer constants, e.g. 2 + 3 gives an
            // integer 5. Any other pair is added as doubles through GetDoubleValue, so 2 + 0.5
            // gives 2.5.
            if (val1 is ConstantIntegerValue && val2 is ConstantIntegerValue)
            {
                return ConstantValue.Create(val1.GetIntegerValue() + val2.GetIntegerValue());
            }
            return ConstantValue.Create(val1.GetDoubleValue() + val2.GetDoubleValue());
        }

        protected virtual ConstantValue SubtractConstantValues(ConstantValue val1, ConstantValue val2)
        {
            // Follows the same integer-or-double rule as AddConstantValues, e.g. 2 - 5 gives an
            // integer -3.
            if (val1 is ConstantIntegerValue && val2 is ConstantIntegerValue)
            {
                return ConstantValue.Create(val1.GetIntegerValue() - val2.GetIntegerValue());
            }
            return ConstantValue.Create(val1.GetDoubleValue() - val2.GetDoubleValue());
        }

        protected virtual Expression NegateConstantValue(ConstantValue val)
        {
            // Returns an Expression rather than a ConstantValue because a constant that is neither
            // an integer nor an ordinary double, Euler's number included, is kept symbolic as
            // Negate(val). So -e stays Negate(e), while -2.5 becomes the constant -2.5.
            if (val is ConstantIntegerValue)
            {
                return CreateConstantValue(-1 * val.GetIntegerValue());
            }
            if (val is ConstantDoubleValue && !(val is ConstantEulersNumber))
            {
                return CreateConstantValue(-1 * val.GetDoubleValue());

            }
            return new Negate(val);
        }

        protected virtual ConstantValue MultiplyConstantValues(ConstantValue val1, ConstantValue val2)
        {
            // Integer products stay integral; otherwise the doubles are multiplied, e.g. 2 * 1.5
            // gives a constant created from the double 3.0.
            if (val1 is ConstantIntegerValue && val2 is ConstantIntegerValue)
            {
                return ConstantValue.Create(val1.GetIntegerValue() * val2.GetIntegerValue());
            }
            return ConstantValue.Create(val1.GetDoubleValue() * val2.GetDoubleValue());
        }

        protected virtual ConstantValue DivideConstantValues(ConstantValue val1, ConstantValue val2)
        {
            // Integer division stays integral only when it is exact: 6 / 3 gives integer 2, but 7
            // / 2 fails the remainder test and falls through to the double 3.5. A zero integer
            // divisor makes the % throw DivideByZeroException; Visit(Divide) rejects zero divisors
            // before calling this.
            if (val1 is ConstantIntegerValue && val2 is ConstantIntegerValue)
            {
                var int1 = val1.GetIntegerValue();
                var int2 = val2.GetIntegerValue();
                if (int1 % int2 == 0)
                    return CreateConstantValue(int1 / int2);
            }
            return CreateConstantValue(val1.GetDoubleValue() / val2.GetDoubleValue());
        }

        protected virtual ConstantValue PowerConstantValues(ConstantValue val1, ConstantValue val2)
        {
            // Always computed with Math.Pow on doubles, so even 2 ^ 3 goes through
            // CreateConstantValue(double).
            return CreateConstantValue(Math.Pow(val1.GetDoubleValue(), val2.GetDoubleValue()));
        }

        protected virtual ConstantValue IntegerDivideConstantValues(ConstantValue val1, ConstantValue val2)
        {
            // The result is always a ConstantIntegerValue created directly, not through
            // CreateConstantValue. Both branches truncate toward zero: 7 // 2 gives 3, -7 // 2
            // gives -3, and 7.5 // 2 gives (int)3.75, which is 3.
            if (val1 is ConstantIntegerValue && val2 is ConstantIntegerValue)
            {
                return new ConstantIntegerValue(val1.GetIntegerValue() / val2.GetIntegerValue());
            }
            return new ConstantIntegerValue((int)(val1.GetDoubleValue() / val2.GetDoubleValue()));
        }

        /// <summary>
        /// These are hooks for creating constants. Overriding them changes the literals 0, 1, -1
        /// and 2 built by the Visit methods, and the results of division, power and negation.
        /// AddConstantValues, SubtractConstantValues, MultiplyConstantValues and
        /// IntegerDivideConstantValues do not use them; they call ConstantValue.Create or the
        /// constructor directly.
        /// </summary>
        protected virtual ConstantValue CreateConstantValue(int val)
        {
            return ConstantValue.Create(val);
        }

        protected virtual ConstantValue CreateConstantValue(double val)
        {
            return ConstantValue.Create(val);
        }

        /// <summary>
        /// A name bound in both dictionaries is rejected rather than resolved by picking one. An
        /// unbound name returns the same reference node, so the expression stays symbolic and later
        /// rules treat it as an unknown.
        /// </summary>
        public override Expression Visit(VariableReference expression)
        {
            int intValue;
            double doubleValue;
            bool hasInt = IntegerVariableValues.TryGetValue(expression.Name, out intValue);
            bool hasDouble = DoubleVariableValues.TryGetValue(expression.Name, out doubleValue);
            if (hasInt && hasDouble)
            {
                throw new InvalidOperationException("Ambiguous values for variable " + expression.Name);
            }
            if (hasInt)
            {
                return ConstantValue.Create(intValue);
            }
            if (hasDouble)
            {
                return ConstantValue.Create(doubleValue);
            }
            return expression;
        }

        /// <summary>
        /// Follows the same approach as Visit(Add): reduce both sides, then fold or regroup
        /// constants. Unlike Visit(Add), res is always a new node, and several shapes are rewritten
        /// into sums or negations before reduction continues.
        /// </summary>
        public override Expression Visit(Subtract expression)
		{
			var left = expression.LeftOperand.Accept<Expression>(this);
			var right = expression.RightOperand.Accept<Expression>(this);
            // 0 - y becomes Negate(y) and is reduced by Visit(Negate), so 0 - (c + y) ends as (-c)
            // - y.
            if (left.IsZero())
            {
                return new Negate(right).Accept(this);
            }
            if (right.IsZero())
            {
                return left;
            }
            var res = new Subtract(left, right);
            if (left is ConstantValue && right is ConstantValue)
            {
                return SubtractConstantValues((ConstantValue)left, (ConstantValue)right);
            }
            // x - x gives an integer 0 whenever left.Equals(right). Constant pairs were folded
            // above, so only non-constant operands reach this.
            if(left.Equals(right))
            {
                return CreateConstantValue(0);
            }
            // x - c becomes x + (-c), e.g. x - 3 gives x + (-3). The new sum is not passed through
            // Accept, so it keeps the constant on the right instead of taking the c + x form
            // Visit(Add) would give.
            if (right is ConstantValue)
            {
                return new Add(left, NegateConstantValue((ConstantValue)right));
            }
            // With a constant c1 on the left, c1 - (c2 + y) and c1 - (y + c2) give (c1 - c2) - y,
            // c1 - (c2 - y) gives (c1 - c2) + y, c1 - (y - c2) gives (c1 + c2) - y, and c1 - (-y)
            // gives c1 + y. For example, 10 - (3 + y) gives 7 - y.
            if (left is ConstantValue)
            {
                var leftKnown = left as ConstantValue;
                if (right is Add)
                {
                    var add = right as Add;
                    if (add.LeftOperand is ConstantValue)
                        return new Subtract(SubtractConstantValues(leftKnown, (ConstantValue)add.LeftOperand), add.RightOperand).Accept(this);
                    if (add.RightOperand is ConstantValue)
                        return new Subtract(SubtractConstantValues(leftKnown, (ConstantValue)add.RightOperand), add.LeftOperand).Accept(this);
                    return res;
                }
                if (right is Subtract)
                {
                    var sub = right as Subtract;
                    if (sub.LeftOperand is ConstantValue)
                        return new Add(SubtractConstantValues(leftKnown, (ConstantValue)sub.LeftOperand), sub.RightOperand).Accept(this);
                    if (sub.RightOperand is ConstantValue)
                        return new Subtract(AddConstantValues(leftKnown, (ConstantValue)sub.RightOperand), sub.LeftOperand).Accept(this);
                    return res;
                }
                if (right is Negate)
                {
                    var negate = right as Negate;
                    return new Add(leftKnown, negate.Operand).Accept(this);
                }
            }
            // (c1 + a) - (c2 + b) and (c1 + a) - (b + c2) give (c1 - c2) + (a - b). A left sum
            // with its constant on the right is turned around and retried.
            if (left is Add && right is Add)
            {
                var leftAdd = left as Add;
                var rightAdd = right as Add;
                if (leftAdd.LeftOperand is ConstantValue)
                {
                    if (rightAdd.LeftOperand is ConstantValue)
                        return new Add(new Subtract(leftAdd.LeftOperand, rightAdd.LeftOperand).Accept(this), new Subtract(leftAdd.RightOperand, rightAdd.RightOperand).Accept(this)).Accept(this);
                    if (rightAdd.RightOperand is ConstantValue)
                        return new Add(new Subtract(leftAdd.LeftOperand, rightAdd.RightOperand).Accept(this), new Subtract(leftAdd.RightOperand, rightAdd.LeftOperand).Accept(this)).Accept(this);
                    return res;
                }
                if (leftAdd.RightOperand is ConstantValue)
                {
                    return new Subtract(new Add(leftAdd.RightOperand, leftAdd.LeftOperand), rightAdd).Accept(this);
                }
                return res;
            }
            // (c1 + a) - (c2 - b) gives (c1 - c2) + (a + b), and (c1 + a) - (b - c2) gives (c1 +
            // c2) + (a - b), e.g. (5 + a) - (b - 2) gives 7 + (a - b).
            if (left is Add && right is Subtract)
            {
                var leftAdd = left as Add;
                var rightSub = right as Subtract;
                if (leftAdd.LeftOperand is ConstantValue)
                {
                    if (rightSub.LeftOperand is ConstantValue)
                        return new Add(new Subtract(leftAdd.LeftOperand, rightSub.LeftOperand).Accept(this), new Add(leftAdd.RightOperand, rightSub.RightOperand).Accept(this)).Accept(this);
                    if (rightSub.RightOperand is ConstantValue)
                        return new Add(new Add(leftAdd.LeftOperand, rightSub.RightOperand).Accept(this), new Subtract(leftAdd.RightOperand, rightSub.LeftOperand).Accept(this)).Accept(this);
                    return res;
                }
                if (leftAdd.RightOperand is ConstantValue)
                {
                    return new Subtract(new Add(leftAdd.RightOperand, leftAdd.LeftOperand), rightSub).Accept(this);
                }
                return res;
            }
            // The constants of both sides are moved together. (c1 - a) - (c2 + b) and (c1 - a) -
            // (b + c2) give (c1 - c2) - (a + b), while (a - c1) - (c2 + b) and (a - c1) - (b + c2)
            // give (a - b) - (c1 + c2).
            if (left is Subtract && right is Add)
            {
                var leftSub = left as Subtract;
                var rightAdd = right as Add;
                if (leftSub.LeftOperand is ConstantValue)
                {
                    if (rightAdd.LeftOperand is ConstantValue)
                        return new Subtract(new Subtract(leftSub.LeftOperand, rightAdd.LeftOperand).Accept(this), new Add(leftSub.RightOperand, rightAdd.RightOperand).Accept(this)).Accept(this);
                    if (rightAdd.RightOperand is ConstantValue)
                        return new Subtract(new Subtract(leftSub.LeftOperand, rightAdd.RightOperand).Accept(this), new Add(leftSub.RightOperand, rightAdd.LeftOperand).Accept(this)).Accept(this);
                    return res;
                }
                if (leftSub.RightOperand is ConstantValue)
                {
                    if (rightAdd.LeftOperand is ConstantValue)
                        return new Subtract(new Subtract(leftSub.LeftOperand, rightAdd.RightOperand).Accept(this), new Add(leftSub.RightOperand, rightAdd.LeftOperand).Accept(this)).Accept(this);
                    if (rightAdd.RightOperand is ConstantValue)
                        return new Subtract(new Subtract(leftSub.LeftOperand, rightAdd.LeftOperand).Accept(this), new Add(leftSub.RightOperand, rightAdd.RightOperand).Accept(this)).Accept(this);
                    return res;
                }
                return res;
            }
            // (c1 - a) - (c2 - b) gives (c1 - c2) + (b - a), and (c1 - a) - (b - c2) gives (c1 +
            // c2) - (a + b). Likewise, (a - c1) - (c2 - b) gives (a + b) - (c1 + c2), and (a - c1)
            // - (b - c2) gives (c2 - c1) + (a - b).
            if (left is Subtract && right is Subtract)
            {
                var leftSub = left as Subtract;
                var rightSub = right as Subtract;
                if (leftSub.LeftOperand is ConstantValue)
                {
                    if (rightSub.LeftOperand is ConstantValue)
                        return new Add(new Subtract(leftSub.LeftOperand, rightSub.LeftOperand).Accept(this), new Subtract(rightSub.RightOperand, leftSub.RightOperand).Accept(this)).Accept(this);
                    if (rightSub.RightOperand is ConstantValue)
                        return new Subtract(new Add(leftSub.LeftOperand, rightSub.RightOperand).Accept(this), new Add(leftSub.RightOperand, rightSub.LeftOperand).Accept(this)).Accept(this);
                    return res;
                }
                if (leftSub.RightOperand is ConstantValue)
                {
                    if (rightSub.LeftOperand is ConstantValue)
                        return new Subtract(new Add(leftSub.LeftOperand, rightSub.RightOperand).Accept(this), new Add(leftSub.RightOperand, rightSub.LeftOperand).Accept(this)).Accept(this);
                    if (rightSub.RightOperand is ConstantValue)
                        return new Add(new Subtract(rightSub.RightOperand, leftSub.RightOperand).Accept(this), new Subtract(leftSub.LeftOperand, rightSub.LeftOperand).Accept(this)).Accept(this);
                    return res;
                }
                return res;
            }
            // Subtracting a negation adds its operand: (c + a) - (-b) and (a + c) - (-b) give c +
            // (a + b). Without a constant the result is (left sum) + b, not reduced again.
            if (left is Add && right is Negate)
            {
                var leftAdd = left as Add;
                var rightNeg = right as Negate;
                if (leftAdd.LeftOperand is ConstantValue)
                    return new Add(leftAdd.LeftOperand, new Add(leftAdd.RightOperand, rightNeg.Operand).Accept(this)).Accept(this);
                if (leftAdd.RightOperand is ConstantValue)
                    return new Add(leftAdd.RightOperand, new Add(leftAdd.LeftOperand, rightNeg.Operand).Accept(this)).Accept(this);
                return new Add(leftAdd, rightNeg.Operand);
            }
            // (-a) - (c + b) and (-a) - (b + c) give (-c) - (a + b), where -c comes from
            // NegateConstantValue.
            if (left is Negate && right is Add)
            {
                var leftNeg = left as Negate;
                var rightAdd = right as Add;
                if (rightAdd.LeftOperand is ConstantValue)
                    return new Subtract(NegateConstantValue((ConstantValue)rightAdd.LeftOperand), new Add(leftNeg.Operand, rightAdd.RightOperand).Accept(this)).Accept(this);
                if (rightAdd.RightOperand is ConstantValue)
                    return new Subtract(NegateConstantValue((ConstantValue)rightAdd.RightOperand), new Add(leftNeg.Operand, rightAdd.LeftOperand).Accept(this)).Accept(this);
                return res;
            }
            // (c - a) - (-b) gives c + (b - a), (a - c) - (-b) gives (-c) + (a + b), and any other
            // difference (a - d) - (-b) gives (a + b) - d.
            if (left is Subtract && right is Negate)
            {
                var leftSub = left as Subtract;
                var rightNeg = right as Negate;
                if (leftSub.LeftOperand is ConstantValue)
                    return new Add(leftSub.LeftOperand, new Subtract(rightNeg.Operand, leftSub.RightOperand).Accept(this)).Accept(this);
                if (leftSub.RightOperand is ConstantValue)
                    return new Add(NegateConstantValue((ConstantValue)leftSub.RightOperand), new Add(leftSub.LeftOperand, rightNeg.Operand).Accept(this)).Accept(this);
                return new Subtract(new Add(leftSub.LeftOperand, rightNeg.Operand).Accept(this), leftSub.RightOperand).Accept(this);
            }
            // (-a) - (c - b) gives (b - a) - c; otherwise (-a) - (b - d) gives d - (a + b).
            if (left is Negate && right is Subtract)
            {
                var leftNeg = left as Negate;
                var rightSub = right as Subtract;
                if (rightSub.LeftOperand is ConstantValue)
                    return new Subtract(new Subtract(rightSub.RightOperand, leftNeg.Operand).Accept(this), rightSub.LeftOperand).Accept(this);
                return new Subtract(rightSub.RightOperand, new Add(leftNeg.Operand, rightSub.LeftOperand).Accept(this)).Accept(this);
            }
            // c1*x - c2*x and c1*x - x*c2 give (c1 - c2)*x, e.g. 5*x - 2*x gives 3*x. A left
            // product of the form x*c is turned around and retried.
            if (left is Multiply && right is Multiply)
            {
                var leftMul = left as Multiply;
                var rightMul = right as Multiply;
                if (leftMul.LeftOperand is ConstantValue)
                {
                    if (rightMul.LeftOperand is ConstantValue)
                    {
                        if (leftMul.RightOperand.Equals(rightMul.RightOperand))
                            return new Multiply(new Subtract(leftMul.LeftOperand, rightMul.LeftOperand).Accept(this), leftMul.RightOperand).Accept(this);
                        return res;
                    }
                    if (rightMul.RightOperand is ConstantValue)
                    {
                        if (leftMul.RightOperand.Equals(rightMul.LeftOperand))
                            return new Multiply(new Subtract(leftMul.LeftOperand, rightMul.RightOperand).Accept(this), leftMul.RightOperand).Accept(this);
                        return res;
                    }
                }
                if (leftMul.RightOperand is ConstantValue)
                {
                    return new Subtract(new Multiply(leftMul.RightOperand, leftMul.LeftOperand), rightMul).Accept(this);
                }
            }
            return res;
        }

        /// <summary>
        /// After reducing both factors it applies the zero and one identities and folds constant
        /// pairs. Otherwise it normalises toward c * x with the constant on the left, the form the
        /// like-term rules of Visit(Add) and Visit(Subtract) look for.
        /// </summary>
        public override Expression Visit(Multiply expression)
        {
            var left = expression.LeftOperand.Accept<Expression>(this);
            var right = expression.RightOperand.Accept<Expression>(this);
            // A zero factor yields an integer 0, even when the other side is a double constant or
            // still unknown.
            if (left.IsZero())
                return CreateConstantValue(0);
            if (right.IsZero())
                return CreateConstantValue(0);
            if (left.IsOne())
                return right;
            if (right.IsOne())
                return left;

            var res = new Multiply(left, right);

            if (left is ConstantValue && right is ConstantValue)
            {
                return MultiplyConstantValues((ConstantValue)left, (ConstantValue)right);
            }
            // x * x becomes x ^ 2. Visit(Power) keeps that symbolic, since constant pairs were
            // already folded above.
            if (left.Equals(right))
            {
                return new Power(left, CreateConstantValue(2)).Accept(this);
            }
            // A constant factor is distributed over a sum or difference that holds a constant: 3 *
            // (2 + y) gives 6 + 3*y, and 3 * (y - 2) gives 3*y - 6. Over a negation the sign moves
            // into the constant, so 3 * (-y) gives (-3) * y. Sums and differences without a
            // constant stay as products.
            if (left is ConstantValue)
            {
                var leftKnown = left as ConstantValue;
                if (right is Add)
                {
                    var add = right as Add;
                    if (add.LeftOperand is ConstantValue)
                        return new Add(MultiplyConstantValues(leftKnown, (ConstantValue)add.LeftOperand), new Multiply(leftKnown, add.RightOperand).Accept(this)).Accept(this);
                    if (add.RightOperand is ConstantValue)
                        return new Add(MultiplyConstantValues(leftKnown, (ConstantValue)add.RightOperand), new Multiply(leftKnown, add.LeftOperand).Accept(this)).Accept(this);
                    return res;
                }
                if (right is Subtract)
                {
                    var sub = right as Subtract;
                    if (sub.LeftOperand is ConstantValue)
                        return new Subtract(MultiplyConstantValues(leftKnown, (ConstantValue)sub.LeftOperand), new Multiply(leftKnown, sub.RightOperand).Accept(this)).Accept(this);
                    if (sub.RightOperand is ConstantValue)
                        return new Subtract(new Multiply(leftKnown, sub.LeftOperand).Accept(this), MultiplyConstantValues(leftKnown, (ConstantValue)sub.RightOperand)).Accept(this);
                    return res;
                }
                if (right is Negate)
                {
                    var neg = right as Negate;
                    return new Multiply(NegateConstantValue(leftKnown), neg.Operand).Accept(this);
                }
                return res;
            }
            // A constant on the right is moved to the left and reduced again, so x * 3 ends as 3 *
            // x.
            if (right is ConstantValue)
			{
				return new Multiply(right, left).Accept(this);
			}
			return res;
		}

		/// <summary>
		/// Folds only when both sides reduce to constants; otherwise NewInstance rebuilds the node
		/// with the reduced operands. The divisor is checked after reduction, so a divisor such as
		/// y - y that reduces to zero also throws.
		/// </summary>
		public override Expression Visit(Divide expression)
		{
			var left = expression.LeftOperand.Accept<Expression>(this);
			var right = expression.RightOperand.Accept<Expression>(this);
			if (right.IsZero())
				throw new DivideByZeroException($"Divided by zero: ({left}) / ({right})");
			if (left is ConstantValue && right is ConstantValue)
			{
				return DivideConstantValues((ConstantValue)left, (ConstantValue)right);
			}
			return expression.NewInstance(left, right);
		}

		/// <summary>
		/// Works like Visit(Divide), but the folded result is always an integer constant truncated
		/// toward zero.
		/// </summary>
		public override Expression Visit(IntegerDivide expression)
		{
			var left = expression.LeftOperand.Accept<Expression>(this);
			var right = expression.RightOperand.Accept<Expression>(this);
			if (right.IsZero())
				throw new DivideByZeroException($"Divided by zero: ({left}) // ({right})");
			if (left is ConstantValue && right is ConstantValue)
			{
				return IntegerDivideConstantValues((ConstantValue)left, (ConstantValue)right);
			}
			return expression.NewInstance(left, right);

		}

		/// <summary>
		/// Folds only when base and exponent are both constants; no identity such as x ^ 1 or x ^ 0
		/// is applied.
		/// </summary>
		public override Expression Visit(Power expression)
		{
			var left = expression.LeftOperand.Accept<Expression>(this);
			var right = expression.RightOperand.Accept<Expression>(this);
			if (left is ConstantValue && right is ConstantValue)
			{
				return PowerConstantValues((ConstantValue)left, (ConstantValue)right);
			}
			return expression.NewInstance(left, right);
		}

		/// <summary>
		/// Exactly one evaluator must report that it handles the node's runtime type; none or
		/// several throw InvalidOperationException. The chosen evaluator receives this visitor
		/// together with the node, and its result is returned as is.
		/// </summary>
		public override Expression Visit(Function expression)
		{
			var calculators = functionEvaluators.Where(fe => fe.CanEvaluateFunctionType(expression.GetType())).ToList();
			if (calculators.Count > 1)
				throw new InvalidOperationException(string.Format("Ambigious function evaluation for {0}. Candidates: {1}", expression.Name, string.Join("", calculators.Select(c => c.ExtensionName))));
			if (calculators.Count == 0)
				throw new InvalidOperationException(string.Format("Couldn't evaluate function {0}", expression.Name));
			return calculators[0].EvaluateFunction(expression, this);
		}

		/// <summary>
		/// Constants are leaf nodes returned as the same instance, which lets Visit(Add) detect
		/// unchanged operands by reference.
		/// </summary>
		public override Expression Visit(ConstantIntegerValue expression)
		{
			return expression;
		}

		public override Expression Visit(ConstantDoubleValue expression)
		{
			return expression;
		}

        public override Expression Visit(ConstantBigNumberValue expression)
        {
            return expression;
        }

        public override Expression Visit(ConstantEulersNumber expression)
        {
            return expression;
        }

        /// <summary>
        /// Reduces the operand, then pushes the sign into a reachable constant. -(1) gives -1,
        /// -(-1) gives 1, -(0) returns the zero, other constants go through NegateConstantValue,
        /// and a double negation cancels.
        /// </summary>
        public override Expression Visit(Negate expression)
        {
            var res = expression.Operand.Accept<Expression>(this);
            if (res.IsOne())
                return CreateConstantValue(-1);
            if (res.IsMinusOne())
                return CreateConstantValue(1);
            if (res.IsZero())
                return res;
            if (res is ConstantValue)
                return NegateConstantValue((ConstantValue)res);
            if (res is Negate)
                return ((Negate)res).Operand;
            var newRes = new Negate(res);
            // -(c + y) and -(y + c) become (-c) - y and are reduced again, e.g. -(3 + y) gives -3
            // - y.
            if(res is Add)
            {
                var add = res as Add;
                if (add.LeftOperand is ConstantValue)
                    return new Subtract(NegateConstantValue((ConstantValue)add.LeftOperand), add.RightOperand).Accept(this);
                if (add.RightOperand is ConstantValue)
                    return new Subtract(NegateConstantValue((ConstantValue)add.RightOperand), add.LeftOperand).Accept(this);
                return newRes;
            }
            // -(a - b) flips to b - a when either side is a constant; the flipped difference is
            // returned without another reduction pass.
            if (res is Subtract)
            {
                var sub = res as Subtract;
                if (sub.LeftOperand is ConstantValue || sub.RightOperand is ConstantValue)
                    return new Subtract(sub.RightOperand, sub.LeftOperand);
                return newRes;
            }
            // -(c * y) and -(y * c) move the sign into the constant, e.g. -(3 * y) gives (-3) * y.
            if (res is Multiply)
            {
                var mul = res as Multiply;
                if (mul.LeftOperand is ConstantValue)
                    return new Multiply(NegateConstantValue((ConstantValue)mul.LeftOperand), mul.RightOperand).Accept(this);
                if (mul.RightOperand is ConstantValue)
                    return new Multiply(NegateConstantValue((ConstantValue)mul.RightOperand), mul.LeftOperand).Accept(this);
                return newRes;
            }
            // The sign of a quotient goes to whichever side is constant, the dividend first: -(6 /
            // y) gives (-6) / y, and -(y / 2) gives y / (-2).
            if (res is Divide)
            {
                var div = res as Divide;
                if (div.LeftOperand is ConstantValue)
                    return new Divide(NegateConstantValue((ConstantValue)div.LeftOperand), div.RightOperand).Accept(this);
                if (div.RightOperand is ConstantValue)
                    return new Divide(div.LeftOperand, NegateConstantValue((ConstantValue)div.RightOperand)).Accept(this);
                return newRes;
            }
            return newRes;
        }

        /// <summary>
        /// Reduces with no variable bindings and the default evaluators. Each helper creates a new
        /// visitor, so calls share nothing but the read-only empty dictionaries.
        /// </summary>
        public static Expression ReduceExpression(Expression expression)
		{
			return expression.Accept(new EvaluateConstantExpressionsVisitor(emptyInts, emptyDoubles, DefaultFunctionEvaluators));
		}

        public static Expression ReduceExpression(Expression expression, IFunctionEvaluator[] functionEvaluators)
        {
            return expression.Accept(new EvaluateConstantExpressionsVisitor(emptyInts, emptyDoubles, functionEvaluators));
        }

        /// <summary>
        /// Null dictionaries are replaced by the shared empty ones so the visitor can look up names
        /// without null checks.
        /// </summary>
        public static Expression ReduceExpression(IReadOnlyDictionary<string, int> integerVariableValues, IReadOnlyDictionary<string, double> doubleVariableValues, Expression expression)
        {
            return expression.Accept(new EvaluateConstantExpressionsVisitor(integerVariableValues ?? emptyInts, doubleVariableValues ?? emptyDoubles, DefaultFunctionEvaluators));
        }

        public static Expression ReduceExpression(
			IReadOnlyDictionary<string, int> integerVariableValues,
			IReadOnlyDictionary<string, double> doubleVariableValues,
			Expression expression,
            IFunctionEvaluator[] functionEvaluators)
		{
			return expression.Accept(new EvaluateConstantExpressionsVisitor(integerVariableValues ?? emptyInts, doubleVariableValues ?? emptyDoubles, functionEvaluators));
		}

		/// <summary>
		/// Returns a double only when the reduced result is a constant. For example, 2 * 3 + 1
		/// gives 7.0, while x + 1 with x unbound stays symbolic and throws
		/// InvalidOperationException.
		/// </summary>
		public static double ReduceExpressionToDouble(Expression expression)
		{
			return ReduceExpressionToDouble(emptyInts, emptyDoubles, expression);
		}

		public static double ReduceExpressionToDouble(
			IReadOnlyDictionary<string, int> integerVariableValues,
			IReadOnlyDictionary<string, double> doubleVariableValues,
			Expression expression)
        {
            return ReduceExpressionToDouble(integerVariableValues, doubleVariableValues, expression, DefaultFunctionEvaluators);
        }

        public static double ReduceExpressionToDouble(
			IReadOnlyDictionary<string, int> integerVariableValues,
			IReadOnlyDictionary<string, double> doubleVariableValues,
			Expression expression,
            IFunctionEvaluator[] functionEvaluators)
		{
            var intermediaryResult = expression.Accept(new EvaluateConstantExpressionsVisitor(integerVariableValues ?? emptyInts, doubleVariableValues ?? emptyDoubles, functionEvaluators));
			var constValue = intermediaryResult as ConstantValue;
			if (!(intermediaryResult is ConstantValue))
				throw new InvalidOperationException("The expression couldn't be reduced to a constant value. Result: " + intermediaryResult.ToString());
			return constValue.GetDoubleValue();
		}

		/// <summary>
		/// Integer constants are returned directly. Any other constant throws unless
		/// truncateIfDouble is set, in which case the double is cast to int, truncating toward
		/// zero: 7 / 2 reduces to 3.5 and yields 3, and -2.9 yields -2.
		/// </summary>
		public static int ReduceExpressionToInteger(
			IReadOnlyDictionary<string, int> integerVariableValues,
			IReadOnlyDictionary<string, double> doubleVariableValues,
			Expression expression,
			bool truncateIfDouble)
        {
            return ReduceExpressionToInteger(integerVariableValues, doubleVariableValues, expression, DefaultFunctionEvaluators, truncateIfDouble);
        }

        public static int ReduceExpressionToInteger(
			IReadOnlyDictionary<string, int> integerVariableValues,
			IReadOnlyDictionary<string, double> doubleVariableValues,
			Expression expression,
            IFunctionEvaluator[] functionEvaluators,
			bool truncateIfDouble)
		{
            var intermediaryResult = expression.Accept(new EvaluateConstantExpressionsVisitor(integerVariableValues ?? emptyInts, doubleVariableValues ?? emptyDoubles, functionEvaluators));
			var constValue = intermediaryResult as ConstantValue;
			if (constValue == null)
				throw new InvalidOperationException("The expression couldn't be reduced to a constant value. Result: " + intermediaryResult.ToString());
			var intVal = constValue as ConstantIntegerValue;
			if (intVal == null)
			{
				if (!truncateIfDouble)
					throw new InvalidOperationException("The expression couldn't be reduced to an integer value. Result: " + intermediaryResult.ToString());
				else
					return (int)constValue.GetDoubleValue();
			}
			return intVal.GetIntegerValue();
		}

        /// <summary>
        /// Shared empty lookups used when no bindings are supplied; the visitor only reads them.
        /// </summary>
        private readonly static Dictionary<string, int> emptyInts = new Dictionary<string, int>(1);
        private readonly static Dictionary<string, double> emptyDoubles = new Dictionary<string, double>(1);
        /// <summary>
        /// Built on first access. The true argument makes the Lazy thread-safe, so concurrent first
        /// calls still create a single array.
        /// </summary>
        private readonly static Lazy<IFunctionEvaluator[]> defaultFunctionEvaluators = new Lazy<IFunctionEvaluator[]>(() => new IFunctionEvaluator[] { CosExtensions.Instance, SinExtensions.Instance, LogExtensions.Instance, ExpExtensions.Instance }, true);
    }
}
