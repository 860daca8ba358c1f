/// <summary>
/// Transition timing: Instantly is zero and the default, then AtTheAnimEnd and Gradually.
/// </summary>
public enum TransitionMode : int
{
    Instantly = 0,
    AtTheAnimEnd = 1,
    Gradually = 2,
}
