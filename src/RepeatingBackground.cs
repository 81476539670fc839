/*
 * Recycles a scrolling background tile by jumping it upward once it drops more than one collider
 * height below zero.
 */
using UnityEngine;

public class RepeatingBackground : MonoBehaviour
{
    private BoxCollider2D backgroundCollider;
    private float groundVerticalLength;

    private void Awake()
    {
        backgroundCollider = GetComponent<BoxCollider2D>();

        groundVerticalLength = backgroundCollider.size.y;
    }

    void Update()
    {
        if (transform.position.y < -groundVerticalLength)
        {
            RepositionBackground();
        }
    }

    private void RepositionBackground()
    {

        // The shift is twice the collider height. With a height of 10, a tile at y -10.5 moves to
        // 9.5.
        Vector2 groundOffSet = new Vector2(0, groundVerticalLength * 2f);
        transform.position = (Vector2)transform.position + groundOffSet;
    }
}
