using UnityEngine;

/// <summary>
/// The lettered and numbered squares drawn over a battle royale map
/// </summary>
public class MapGrid : MonoBehaviour
{
}
