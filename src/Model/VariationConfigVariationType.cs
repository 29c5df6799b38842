namespace Patmulgen.Model
{
	/// <summary>
	/// The member names are the VariationType values in the preset files and, with spaces for
	/// underscores, the texts of the variation type drop-downs. Bypass comes first, so a missing
	/// attribute loads as Bypass.
	/// </summary>
	public enum VariationConfigVariationType
	{
		Bypass,
		Repeater,
		Slice_Order_Randomizer,
		Random_Breaks,
		Reverse_Slice_Order,
		Slow_Down_Slices,
		Clear_Slices,
	}
}
