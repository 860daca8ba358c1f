/// <summary>
/// Movement states numbered 0 to 6, with Stand as the default zero value.
/// </summary>
public enum MovementState
{
	Stand,
	Strafe,
	Walk,
	WalkBack,
	Running,
	Sprint,
	Downed
}
