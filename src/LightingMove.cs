/*
 * Animates a bolt that first grows from scale 1 to just over 2 and then flies toward targetPoint's
 * x and y in its own z plane. On arrival it deactivates and spawns the star effect at its
 * position. OnEnable recomputes the direction and resets scale and the move flag, so the object
 * can be reused.
 */
using UnityEngine;

public class LightingMove : MonoBehaviour
{
    //目的地；
    public Transform targetPoint;
    //碰撞体出现星星效果；
    public GameObject star;

    private Transform myTransform;
    private Vector3 direction = Vector3.zero;

    private float speed = 1.5f;
    private float scaleSpeed = 4f;

    private bool move = false;

    void Awake()
    {
        myTransform = transform;
    }

    void OnEnable()
    {
        // The z gap is dropped, so the bolt aims only at the target's x and y.
        direction = (new Vector3(targetPoint.position.x, targetPoint.position.y, myTransform.position.z) -
                    myTransform.position).normalized;
        myTransform.localScale = new Vector3(1, 1, 1);
        move = false;
    }

    void Start()
    {
    }

    void Update()
    {
        if (move)
        {
            myTransform.Translate(direction * speed * Time.deltaTime);
            // Arrival counts once the remaining distance is under one frame's step, e.g. 1.5 ×
            // 0.016 ≈ 0.024 units at 60 fps.
            if (Vector3.Distance(myTransform.position,
                new Vector3(targetPoint.position.x, targetPoint.position.y, myTransform.position.z)) <
                speed*Time.deltaTime)
            {
                NGUITools.SetActive(gameObject, false);
                Instantiate(star, myTransform.position, Quaternion.identity);
            }
        }
        // Growing at 4 per second from 1, the scale passes 2 after about a quarter second, and
        // only then does movement start.
        if (myTransform.localScale.x <= 2)
        {
            myTransform.localScale += new Vector3(scaleSpeed*Time.deltaTime, scaleSpeed*Time.deltaTime,
                scaleSpeed*Time.deltaTime);
        }
        else
        {
            if (!move)
            {
                move = true;
            }
        }
    }
}
