/*
 * Turns an arithmetic expression tree into a System.Linq.Expressions lambda of type Func<int[],
 * double[], double>. A static CompileToExpression overload creates a compiler from named integer
 * and double variables, given directly or split by an IVariableAllocator after
 * GatherVariablesVisitor collects the names. It then visits the tree, and each Visit returns a
 * Linq node tagged Integer or Double, with mixed operands widened to double. The constructor
 * prepares one local per variable, loaded from the two array parameters, and the final block runs
 * those loads before the result, which is converted to double. Function nodes are handed to
 * exactly one matching IFunctionCompiler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZetaModelChecker.TemporalLogics.Arithmetic.ExpressionTree;
using ZetaModelChecker.TemporalLogics.Arithmetic.FunctionExtensions;


namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers.Compiler
{
    /// <summary>
    ///     Compiles Arithmetic languages into Linq expressions
    /// </summary>
    public class DotNetExpressionCompiler
       : ErrorBaseArithmeticVisitor<KeyValuePair<Expression, ResultType>>
    {
        #region Constructor and Properties

        /// <summary>
        /// Created once on first access and shared: every read of DefaultFunctionCompilers returns
        /// the same array instance, so changing its elements affects all later default
        /// compilations.
        /// </summary>
        private static readonly Lazy<IFunctionCompiler[]> defaultFunctionCompilers = new Lazy<IFunctionCompiler[]>(() =>
            {
                return new IFunctionCompiler[]
                {
                    CosExtensions.Instance,
                    SinExtensions.Instance,
                    LogExtensions.Instance,
                    ExpExtensions.Instance
                };
            }, isThreadSafe: true);

        public static IFunctionCompiler[] DefaultFunctionCompilers
        {
            get { return defaultFunctionCompilers.Value; }
        }


        /// <summary>
        /// Candidates consulted by Visit(Function); never null, since the factory methods replace a
        /// null argument with an empty array, which makes any function node fail to compile.
        /// </summary>
        private readonly IFunctionCompiler[] functionCompilers;
        /// <summary>
        /// Lambda parameters: variable i of each list is read from index i of the matching array.
        /// </summary>
        private readonly ParameterExpression integerArrayParameter;
        private readonly ParameterExpression doubleArrayParameter;
        /// <summary>
        /// Statements of the generated block, in order: one load per declared variable, then the
        /// result expression appended last by CompileToExpression, which becomes the block's value.
        /// </summary>
        private readonly List<Expression> localVariableAssignments;




        /// <summary>
        /// Private so that only the CompileToExpression overloads create instances. Each instance
        /// serves one tree, because the result is appended to localVariableAssignments after the
        /// visit.
        /// </summary>
        private DotNetExpressionCompiler(
            string[] integerVariables,
            string[] doubleVariables,
            IFunctionCompiler[] functionCompilers,
            bool checkedArithmetic)
        {
            CheckedArithmetic = checkedArithmetic;
            IntegerVariables = new HashSet<string>(integerVariables);
            DoubleVariables = new HashSet<string>(doubleVariables);
            this.functionCompilers = functionCompilers;

            // A name in both lists would make its type ambiguous for Visit(VariableReference), so
            // any overlap throws before any locals are built.
            HashSet<string> intersection = new HashSet<string>(integerVariables);
            intersection.IntersectWith(doubleVariables);
            if (intersection.Count > 0)
            {
                throw new InvalidOperationException("Variables declared twice: " + string.Join("; ", intersection));
            }

            localVariableAssignments = new List<Expression>();

            integerArrayParameter = Expression.Parameter(typeof(int[]), "integerValues");

            doubleArrayParameter = Expression.Parameter(typeof(double[]), "doubleValues");

            // Example: integerVariables {"x","y"} and doubleVariables {"z"} give x =
            // integerValues[0], y = integerValues[1] and z = doubleValues[0], so callers must fill
            // the arrays in the same order as the lists.
            Dictionary<string, ParameterExpression> localVariables
                = new Dictionary<string, ParameterExpression>(integerVariables.GetLength(0) + doubleVariables.GetLength(0));
            for (int i = 0; i < integerVariables.GetLength(0); ++i)
            {
                ParameterExpression parameter = Expression.Variable(typeof(int), integerVariables[i]);

                BinaryExpression assignment
                    = Expression.Assign(parameter,
                        Expression.ArrayIndex(integerArrayParameter, Expression.Constant(i, typeof(int))));

                localVariableAssignments.Add(assignment);
                // A name repeated inside one list makes Dictionary.Add throw ArgumentException
                // here, since the overlap check above only compares the two lists with each other.
                localVariables.Add(integerVariables[i], parameter);
            }
            for (int i = 0; i < doubleVariables.GetLength(0); ++i)
            {
                ParameterExpression parameter = Expression.Variable(typeof(double), doubleVariables[i]);

                BinaryExpression assignment
                    = Expression.Assign(parameter,
                        Expression.ArrayIndex(doubleArrayParameter, Expression.Constant(i, typeof(int))));

                localVariableAssignments.Add(assignment);
                localVariables.Add(doubleVariables[i], parameter);
            }

            LocalVariables = localVariables;
        }


        /// <summary>
        /// When true, integer add, subtract, multiply and negate use the checked Linq nodes, which
        /// throw OverflowException when the lambda runs instead of wrapping.
        /// </summary>
        public bool CheckedArithmetic { get; private set; }

        public HashSet<string> IntegerVariables { get; private set; }

        public HashSet<string> DoubleVariables { get; private set; }

        public IReadOnlyDictionary<string, ParameterExpression> LocalVariables { get; private set; }
        #endregion

        #region IArithmeticExpressionVisitor implementation


        /// <summary>
        /// Returns the local created in the constructor, tagged with the type of the list the name
        /// came from. A name in neither list throws while compiling, not when the lambda runs.
        /// </summary>
        public override KeyValuePair<Expression, ResultType> Visit(VariableReference expression)
        {
            if (IntegerVariables.Contains(expression.Name))
            {
                return LocalVariables[expression.Name].IntegerResult();
            }
            if (DoubleVariables.Contains(expression.Name))
            {
                return LocalVariables[expression.Name].DoubleResult();
            }
            throw new InvalidOperationException("Undefined variable: " + expression.Name);
        }

        /// <summary>
        /// Both operands are compiled first. If both are Integer the sum stays int; otherwise any
        /// int side is widened with ConvertToDouble, so x(int) + 2.5 compiles to (double)x + 2.5
        /// tagged Double.
        /// </summary>
        public override KeyValuePair<Expression, ResultType> Visit(Add expression)
        {
            var lhs = expression.LeftOperand.Accept(this);
            var rhs = expression.RightOperand.Accept(this);

            if (lhs.Value == ResultType.Integer && rhs.Value == ResultType.Integer)
            {
                if (CheckedArithmetic)
                {
                    return Expression.AddChecked(lhs.Key, rhs.Key).IntegerResult();
                }
                else
                {
                    return Expression.Add(lhs.Key, rhs.Key).IntegerResult();
                }
            }
            else
            {
                Expression lhe = lhs.Value == ResultType.Integer ? lhs.Key.ConvertToDouble() : lhs.Key;
                Expression rhe = rhs.Value == ResultType.Integer ? rhs.Key.ConvertToDouble() : rhs.Key;
                if (CheckedArithmetic)
                {
                    return Expression.AddChecked(lhe, rhe).DoubleResult();
                }
                else
                {
                    return Expression.Add(lhe, rhe).DoubleResult();
                }
            }
        }

        /// <summary>
        /// Same promotion as Add: int minus int stays int, and a single double operand makes the
        /// whole difference double.
        /// </summary>
        public override KeyValuePair<Expression, ResultType> Visit(Subtract expression)
        {
            var lhs = expression.LeftOperand.Accept(this);
            var rhs = expression.RightOperand.Accept(this);

            if (lhs.Value == ResultType.Integer && rhs.Value == ResultType.Integer)
            {
                if (CheckedArithmetic)
                {
                    return Expression.SubtractChecked(lhs.Key, rhs.Key).IntegerResult();
                }
                else
                {
                    return Expression.Subtract(lhs.Key, rhs.Key).IntegerResult();
                }
            }
            else
            {
                Expression lhe = lhs.Value == ResultType.Integer ? lhs.Key.ConvertToDouble() : lhs.Key;
                Expression rhe = rhs.Value == ResultType.Integer ? rhs.Key.ConvertToDouble() : rhs.Key;
                if (CheckedArithmetic)
                {
                    return Expression.SubtractChecked(lhe, rhe).DoubleResult();
                }
                else
                {
                    return Expression.Subtract(lhe, rhe).DoubleResult();
                }
            }
        }

        /// <summary>
        /// Same promotion as Add: int times int stays int, with overflow checking only when
        /// CheckedArithmetic is set; a single double operand makes the product double.
        /// </summary>
        public override KeyValuePair<Expression, ResultType> Visit(Multiply expression)
        {
            var lhs = expression.LeftOperand.Accept(this);
            var rhs = expression.RightOperand.Accept(this);

            if (lhs.Value == ResultType.Integer && rhs.Value == ResultType.Integer)
            {
                if (CheckedArithmetic)
                {
                    return Expression.MultiplyChecked(lhs.Key, rhs.Key).IntegerResult();
                }
                else
                {
                    return Expression.Multiply(lhs.Key, rhs.Key).IntegerResult();
                }
            }
            else
            {
                Expression lhe = lhs.Value == ResultType.Integer ? lhs.Key.ConvertToDouble() : lhs.Key;
                Expression rhe = rhs.Value == ResultType.Integer ? rhs.Key.ConvertToDouble() : rhs.Key;
                if (CheckedArithmetic)
                {
                    return Expression.MultiplyChecked(lhe, rhe).DoubleResult();
                }
                else
                {
                    return Expression.Multiply(lhe, rhe).DoubleResult();
                }
            }
        }

        /// <summary>
        /// Always yields a double, even for two integers: 7 / 2 becomes (double)7 / (double)2 =
        /// 3.5. IntegerDivide is the node that gives an integer quotient.
        /// </summary>
        public override KeyValuePair<Expression, ResultType> Visit(Divide expression)
        {
            var lhs = expression.LeftOperand.Accept(this);
            var rhs = expression.RightOperand.Accept(this);

            {
                Expression lhe = lhs.Value == ResultType.Integer ? lhs.Key.ConvertToDouble() : lhs.Key;
                Expression rhe = rhs.Value == ResultType.Integer ? rhs.Key.ConvertToDouble() : rhs.Key;

                return Expression.Divide(lhe, rhe).DoubleResult();
            }
        }
        public override KeyValuePair<Expression, ResultType> Visit(IntegerDivide expression)
        {
            var lhs = expression.LeftOperand.Accept(this);
            var rhs = expression.RightOperand.Accept(this);

            // Int by int uses integer division, which truncates toward zero (7 / 2 = 3, -7 / 2 =
            // -3) and throws DivideByZeroException at run time for a zero divisor.
            if (lhs.Value == ResultType.Integer && rhs.Value == ResultType.Integer)
            {
                return Expression.Divide(lhs.Key, rhs.Key).IntegerResult();
            }
            else
            {
                Expression lhe = lhs.Value == ResultType.Integer ? lhs.Key.ConvertToDouble() : lhs.Key;
                Expression rhe = rhs.Value == ResultType.Integer ? rhs.Key.ConvertToDouble() : rhs.Key;

                // With a double operand the quotient is computed in double and then converted to
                // int, which truncates toward zero: 7.5 / 2 = 3.75 becomes 3.
                return Expression.Divide(lhe, rhe).ConvertToInteger().IntegerResult();
            }
        }

        /// <summary>
        /// Both sides are widened to double, so the result is always Double; for example, 2 ^ 3
        /// gives 8.0.
        /// </summary>
        public override KeyValuePair<Expression, ResultType> Visit(Power expression)
        {
            var lhs = expression.LeftOperand.Accept(this);
            var rhs = expression.RightOperand.Accept(this);

            {
                Expression lhe = lhs.Value == ResultType.Integer ? lhs.Key.ConvertToDouble() : lhs.Key;
                Expression rhe = rhs.Value == ResultType.Integer ? rhs.Key.ConvertToDouble() : rhs.Key;

                return Expression.Power(lhe, rhe).DoubleResult();
            }
        }

        /// <summary>
        /// Selection uses the node's runtime type, not its name. Exactly one registered compiler
        /// must accept that type, and it receives both the node and this visitor.
        /// </summary>
        public override KeyValuePair<Expression, ResultType> Visit(Function expression)
        {
            List<IFunctionCompiler> compilers
                = functionCompilers.Where(fc => fc.CanCompileFunctionType(expression.GetType())).ToList();

            if (compilers.Count > 1)
            {
                throw new InvalidOperationException(
                    string.Format("Ambiguous function compiler for {0}. Candidates: {1}", expression.Name,
                        string.Join("", compilers.Select(c => c.ExtensionName))));
            }
            if (compilers.Count == 0)
            {
                throw new InvalidOperationException(string.Format("Couldn't compile function {0}", expression.Name));
            }

            return compilers[0].CompileFunction(expression, this);
        }

        public override KeyValuePair<Expression, ResultType> Visit(ConstantIntegerValue expression)
        {
            return Expression.Constant(expression.GetIntegerValue(), typeof (int)).IntegerResult();
        }

        public override KeyValuePair<Expression, ResultType> Visit(ConstantDoubleValue expression)
        {
            return Expression.Constant(expression.GetDoubleValue(), typeof (double)).DoubleResult();
        }

        /// <summary>
        /// Big-number constants are emitted as their double value, so any precision beyond a double
        /// is lost in the compiled code.
        /// </summary>
        public override KeyValuePair<Expression, ResultType> Visit(ConstantBigNumberValue expression)
        {
            return Expression.Constant(expression.GetDoubleValue(), typeof(double)).DoubleResult();
        }

        public override KeyValuePair<Expression, ResultType> Visit(ConstantEulersNumber expression)
        {
            return Expression.Constant(Math.E, typeof(double)).DoubleResult();
        }
        /// <summary>
        /// The result keeps the operand's type. With CheckedArithmetic set, an int operand equal to
        /// int.MinValue throws OverflowException when the lambda runs.
        /// </summary>
        public override KeyValuePair<Expression, ResultType> Visit(Negate expression)
        {
            var arg = expression.Operand.Accept(this);
            if (arg.Value == ResultType.Integer)
            {
                if (CheckedArithmetic)
                {
                    return Expression.NegateChecked(arg.Key).IntegerResult();
                }
                else
                {
                    return Expression.Negate(arg.Key).IntegerResult();
                }
            }
            else
            {
                if (CheckedArithmetic)
                {
                    return Expression.NegateChecked(arg.Key).DoubleResult();
                }
                else
                {
                    return Expression.Negate(arg.Key).DoubleResult();
                }
            }

        }
        #endregion


        #region Public Methods

        /// <summary>
        /// Convenience overload using the shared default function compilers and unchecked
        /// arithmetic.
        /// </summary>
        public static Expression<Func<int[], double[], double>> CompileToExpression(
            ZetaModelChecker.TemporalLogics.Common.ExpressionTree.Expression expression, IVariableAllocator variableAllocator)
        {
            return CompileToExpression(expression, variableAllocator, DefaultFunctionCompilers, false);
        }


        public static Expression<Func<int[], double[], double>> CompileToExpression(
           ZetaModelChecker.TemporalLogics.Common.ExpressionTree.Expression expression, IVariableAllocator variableAllocator
           , IFunctionCompiler[] functionCompilers, bool checkedArithmetic)
        {
            // computing full allocation
            HashSet<string> variableNames = expression.Accept(new GatherVariablesVisitor());

            // The allocator splits the gathered names into the two typed lists. Their combined
            // length must equal the number of distinct names, otherwise the unallocated names are
            // reported.
            string[] integerVariables, doubleVariables;
            variableAllocator.AllocateVariables(variableNames, out integerVariables, out doubleVariables);
            int allocatedVariableCount = integerVariables.GetLength(0) + doubleVariables.GetLength(0);
            if (allocatedVariableCount != variableNames.Count)
            {
                // Removing every allocated name leaves only those the allocator skipped, which
                // form the exception message.
                variableNames.ExceptWith(integerVariables);
                variableNames.ExceptWith(doubleVariables);

                throw new InvalidOperationException("Some variables weren't allocated: " + string.Join("; ", variableNames));
            }

            DotNetExpressionCompiler compiler = new DotNetExpressionCompiler(integerVariables, doubleVariables, functionCompilers ?? new IFunctionCompiler[0], checkedArithmetic);
            var returnKVP = expression.Accept(compiler);
            // The lambda always returns double, so an Integer result is widened: for x + 1 with x
            // an int, the body ends with (double)(x + 1).
            Expression resultExpression = returnKVP.Value == ResultType.Integer ? returnKVP.Key.ConvertToDouble() : returnKVP.Key;
            // Appended last, so the block runs every variable load before the result and returns
            // the result's value.
            compiler.localVariableAssignments.Add(resultExpression);

            // Every variable from both lists is declared and loaded, whether or not the tree uses
            // it.
            Expression mainExpression = Expression.Block(compiler.LocalVariables.Values, compiler.localVariableAssignments);

            return Expression.Lambda<Func<int[], double[], double>>(
                mainExpression, compiler.integerArrayParameter, compiler.doubleArrayParameter);
        }

        /// <summary>
        /// For callers that already know the typed lists. Names are not gathered or checked against
        /// the tree beforehand, so a reference missing from both lists throws from
        /// Visit(VariableReference) during compilation.
        /// </summary>
        public static Expression<Func<int[], double[], double>> CompileToExpression(
            ZetaModelChecker.TemporalLogics.Common.ExpressionTree.Expression expression, string[] integerVariables, string[] doubleVariables)
        {
            return CompileToExpression(expression, integerVariables, doubleVariables, DefaultFunctionCompilers, false);
        }

        public static Expression<Func<int[], double[], double>> CompileToExpression(
            ZetaModelChecker.TemporalLogics.Common.ExpressionTree.Expression expression, string[] integerVariables, string[] doubleVariables,
            IFunctionCompiler[] functionCompilers, bool checkedArithmetic)
        {
            DotNetExpressionCompiler compiler = new DotNetExpressionCompiler(integerVariables, doubleVariables, functionCompilers ?? new IFunctionCompiler[0], checkedArithmetic);
            var returnKVP = expression.Accept(compiler);

            Expression resultExpression = returnKVP.Value == ResultType.Integer ? returnKVP.Key.ConvertToDouble() : returnKVP.Key;
            compiler.localVariableAssignments.Add(resultExpression);

            Expression mainExpression = Expression.Block(compiler.LocalVariables.Values, compiler.localVariableAssignments);

            return Expression.Lambda<Func<int[], double[], double>>(
                mainExpression, compiler.integerArrayParameter, compiler.doubleArrayParameter);
        }

        /// <summary>
        /// Returns a runnable delegate built with Compile. Each call compiles again, so callers
        /// that evaluate the same tree repeatedly should keep the delegate.
        /// </summary>
        public static Func<int[], double[], double> CompileToLambda(
            ZetaModelChecker.TemporalLogics.Common.ExpressionTree.Expression expression, IVariableAllocator variableAllocator)
        {
            return CompileToLambda(expression, variableAllocator, DefaultFunctionCompilers, false);
        }

        public static Func<int[], double[], double> CompileToLambda(
           ZetaModelChecker.TemporalLogics.Common.ExpressionTree.Expression expression, IVariableAllocator variableAllocator,
           IFunctionCompiler[] functionCompilers, bool checkedArithmetic)
        {
            var expr = CompileToExpression(expression, variableAllocator, functionCompilers, checkedArithmetic);

            // Compiles the Linq tree into IL; errors in the arithmetic tree have already surfaced
            // as exceptions inside CompileToExpression.
            return expr.Compile();
        }
        #endregion
    }
}
