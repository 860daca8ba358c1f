/*
 * Lists tracer colors; None is 0 and is the default, and the colors run from 1 to 5.
 */
namespace Quadania
{
    public enum TracerColor : int
    {
        None,

        Green,

        Red,

        Purple,

        Blue,

        DragonBreath
    }
}
