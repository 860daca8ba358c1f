namespace CombatMaster.View.Lobby
{
    /// <summary>An orbit preview seen through the preview camera (the weapon customisation screens).</summary>
    public class OrbitCameraPreview : OrbitPreview
    {
    }
}
