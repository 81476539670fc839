/*
 * Keeps a collectable pinned in place until its first collision, then frees its physics and sets
 * touched. The sound plays only on that first hit.
 */
using UnityEngine;

public class CollectableController : MonoBehaviour
{
    private Rigidbody2D _rigidbody;
    private AudioSource _audioSource;
    private bool played = false;
    public bool touched;

    // Use this for initialization
    private void Start()
    {
        _rigidbody = GetComponent<Rigidbody2D>();
        // FreezeAll locks position and rotation, so the object cannot drift before anything
        // touches it.
        _rigidbody.constraints = RigidbodyConstraints2D.FreezeAll;
        _audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    private void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        _rigidbody.constraints = RigidbodyConstraints2D.None;
        touched = true;

        if (!played)
        {
            _audioSource.Play();
            played = true;
        }
    }
}
