/*
 * Swaps the sprite of the Image on this object in turn while Space is held, wrapping after the
 * ninth entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class exaple : MonoBehaviour
{
    Image m_image;
    public Sprite [] m_Sprite;
    private int count;
    void Start()
    {
        m_image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, so the sprite advances once per frame
        // rather than once per press.
        if ( Input.GetKey(KeyCode.Space))
        {
            m_image.sprite = m_Sprite[count];
            count++;
            Debug.Log("value" +count);
            // Indices 0 to 8 are used, so m_Sprite needs at least nine entries.
            if (count == 9)
            {
                count = 0;
            }
        }
    }
}
