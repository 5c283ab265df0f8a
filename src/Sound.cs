/*
 * Loads a clip by name from Resources under Sound and plays it once on the assigned AudioSource.
 */
using UnityEngine;

//音效
public class Sound : MonoBehaviour
{
    public static Sound Instance;

    public AudioSource audioSource;

    private void Awake()
    {
        Instance = this;
    }

    //按名字播放Resources/Sound里的音效
    public void PlayAudioByName(string name)
    {
        audioSource.PlayOneShot(Resources.Load<AudioClip>("Sound/" + name));
    }
}
