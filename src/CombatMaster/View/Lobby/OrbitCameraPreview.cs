/*
 * Declares a subclass of OrbitPreview that adds no members of its own.
 */
namespace CombatMaster.View.Lobby
{
    public class OrbitCameraPreview : OrbitPreview
    {
    }
}
