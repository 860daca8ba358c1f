/*
 * Lists three difficulty levels: Premier is 0, Masters 1 and Hardcore 2.
 */
namespace Quadania
{
    public enum DifficultyLevel : int
    {
        Premier,

        Masters,

        Hardcore
    }
}
