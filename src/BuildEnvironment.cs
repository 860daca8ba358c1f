/// <summary>
/// Int-backed choice between two build targets, with Debug at zero and Prod at one.
/// </summary>
public enum BuildEnvironment : int
{
    Debug = 0,
    Prod = 1,
}
