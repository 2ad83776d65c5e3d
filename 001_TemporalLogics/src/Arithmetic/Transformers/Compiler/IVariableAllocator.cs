/*
 * Given a set of variable names, fills two output arrays naming the variables allocated as
 * integers and as doubles.
 */
using System.Collections.Generic;

namespace ZetaModelChecker.TemporalLogics.Arithmetic.Transformers.Compiler
{
	public interface IVariableAllocator
	{
		void AllocateVariables(HashSet<string> variables, out string[] allocatedIntegerVariables, out string[] allocatedDoubleVariables);
	}
}
