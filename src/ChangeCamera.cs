using UnityEngine;

public class ChangeCamera : MonoBehaviour
{
    public static ChangeCamera instance;
    public GameObject camera1, camera2;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shows whichever of the two cameras is hidden and hides the other.
    /// </summary>
    public void cameraAlternate()
    {
        bool firstShown = camera1.activeSelf;
        camera1.SetActive(!firstShown);
        camera2.SetActive(firstShown);
    }
}
