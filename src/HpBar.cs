/*
 * Shows a floating NPC health bar. When enabled with hide set, it deactivates itself half a second
 * later. Assigning Target places it once above the target, and HpValue turns hp over MaxHp into
 * the sprite's fill. Every fifth frame it copies the main camera's rotation so it faces the view.
 */
using UnityEngine;

/// <summary>
/// npc血条管理脚本；
/// </summary>
public class HpBar : MonoBehaviour
{
    public bool hide = true;
    /// <summary>
    /// UISprite组件；
    /// </summary>
    public UISprite hpSprite;
    /// <summary>
    /// 对应目标对象；
    /// </summary>
    private Transform target;
    /// <summary>
    /// 坦克的高度；
    /// </summary>
    private float tankHeight;

    //坐标轴；
    private Transform myTransform;
    //偏移；
    private float offset;

    //当前Hp
    private float hp;
    //最大Hp
    private float maxHp;

    // Use this for initialization
    void OnEnable()
    {
        if (hide)
        {
            // Reactivating the bar restarts this half-second delay.
            Invoke("Hide", 0.5f);
        }
    }

	void Start () 
    {
        myTransform = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{

        //更新朝向
        if (Time.frameCount % 5 == 0 && enabled)
        {
            if (myTransform.rotation != Camera.main.transform.rotation)
            {
                myTransform.rotation = Camera.main.transform.rotation;
            }
        }
	}

    #region 血条属性包装；
    public Transform Target
    {
        get { return target; }
        set
        {
            target = value;
            // Placement happens only on assignment, at the target's position plus TankHeight and
            // offset, so TankHeight must be set first. The bar does not follow the target
            // afterwards.
            transform.position = new Vector3(target.position.x, target.position.y + TankHeight + offset, target.position.z);
            
        }
    }
    public float TankHeight
    {
        get { return tankHeight; }
        set { tankHeight = value; }
    }
    public float MaxHp
    {
        get { return maxHp; }
        set { maxHp = value; }
    }
    public float HpValue
    {
        get { return hp; }
        set
        {
            hp = value;
            // For example, 30 of 120 gives a fill of 0.25. MaxHp must be set before HpValue,
            // because a zero maximum makes the division non-finite.
            hpSprite.fillAmount = hp / maxHp;
        }
    }
    #endregion

    /// <summary>
    /// 控制自动隐藏；
    /// </summary>
    void Hide()
    {
        NGUITools.SetActive(gameObject, false);
    }
}
