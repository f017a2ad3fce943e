/*
 * Integer-backed choice of Combo, multi Combo, Checkbox or Radio, with None as 0 and therefore the
 * value of any unset field.
 */
namespace renrara.ISpec.ObjectLibrary.Verticals
{
	public enum VerticalType
	{
		None = 0,
		Combo = 1,
		Combo_Multi = 2,
		Checkbox = 3,
		Radio = 4
	}
}
