/*
 * When a Player-tagged collider enters, plays this zone's sound and tells the GameController the
 * round is won.
 */
using UnityEngine;

public class WinZoneController : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D aCollider)
    {
        if (aCollider.gameObject.tag == "Player")
        {
            Debug.Log("Player reached Win Zone! Yeeey!");
            AudioSource lSource = GetComponent<AudioSource>();
            lSource.Play();

            GameController.instance.SetGameWon();
        }
    }
}
