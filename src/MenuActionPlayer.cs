/*
 * Plays a randomly chosen punch or kick clip through the assigned AudioSource.
 */
using UnityEngine;

public class MenuActionPlayer : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip[] punchAudio,kickAudio;
    
    public void PlayPunchAudio()
    {
        // The integer form of Random.Range excludes its upper bound, so any index from 0 to
        // Length-1 can be picked. An empty array would throw.
        audioSource.PlayOneShot(punchAudio[Random.Range(0, punchAudio.Length)]);
    }

    public void PlayKickAudio()
    {
        audioSource.PlayOneShot(kickAudio[Random.Range(0, kickAudio.Length)]);
    }
}
