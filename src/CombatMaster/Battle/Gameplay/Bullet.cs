/*
 * Moves a projectile from an origin to a target at constant speed, then hides and deactivates it.
 * Launch stores the endpoints and distance, places and orients the object, activates it, shows the
 * mesh, sizes and restarts the trail, and finally sets the moving flag. While that flag is set,
 * Update advances the position each frame and checks for arrival. On arrival the flag is cleared,
 * the mesh is hidden and the object is deactivated.
 */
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
        _startPosition = origin;
        _targetPosition = target;
        // The distance is fixed at launch, so a target that moves afterwards is not followed.
        _distance = Vector3.Distance(origin, target);
        _traveled = 0f;
        transform.position = origin;
        // This must follow the endpoint and distance assignments, because the rotation reads all
        // three.
        UpdateRotation();
        gameObject.SetActive(true);
        ShowMesh();
        // This must follow the distance assignment: a 30-unit shot at speed 60 gives a 0.5 second
        // trail, clamped to the serialized bounds.
        UpdateTrailTime();
        EnableTrail();
        _isMoving = true;
    }

    private void ShowMesh()
    {
        _bulletMesh.enabled = true;
    }

    private void HideMesh()
    {
        _bulletMesh.enabled = false;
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
        _bulletTrail.time = Mathf.Clamp(_distance / _speed, _minTrailTime, _maxTrailTime);
    }

    public void LaunchWithTrail(Vector3 origin, Vector3 target)
    {
    }

    private void EnableTrail()
    {
        _bulletTrail.Clear();
        _bulletTrail.emitting = true;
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
        // Capping at the distance keeps the bullet from overshooting. At speed 50 and a 0.02
        // second frame, it advances 1 unit per frame.
        _traveled = Mathf.Min(_traveled + _speed * Time.deltaTime, _distance);
        // When the distance is zero, t is 1, so the bullet snaps to the target.
        transform.position = Vector3.Lerp(_startPosition, _targetPosition, _distance > 0f ? _traveled / _distance : 1f);
    }

    private void UpdateRotation()
    {
        // When the origin equals the target, the current rotation is kept.
        if (_distance > 0f)
            transform.rotation = Quaternion.LookRotation(_targetPosition - _startPosition);
    }

    private void CheckArrival()
    {
        // A zero-distance shot finishes on its first Update.
        if (_traveled >= _distance)
            FinishMove();
    }

    private void FinishMove()
    {
        _isMoving = false;
        HideMesh();
        Deactivate();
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
        if (!_isMoving)
            return;
        UpdatePosition();
        CheckArrival();
    }

    private void Deactivate()
    {
        gameObject.SetActive(false);
    }
}
