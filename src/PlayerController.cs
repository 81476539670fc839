/*
 * Moves a Rigidbody2D from input axes named after PlayerNumber. Player 2 reads "Player2X" and
 * "Player2Y", so several players can share the scene.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float moveSpeed = 6;
    public int PlayerNumber;

    private Rigidbody2D _rigidBody;

    // Use this for initialization
    private void Start()
    {
        _rigidBody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    private void Update()
    {
        var lXAxisValue = Input.GetAxis("Player" + PlayerNumber + "X");
        var lYAxisValue = Input.GetAxis("Player" + PlayerNumber + "Y");

        Vector2 lVelocity = new Vector2(lXAxisValue * moveSpeed, lYAxisValue * moveSpeed);

        // The step is velocity times fixedDeltaTime. At full X input, speed 6 and a step of 0.02,
        // the body moves 0.12 units per Update.
        _rigidBody.MovePosition(_rigidBody.position + lVelocity * Time.fixedDeltaTime);
    }
}
