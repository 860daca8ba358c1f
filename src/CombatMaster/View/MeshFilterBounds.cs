/*
 * Holds an Inspector-serialized position and bounds size for a GameObject that must also carry a
 * MeshFilter.
 */
using UnityEngine;

namespace CombatMaster.View
{
	/// <summary>
	/// Unity adds a MeshFilter automatically when this component is attached.
	/// </summary>
	[RequireComponent(typeof(MeshFilter))]
	public class MeshFilterBounds : MonoBehaviour
	{
		[SerializeField]
		private Vector3 _position;

		[SerializeField]
		private Vector3 _boundsSize;

		private MeshFilter _meshFilter;

		private void Awake()
		{
		}

		private void Update()
		{
		}

		private void OnDrawGizmosSelected()
		{
		}
	}
}
