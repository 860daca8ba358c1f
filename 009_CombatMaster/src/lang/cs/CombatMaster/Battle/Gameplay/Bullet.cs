using UnityEngine;

namespace CombatMaster.Battle.Gameplay;

public class Bullet : MonoBehaviour
{
    [SerializeField]
    private MeshRenderer _bulletMesh;

    [SerializeField]
    private TrailRenderer _bulletTrail;

    [SerializeField]
    private ParticleSystem _bulletParticle;

    [SerializeField]
    private float _speed;

    [SerializeField]
    private float _minTrailTime;

    [SerializeField]
    private float _maxTrailTime;

    private Camera _camera;

    private Vector3 _startPosition;

    private Vector3 _targetPosition;

    private float _distance;

    private float _traveled;

    private bool _isMoving;

    private void ResetTrail()
    {
    }

    public void Launch(Vector3 origin, Vector3 target)
    {
    }

    private void ShowMesh()
    {
    }

    private void HideMesh()
    {
    }

    private void PlayParticle()
    {
    }

    public void LaunchFast(Vector3 origin, Vector3 target)
    {
    }

    private void StopParticle()
    {
    }

    private void UpdateTrailTime()
    {
    }

    public void LaunchWithTrail(Vector3 origin, Vector3 target)
    {
    }

    private void EnableTrail()
    {
    }

    private void Awake()
    {
    }

    public void LaunchWithParticle(Vector3 origin, Vector3 target)
    {
    }

    private void DisableTrail()
    {
    }

    private void ClearTrail()
    {
    }

    private void UpdatePosition()
    {
    }

    private void UpdateRotation()
    {
    }

    private void CheckArrival()
    {
    }

    private void FinishMove()
    {
    }

    public void MoveInstant(Vector3 origin, Vector3 target)
    {
    }

    public void LaunchVisible(Vector3 origin, Vector3 target)
    {
    }

    public void LaunchHidden(Vector3 origin, Vector3 target)
    {
    }

    public void LaunchFromCamera(Vector3 origin, Vector3 target)
    {
    }

    private void ResetState()
    {
    }

    private void ApplyVisibility()
    {
    }

    public void StartMove(Vector3 origin, Vector3 target)
    {
    }

    private void StopMove()
    {
    }

    public void Restart(Vector3 origin, Vector3 target)
    {
    }

    private void Update()
    {
    }

    private void Deactivate()
    {
    }
}
