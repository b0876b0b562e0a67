using UnityEngine;

/// <summary>
/// The leave animation of a screen's container: Begin slides it by offset over time, before the
/// caller swaps the screen 0.3 s later. Nothing is destroyed; the container is back in its place
/// whenever it is enabled again.
/// </summary>
public class ToolsUIDestoryAnimation : MonoBehaviour
{
    /// <summary>
    /// Where it leaves to, from its place: down (0,-400,0), left (-600,0,0), right (600,0,0).
    /// </summary>
    public Vector3 offset;
    private float time = 0.3f;

    private Vector3 home;
    private bool moving;

    void Awake()
    {
        home = transform.localPosition;
    }

    void OnEnable()
    {
        transform.localPosition = home;
        moving = false;
    }

    public void Begin()
    {
        moving = true;
    }

    void Update()
    {
        if (!moving)
        {
            return;
        }
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, home + offset, offset.magnitude / time * Time.deltaTime);
        if (transform.localPosition == home + offset)
        {
            moving = false;
        }
    }
}
