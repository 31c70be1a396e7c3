/*
 * Plays a looping eight-frame animation by moving the first material's texture offset across a
 * grid of cells that are half the texture wide and a quarter high. Start calls Anim repeatedly,
 * and Anim uses step to pick the next cell.
 */
using UnityEngine;
public class Animate_Crowd : MonoBehaviour
{
    public MeshRenderer Rend;
    private int step;
    public float TimeDiff = 0.1f;
    public float StartDelay = 0.1f;
    // Use this for initialization
    void Start()
    {
        Rend = GetComponent<MeshRenderer>();
       
        // StartDelay is replaced by a random 0.1–0.75 s, so copies started together change frames
        // out of step.
        StartDelay = Random.Range(0.1f, 0.75f);
        InvokeRepeating("Anim", StartDelay, TimeDiff);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void Anim()
    {
        // step runs from 0 to 7, and case 7 sets it back to 0; for example, step 3 sets (0.5,
        // 0.25) and moves on to 4.
        switch (step)
        {
            case 0:
                Rend.materials[0].mainTextureOffset = new Vector2(0, 0);
                step++;
                break;
            case 1:
                Rend.materials[0].mainTextureOffset = new Vector2(0.5f, 0);
                step++;
                break;
            case 2:
                Rend.materials[0].mainTextureOffset = new Vector2(0, 0.25f);
                step++;
                break;
            case 3:
                Rend.materials[0].mainTextureOffset = new Vector2(0.5f, 0.25f);
                step++;
                break;
            case 4:
                Rend.materials[0].mainTextureOffset = new Vector2(0, 0.5f);
                step++;
                break;
            case 5:
                Rend.materials[0].mainTextureOffset = new Vector2(0.5f, 0.5f);
                step++;
                break;
            case 6:
                Rend.materials[0].mainTextureOffset = new Vector2(0, 0.75f);
                step++;
                break;
            case 7:
                Rend.materials[0].mainTextureOffset = new Vector2(0.5f, 0.75f);
                step = 0;
                break;
        }
    }
}
