using UnityEngine;

/// <summary>
/// A crate (tag "BO_box"): a blast takes its damage off and the crate is removed at 0.
/// </summary>
public class Box : MonoBehaviour
{
    private int hp = 100;

    public void HP(int _damage)
    {
        hp -= _damage;
        if (hp <= 0)
        {
            Destroy(gameObject);
        }
    }
}
