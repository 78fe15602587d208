namespace Rallato.POAssist.CNSupport
{
	/// <summary>
	/// A copy of Rallato.Shared.CN.EPromptControlTypes
	/// </summary>
	/// <remarks>
	/// Copied here, since POAssist GUI intefaces are used by CN. CN definition is to be 
	/// used externally. 
	/// </remarks>
	public enum EPromptControlTypes : short
	{
		/// <see cref="Rallato.Shared.CN.EPromptControlTypes.Undefined"/>
		Undefined			 = 0, 
		
		/// <see cref="Rallato.Shared.CN.EPromptControlTypes.Confirmation"/>
		Confirmation		 = 1, 

				/// <see cref="Rallato.Shared.CN.EPromptControlTypes.SingleSelection"/>
		SingleSelection		 = 2,

		/// <see cref="Rallato.Shared.CN.EPromptControlTypes.MultiSelection"/>
		MultiSelection		 = 3,

		/// <see cref="Rallato.Shared.CN.EPromptControlTypes.Date"/>
		Date				 = 4,

		/// <see cref="Rallato.Shared.CN.EPromptControlTypes.NumberAmount"/>
		NumberAmount		 = 5,

		/// <see cref="Rallato.Shared.CN.EPromptControlTypes.Text"/>
		Text				 = 6,

		/// <see cref="Rallato.Shared.CN.EPromptControlTypes.SelectQuadrant"/>
		SelectQuadrant		 = 7, 

		/// <see cref="Rallato.Shared.CN.EPromptControlTypes.SelectThooth"/>
		SelectThooth		 = 9, 

		/// <see cref="Rallato.Shared.CN.EPromptControlTypes.SelectSextant"/>
		SelectSextant		 = 11,

		/// <see cref="Rallato.Shared.CN.EPromptControlTypes.SelectSurfaces"/>
		SelectSurfaces		 = 13,

		/// <summary>Names the clinical notes prompt setup and prompt form use for the values above</summary>
		Invalid = Undefined,
		Unknown = Undefined,
		Empty = Undefined,
		StaticText = Confirmation,
		OneFromList = SingleSelection,
		ListBox = SingleSelection,
		Combo = SingleSelection,
		ListText = SingleSelection,
		MultipleSelect = MultiSelection,
		ListCheck = MultiSelection,
		Calendar = Date,
		NumberPad = NumberAmount,
		TextBox = Text,
		Quadrant = SelectQuadrant,
		Tooth = SelectThooth,
		Sextant = SelectSextant,
		Surface = SelectSurfaces
	}
}
