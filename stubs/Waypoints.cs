// Stands in for the waypoint asset: PathManager holds a path's waypoints, and hoMove walks its
// object along them, one after another, at a steady speed.
using UnityEngine;

public class PathManager : MonoBehaviour
{
    public Transform[] waypoints;
}

public class hoMove : MonoBehaviour
{
    public PathManager pathContainer;
    public float speed = 2f;
    int point;

    void Update()
    {
        if (point >= pathContainer.waypoints.Length)
            return;
        Vector3 target = pathContainer.waypoints[point].position;
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (transform.position == target)
            point++;
    }
}
