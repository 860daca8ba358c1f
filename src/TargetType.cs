/// <summary>
/// Target kinds numbered 0 to 5, with None as the default zero value.
/// </summary>
public enum TargetType
{
	None,
	Dot,
	Default,
	Vertical,
	Round,
	WithoutTopLine
}
