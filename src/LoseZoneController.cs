/*
 * Marks the round lost when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class LoseZoneController : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D aCollider)
    {
        if (aCollider.gameObject.tag == "Player")
        {
            Debug.Log("Player reached Lose Zone! Nooooo!");

            GameController.instance.SetGameLost();
        }
    }
}
