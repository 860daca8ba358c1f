/*
 * Lists four reticle styles, numbered 0 to 3 in declaration order.
 */
namespace Quadania
{
    public enum ReticleStyle : int
    {
        DarkOriginal,

        LightClean,

        DarkClean,
        Transparent
    }
}
