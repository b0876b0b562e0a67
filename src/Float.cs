using UnityEngine;

/// <summary>
/// Bobs a rank-list row up and down about its rest point (local zero) while enabled; UIList
/// switches it on for the picked row and puts the others back to zero.
/// </summary>
public class Float : MonoBehaviour
{
    // Height in pixels and speed in radians a second.
    private float height = 6f;
    private float speed = 6f;

    private float timer;

    void OnEnable()
    {
        timer = 0f;
    }

    void Update()
    {
        timer += Time.deltaTime;
        transform.localPosition = Vector3.up * Mathf.Sin(timer * speed) * height;
    }
}
