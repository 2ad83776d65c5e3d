using PeterO.Numbers;	

namespace ZetaModelChecker.TemporalLogics.Arithmetic
{
	/// <summary>
	/// Class containing data about some commonly used constants.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// These digit strings go far past double precision of about 17 significant digits;
		/// EFloat.FromString parses them as exact decimals, so every digit is kept for
		/// high-precision arithmetic.
		/// </summary>
		private const string pi = "3.14159265358979323846264338327950288419716939937510582097494459230781640628620899862803";
		private const string EulersNumber = "2.71828182845904523536028747135266249775724709369995957496696762772407663035354759457138";
		private const string sqrt2 = "1.41421356237309504880168872420969807856967187537694807317667973799073247846210703885039";

		/// <summary>
		/// Constant for PI's value.
		/// </summary>
        public static EFloat Pi = EFloat.FromString(pi);

		/// <summary>
		/// Constant for Euler's number.
		/// </summary>
        public static EFloat E = EFloat.FromString(EulersNumber);

		/// <summary>
		/// Constant for square root of 2.
		/// </summary>
        public static EFloat Sqrt2 = EFloat.FromString(sqrt2);
	}
}
