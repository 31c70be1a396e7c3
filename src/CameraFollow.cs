using UnityEngine;

/// <summary>
/// Keeps the camera distanceToTarget behind its target, once it has one.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public float distanceToTarget = 6f;

    void Update()
    {
        if (target == null)
            return;
        transform.position = target.position - Vector3.forward * distanceToTarget;
    }
}
