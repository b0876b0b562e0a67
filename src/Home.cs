using UnityEngine;

/// <summary>
/// The player's base (tag "Home"). Each enemy bullet takes one off its Hp and an AI05/AI06 blast
/// two (their Die); at 0 the level ends as a loss.
/// </summary>
public class Home : MonoBehaviour
{
    private static Home instance;
    public static Home Instance
    {
        get { return instance; }
    }

    private int hp = 5;

    void Awake()
    {
        instance = this;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("NpcBullet"))
        {
            Hp--;
        }
    }

    public int Hp
    {
        get { return hp; }
        set
        {
            int old = hp;
            hp = value;
            if (old > 0 && hp <= 0)
            {
                Global.Instance.overKind = EnumData.OverKind.Fail;
                Global.Instance.GameOver = true;
            }
        }
    }
}
