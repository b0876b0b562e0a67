using UnityEngine;

/// <summary>
/// Slides the garage tank model from its place to a point beside it: the place plus direction
/// times distance, raised by height. UITank sends it back to its place (zero) and to the left
/// of it when the tank's details show (right, -2).
/// </summary>
public class ToolsMoveTo : MonoBehaviour
{
    // Units a second.
    private float speed = 4f;

    private bool hasHome;
    private Vector3 home;
    private Vector3 target;
    private bool moving;

    public void SetTargetPoint(Vector3 _direction, float _distance, float _height, bool _atOnce)
    {
        // The place is taken at the first call; the model may not have woken yet.
        if (!hasHome)
        {
            home = transform.localPosition;
            hasHome = true;
        }
        target = home + _direction * _distance + Vector3.up * _height;
        if (_atOnce)
        {
            transform.localPosition = target;
        }
        moving = !_atOnce;
    }

    void Update()
    {
        if (!moving)
        {
            return;
        }
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, speed * Time.deltaTime);
        if (transform.localPosition == target)
        {
            moving = false;
        }
    }
}
