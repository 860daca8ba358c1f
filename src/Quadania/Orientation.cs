/*
 * Lists two orientations; Horizontal is 0 and is the default.
 */
namespace Quadania
{
    public enum Orientation : int
    {
        Horizontal,

        Vertical
    }
}
