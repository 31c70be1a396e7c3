using UnityEngine;

public class LookAt : MonoBehaviour
{
    public static LookAt ins_lookat;

    public Transform target;
    
    // Start is called before the first frame update
    void Start()
    {
        ins_lookat = this;
        // The opponent clone must already exist when this Start runs.
        target = Opponentspawnpoint.instance.MyClone.transform;
        Debug.Log("Name of player" + target);
    }

    // Update is called once per frame
    void Update()
    {
        // Re-aimed each frame to follow target movement.
        transform.LookAt(target);      
    }
}
