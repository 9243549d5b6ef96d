using System.Drawing.Drawing2D;

namespace QuizFaber.Layout
{
	/// <summary>
	/// Fornisce l'elenco dei layout di default previsti dalla release
	/// </summary>
	public enum QmakeDefaultLayoutNames
	{
		/// <summary>
		/// MODERN is 0, so a default-initialized value of this enum is MODERN.
		/// </summary>
		MODERN					= 0, //valori di default dei parametri del layout
		CLASSIC					= 1, //valori classici
		ELEGANT					= 2,
		COMPUTER				= 3, //Computer
		PROFESSIONAL			= 4, //Professional
		ALTERNATIVE				= 5, //Alternative
		MODERN_GREEN			= 6
	}

	/// <summary>
	/// Fornisce l'elenco dei tipi di unità di misura per i layout
	/// </summary>
	public enum QmakeLayoutUnitType
	{
		/// <summary>
		/// Percentage is 0 and therefore the default unit.
		/// </summary>
		QMAKE_PERCENTAGE		= 0,
		QMAKE_PIXEL				= 1
	}


}
