namespace RalteRo.TerrainUtility
{
    public class ToggleGameObjects : UnityEngine.MonoBehaviour
    {
        public void Toggle()
        {
        }

    }
}
