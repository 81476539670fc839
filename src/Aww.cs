/*
 * Plays a random clip whenever something tagged Collectable, whose CollectableController is marked
 * touched, enters this object's 2D trigger.
 */
using UnityEngine;

public class Aww : MonoBehaviour
{
    public AudioClip[] clips;
    public AudioSource audioSource;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D aCollider)
    {
        GameObject collectable = aCollider.gameObject;

        if (collectable.tag == "Collectable")
        {
            if (collectable.GetComponent<CollectableController>().touched)
            {
                // The integer overload of Random.Range excludes its upper bound, so the index runs
                // from 0 to clips.Length - 1.
                AudioClip clip = clips[Random.Range(0, clips.Length)];
                audioSource.PlayOneShot(clip);
            }
        }
    }
}
