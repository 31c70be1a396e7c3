using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RotateAround : MonoBehaviour
{
    public Transform target;
    bool isOrbiting;
    void OnEnable()
    {
        isOrbiting = true;

    }

    // Update is called once per frame
    void Update()
    {
        if (isOrbiting)
        {
            // The axis is pure Y, so the camera orbits horizontally at 90°/s. Over the 4 s in
            // FollowAfterOrbit that is about one full turn.
            transform.RotateAround(target.position, new Vector3(0, 0.01f, 0), 90 * Time.deltaTime);
            StartCoroutine(FollowAfterOrbit());
        }
       

    }
     public  void ResetValue()
    {
        isOrbiting = false;
        transform.gameObject.GetComponent<CameraFollow>().enabled = true;
        enabled = false;
    }
    IEnumerator FollowAfterOrbit()
       
    {
        yield return new WaitForSeconds(4f);
        isOrbiting = false;
        transform.gameObject.GetComponent<CameraFollow>().enabled = true;
        enabled = false;
        yield return new WaitForSeconds(1.2f);
        // Applied 1.2 s after CameraFollow takes over.
        transform.gameObject.GetComponent<CameraFollow>().distanceToTarget = 4.7f;
    }
    void OnDisable()
    {
        // Needs an object tagged Player in the scene.
        transform.gameObject.GetComponent<CameraFollow>().target = GameObject.FindWithTag("Player").transform;
    }
}
