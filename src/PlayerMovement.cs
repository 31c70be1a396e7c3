using UnityEngine;

/// <summary>
/// Moves the fighter left and right along the ring while an arrow key is held.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    public float speed = 3f;

    void Update()
    {
        float direction = 0;
        if (Input.GetKey(KeyCode.LeftArrow))
            direction -= 1;
        if (Input.GetKey(KeyCode.RightArrow))
            direction += 1;
        transform.position += Vector3.right * (direction * speed * Time.deltaTime);
    }
}
