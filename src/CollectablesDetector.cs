/*
 * Sends each Collectable-tagged object that enters this trigger to the GameController, which
 * ignores repeats.
 */
using UnityEngine;

public class CollectablesDetector : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D aCollider)
    {
        if (aCollider.gameObject.tag == "Collectable")
        {
            GameController.instance.AddCollectedGameObject(aCollider.gameObject);
        }
    }
}
