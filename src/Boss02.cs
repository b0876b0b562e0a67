using UnityEngine;

/// <summary>
/// Drives the big boss through NpcBossAI (added by its SetAIData). It moves along its direction at
/// its Speed, NpcBossAI's rays turning it at walls; lined up with the tank it turns to face it and
/// holds (effectMiaoZhun). It fires its two bullet slots in turn every Boss02FireCd, twice as fast
/// below half Hp (effectKuangBao). It stops on GamePause and TimeStop. A bomber strike (Global.BomberBoss)
/// takes a fifth of its maxHp; one made before it came onto the field doesn't reach it.
/// </summary>
public class Boss02 : MonoBehaviour
{
    NpcBossAI ai;
    float fireTimer;
    int slot;

    void Start()
    {
        ai = gameObject.GetComponent<NpcBossAI>();
        ai.RandomDirction();
        Global.Instance.BomberBoss = false;
    }

    void Update()
    {
        if (Global.Instance.BomberBoss)
        {
            Global.Instance.BomberBoss = false;
            ai.Hp -= ai.maxHp * 0.2f;
        }
        if (Global.Instance.GamePause || Global.Instance.TimeStop || ai.moveStop)
        {
            return;
        }
        bool rage = ai.Hp <= ai.maxHp / 2f;
        ShowEffect(ai.effectKuangBao, rage);

        bool aim = false;
        if (Hero.Instance && Hero.Instance.Hp > 0)
        {
            Vector3 d = Hero.Instance.transform.position - ai.myTransform.position;
            if (Mathf.Abs(d.x) < 0.5f)
            {
                aim = true;
                Face(d.z > 0 ? Vector3.forward : Vector3.back);
            }
            else if (Mathf.Abs(d.z) < 0.5f)
            {
                aim = true;
                Face(d.x > 0 ? Vector3.right : Vector3.left);
            }
        }
        ShowEffect(ai.effectMiaoZhun, aim);

        if (ai.IsRotate)
        {
            return;
        }
        if (!aim)
        {
            ai.myTransform.Translate(ai.direction * ai.Speed * Time.deltaTime, Space.World);
        }
        fireTimer += Time.deltaTime;
        if (fireTimer >= (rage ? TankData.Instance.Boss02FireCd / 2f : TankData.Instance.Boss02FireCd))
        {
            fireTimer = 0;
            ai.bulletM.LaunchBullet(slot);
            slot = 1 - slot;
        }
    }

    void Face(Vector3 _direction)
    {
        if (ai.direction == _direction)
        {
            return;
        }
        if (_direction == Vector3.forward)
        {
            ai.MoveToForward();
        }
        else if (_direction == Vector3.back)
        {
            ai.MoveToBack();
        }
        else if (_direction == Vector3.left)
        {
            ai.MoveToLeft();
        }
        else
        {
            ai.MoveToRight();
        }
    }

    void ShowEffect(GameObject _effect, bool _show)
    {
        if (_effect != null && _effect.activeSelf != _show)
        {
            _effect.SetActive(_show);
        }
    }
}
