/*
 * Lists two fire modes; Auto is 0 and is therefore the default value.
 */
namespace Quadania
{
    public enum FireMode : int
    {
        Auto,

        Semi_Auto
    }
}
