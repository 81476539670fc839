using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component currently has no effect.
/// </summary>
public class ObstacleGenerator : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
