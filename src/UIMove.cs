/*
 * Drives a horizontally paged chapter selector in which each page is 600 local units wide and the
 * page index curLevelAltas runs from 0 to 3. Drags, OnLeft, OnRight and OnEnable change only the
 * index and targetPoint, and Update eases the transform toward targetPoint each frame. PointReset
 * redraws the page dots and chapter title for the current index; on the first two pages it also
 * schedules LongTime to reveal a gift layer 0.2 seconds later. The arrow buttons, wenHao and
 * levelINfo are toggled at the edge pages.
 */
using UnityEngine;

public class UIMove : MonoBehaviour
{
    public GameObject levelINfo;
    public GameObject wenHao;
    public UISprite point01;
    public UISprite point02;
    public UISprite point03;
    public UISprite point04;
    public UILabel levelName;
    /// <summary>
    /// The position the content eases toward; each page step shifts its x by 600.
    /// </summary>
    private Vector3 targetPoint = Vector3.zero;
    private bool isTouch = false;

    private Transform myTransform;
    /// <summary>
    /// Current page index from 0 to 3; when OnEnable sets it, the content's x is -600 times this
    /// index.
    /// </summary>
    private int curLevelAltas = 0;
	
	public GameObject buttonLeft;
	public GameObject buttonRight;

    //For LiBao

    public GameObject UIliebaoLayer;
    public GameObject UIpengpengmao;

    private int giftLayer = 0;

    void Awake()
    {
       myTransform = transform;
    }
    void OnEnable()
    {
        // OnEnable reads UnLockLevel, so it does nothing while Global has not been created.
        if (Global.Instance == null)
        {
            return;
        }

        giftLayer = 0;

        UIliebaoLayer.SetActive(false);
        GetComponent<BoxCollider>().enabled = false;
        GetComponent<BoxCollider>().enabled = true;
        wenHao.SetActive(false);
        levelINfo.SetActive(true);

        // Picks the start page from UnLockLevel and jumps there without animation, e.g.
        // UnLockLevel 20 gives page 1 at x -600; values of 30 or more give page 2, and page 3 is
        // reached only by moving right.
        if (Global.Instance.UnLockLevel < 15)
        {
            curLevelAltas = 0;
            myTransform.localPosition = new Vector3(0, myTransform.localPosition.y, myTransform.localPosition.z);
            // The target is set to the new position so Update does not slide back toward an older
            // target.
            targetPoint = myTransform.localPosition;
        }
        else if (Global.Instance.UnLockLevel < 30)
        {
            curLevelAltas = 1;
            myTransform.localPosition = new Vector3(-600, myTransform.localPosition.y, myTransform.localPosition.z);
            targetPoint = myTransform.localPosition;
        }
        else
        {
            curLevelAltas = 2;
            myTransform.localPosition = new Vector3(-1200, myTransform.localPosition.y, myTransform.localPosition.z);
            targetPoint = myTransform.localPosition;
        }

        PointReset();
        // Sets the arrow buttons for the start page: left hidden on page 0, right hidden on page
        // 3.
        switch (curLevelAltas)
        {
            case 0:
                point01.spriteName = "choose_2";
                point02.spriteName = "choose_1";
                point03.spriteName = "choose_1";
                point04.spriteName = "choose_1";
				NGUITools.SetActive(buttonLeft, false);
				NGUITools.SetActive(buttonRight, true);
                break;
            case 1:
                point01.spriteName = "choose_1";
                point02.spriteName = "choose_2";
                point03.spriteName = "choose_1";
                point04.spriteName = "choose_1";
				NGUITools.SetActive(buttonRight,true);
				NGUITools.SetActive(buttonLeft, true);
                break;
            case 2:
                point01.spriteName = "choose_1";
                point02.spriteName = "choose_1";
                point03.spriteName = "choose_2";
                point04.spriteName = "choose_1";
				NGUITools.SetActive(buttonRight,true);
				NGUITools.SetActive(buttonLeft, true);
                break;
            case 3:
                point01.spriteName = "choose_1";
                point02.spriteName = "choose_1";
                point03.spriteName = "choose_1";
                point04.spriteName = "choose_2";
				NGUITools.SetActive(buttonRight,false);
				NGUITools.SetActive(buttonLeft, true);
                break;
        }
    }
    
    void Start()
	{
	
	}
    /// <summary>
    /// Only the first drag event past the threshold after a press moves the page, and isTouch
    /// blocks the rest until the next press, so one swipe turns one page.
    /// </summary>
    void OnDrag(Vector2 _delta)
    {
        if (isTouch == false && Mathf.Abs(_delta.x) > 0.5f)
        {
            // A positive x drag goes to the previous page and a negative one to the next; isTouch
            // is set even when the page cannot move, so a swipe at an edge is still used up.
            if (_delta.x > 0.5f)
            {
                if (curLevelAltas != 0)
                {
                    this.LeftMove();
                }
            }
            else if (_delta.x < -0.5f)
            {
                this.RightMove();
            }
            isTouch = true;
        }
    }

    void OnPress(bool pressed)
    {
        isTouch = false;
    }
	void Update ()
	{
		if (Vector3.Distance(myTransform.localPosition, this.targetPoint) > 1)
		{
			// Each frame covers 5 × deltaTime of the remaining distance, about 8% at 60 fps, so a
			// 600-unit step starts at about 50 units and slows down; it stops once within 1 unit.
			myTransform.localPosition = Vector3.Lerp(myTransform.localPosition, this.targetPoint, 5 * Time.deltaTime);
		}
	}
    void OnLeft()
    {
        LeftMove();
    }

    void OnRight()
    {
        RightMove();
    }
    void RightMove()
    {
        // Page 3 is the last; on reaching it the right button hides, wenHao shows and levelINfo
        // hides.
        if (curLevelAltas != 3)
        {
            curLevelAltas += 1;
            // The target, not the position, is shifted, so repeated presses add up while Update is
            // still sliding.
            this.targetPoint = new Vector3(this.targetPoint.x - 600, this.targetPoint.y, this.targetPoint.z);
			if(curLevelAltas == 3)
			{
				NGUITools.SetActive(buttonRight,false);
                wenHao.SetActive(true);
                levelINfo.SetActive(false);
			}
			else
			{
	            NGUITools.SetActive(buttonRight,true);
			}
			NGUITools.SetActive(buttonLeft,true);
            PointReset();
        }
    }

    void LeftMove()
    {
        if (curLevelAltas != 0)
        {
            // Leaving page 3 swaps wenHao back to levelINfo.
            if (wenHao.activeSelf)
            {
                wenHao.SetActive(false);
                levelINfo.SetActive(true);
            }

            curLevelAltas -= 1;
            this.targetPoint = new Vector3(this.targetPoint.x + 600, this.targetPoint.y, this.targetPoint.z);
			if(curLevelAltas == 0)
			{
				NGUITools.SetActive(buttonLeft,false);
			}
			else
			{
            	NGUITools.SetActive(buttonLeft,true);
			}
			NGUITools.SetActive(buttonRight,true);
            PointReset();
        }
        
    }

    void PointReset()
    {
        switch (curLevelAltas)
        {
            case 0:
                point01.spriteName = "choose_2";
                point02.spriteName = "choose_1";
                point03.spriteName = "choose_1";
                point04.spriteName = "choose_1";
                levelName.text = "第1章 初露锋芒";
                UIliebaoLayer.SetActive(false);

                giftLayer = 1;
                // Page 0 hides UIliebaoLayer now and shows UIpengpengmao after 0.2 seconds through
                // LongTime.
                Invoke("LongTime", 0.2f);
                break;
            case 1:
                point01.spriteName = "choose_1";
                point02.spriteName = "choose_2";
                point03.spriteName = "choose_1";
                point04.spriteName = "choose_1";
                levelName.text = "第2章 冰天雪地";
                //For LiPin chapter2
                UIpengpengmao.SetActive(false);
                // Page 1 does the reverse: UIpengpengmao hides now and UIliebaoLayer shows after
                // the delay.
                giftLayer = 2;
                Invoke("LongTime", 0.2f);
                break;
            case 2:
                point01.spriteName = "choose_1";
                point02.spriteName = "choose_1";
                point03.spriteName = "choose_2";
                point04.spriteName = "choose_1";
				levelName.text = "第3章 战场废墟";
                //For LiPin chapter3
                UIliebaoLayer.SetActive(false);
                // Page 2 hides UIliebaoLayer and shows neither gift layer.
                giftLayer = 0;
                break;
            case 3:
                point01.spriteName = "choose_1";
                point02.spriteName = "choose_1";
                point03.spriteName = "choose_1";
                point04.spriteName = "choose_2";
                // Page 3 shows the same title as page 2 and leaves giftLayer and both gift layers
                // unchanged.
                levelName.text = "第3章 战场废墟";
                break;
        }
    }
    //For Libao 
    void LongTime()
    {

        // giftLayer selects the layer to show: 1 shows UIpengpengmao and 2 shows UIliebaoLayer.
        // OnEnable resets it to 0 before PointReset sets it again; page 2 sets 0, so a pending
        // call shows nothing there.
        if (giftLayer == 1)
        {
            UIpengpengmao.SetActive(true);
        }
        if (giftLayer == 2)
        {
            UIliebaoLayer.SetActive(true);
        }
    }
}
