/*
 * Runs a boss tank as a state machine. State_ZhuiZong chases the hero, alternating between
 * matching its z and its x, and moves while more than 2 units away. After cdTimeAI (10 s), kind_01
 * goes to State_Dull and the other kinds go to State_Skill. State_Skill first drives a kind_02
 * boss to the origin, then starts a spin with a faster fire interval and waits in Null until
 * FireOver switches to State_Dull. State_Dull holds Global TimeStop for 3 s, then returns to the
 * chase. FixedUpdate swaps in a 0.15 s fire interval while CollideObjests is true.
 */
using UnityEngine;
using System.Collections;

public class NpcAIXiaoBoss : MonoBehaviour
{	
	float cdTimeAI = 10f;
	float cdFireBeforeWall;
	float cdFireNormal = 0.8f;
	float cdFireKind02 = 0.1666f;
	float cdFireKind03 = 0.1f;
	float cdFire = 0.8f;
	float cdFireWall = 0.15f;
	float aiTimer;
	float fireTimer;
	/// <summary>
	/// Levels other than 4, 19 and 34 keep this kind_03 default.
	/// </summary>
	BossKind kind=BossKind.kind_03;
	NpcAI ai;
	bool attackHero;
	bool ZhuiZongFangXiang;
	/// <summary>
	/// Starts as State_ZhuiZong, the enum's first value, and ZhuiZongFangXiang starts false, so the
	/// first chase leg matches z.
	/// </summary>
	States curState;
	public BossKind CurBossKind
	{
		get{ return kind;}
		set{ kind = value;}
	}
	bool ATKHero
	{
		get{ return attackHero;}
		set
		{
			attackHero= value;
		}
	}


	public enum BossKind
	{
		kind_01,
		kind_02,
		kind_03
	}
	enum States
	{
		State_ZhuiZong,
		State_Skill,
		State_Dull,
		Null
	}
	void Start ()
	{      
		switch(Global.Instance.CurCheckedLevel)
		{
		case 4:
			CurBossKind=BossKind.kind_01;
			break;
		case 19:
			CurBossKind=BossKind.kind_02;
			break;
		case 34:
			CurBossKind=BossKind.kind_03;
			break;
		}

		ai = gameObject.GetComponent<NpcAI> ();
		ai.kuangBaoEffect.SetActive (true);
		StartCoroutine("AI");
	}
	
	void FixedUpdate ()
	{    
		if (ai.CollideObjests () && !ai.lockHero)
		{ 
			// Example: with cdFire 0.8, a collision saves 0.8 and sets 0.15, and the next step
			// without a collision restores 0.8; a saved value of 0 means nothing to restore.
			if(cdFire != cdFireWall)
			{
				cdFireBeforeWall = cdFire;             
				cdFire = cdFireWall;
			}
		} else
		{
			if(cdFireBeforeWall != 0)
			{
				cdFire=cdFireBeforeWall;
				cdFireBeforeWall = 0;
			}
		}
	}
	IEnumerator AI ()
	{
		while (true)
		{
			// TimeStop is not checked here, so the boss keeps acting while State_Dull has time
			// stopped.
			if (Hero.Instance && !ai.IsRotate && !Global.Instance.GamePause)
			{
				if (!ai.lockHero)
				{
					switch (curState)
					{
					case States.State_ZhuiZong:
						if (Vector3.Distance (ai.myTransform.position, Hero.Instance.transform.position) > 2f)
						{
							ai.myTransform.Translate (ai.direction * ai.Speed * Time.deltaTime, Space.World);
						}
						aiTimer += Time.deltaTime;
						if (aiTimer >= cdTimeAI)
						{
							aiTimer = 0f;
							if (CurBossKind != BossKind.kind_01)
								curState = States.State_Skill;
							else
							{
								curState = States.State_Dull;
								cdTimeAI = 3f;
							}
						}
						// Tracks x until within 0.2 of the hero, then switches to tracking z, and
						// back again.
						if (ZhuiZongFangXiang)
						{
							if (ai.myTransform.position.x > Hero.Instance.transform.position.x)
							{
								if (ai.direction != Vector3.left)
									ai.MoveToLeft ();
							} else
							{
								if (ai.direction != Vector3.right)
									ai.MoveToRight ();
							}
							if (Mathf.Abs (ai.myTransform.position.x - Hero.Instance.transform.position.x) < 0.2f)
							{
								ZhuiZongFangXiang = false;
							}
						} else
						{
							if (ai.myTransform.position.z > Hero.Instance.transform.position.z)
							{
								if (ai.direction != Vector3.back)
									ai.MoveToBack ();
							} else
							{
								if (ai.direction != Vector3.forward)
									ai.MoveToForward ();
							}
							if (Mathf.Abs (ai.myTransform.position.z - Hero.Instance.transform.position.z) < 0.2f)
							{
								ZhuiZongFangXiang = true;
							}
						}
						break;
					case States.State_Skill:
						//原地扫射
						
						if (Mathf.Abs (ai.myTransform.position.z) > 0.2f && CurBossKind == BossKind.kind_02)
						{
							ai.myTransform.Translate (ai.direction * ai.Speed * Time.deltaTime, Space.World);
							if (ai.myTransform.position.z > 0)
							{
								if (ai.direction != Vector3.back)
									ai.MoveToBack ();
							} else
							{
								if (ai.direction != Vector3.forward)
									ai.MoveToForward ();
							}
						} else if (Mathf.Abs (ai.myTransform.position.x) > 0.2f && CurBossKind == BossKind.kind_02)
						{
							ai.myTransform.Translate (ai.direction * ai.Speed * Time.deltaTime, Space.World);
							if (ai.myTransform.position.x > 0)
							{
								if (ai.direction != Vector3.left)
									ai.MoveToLeft ();
							} else
							{
								if (ai.direction != Vector3.right)
									ai.MoveToRight ();
							}
						} else
						{
							curState = States.Null;
							
							// curState becomes Null first so the spin starts only once. iTween
							// turns the boss one full revolution about y over 2 s and calls
							// FireOver on this object when it finishes. At 0.1666 s per shot
							// kind_02 fires about 12 shots in that time, and kind_03 at 0.1 s
							// about 20.
							iTween.RotateBy(gameObject, iTween.Hash("y", 1, "easeType", iTween.EaseType.linear, "time", 2, "oncomplete", "FireOver"));
							if (CurBossKind == BossKind.kind_02)
								cdFire = cdFireKind02;
							else if (CurBossKind == BossKind.kind_03)
								cdFire = cdFireKind03;
						}
						
						break;
					case States.State_Dull:
						if (!Global.Instance.TimeStop)
						{	
							Global.Instance.TimeStop = true;
							ai.kuangBaoEffect.SetActive (false);
						}
						aiTimer += Time.deltaTime;
						// cdTimeAI is 3 s here, set by the kind_01 branch or FireOver, and goes
						// back to 10 s for the next chase.
						if (aiTimer >= cdTimeAI)
						{
							curState = States.State_ZhuiZong;
							cdTimeAI = 10f;
							aiTimer = 0f;
							Global.Instance.TimeStop = false;
							ai.kuangBaoEffect.SetActive (true);
							// The flicker waits four times 0.2 s, pausing movement and firing for
							// 0.8 s.
							yield return new WaitForSeconds(0.2f);
							ai.kuangBaoEffect.SetActive (false);
							yield return new WaitForSeconds(0.2f);
							ai.kuangBaoEffect.SetActive (true);
							yield return new WaitForSeconds(0.2f);
							ai.kuangBaoEffect.SetActive (false);
							yield return new WaitForSeconds(0.2f);
							ai.kuangBaoEffect.SetActive (true);
						}
						break;
					}
				}
				// Firing continues during the chase, the skill approach and the spin, but not
				// during State_Dull, and it runs even while lockHero is set.
				if (curState == States.State_ZhuiZong || curState == States.State_Skill
					|| curState == States.Null)
				{
					fireTimer += Time.deltaTime;
					if (fireTimer >= cdFire)
					{
						fireTimer = 0f;
						ai.bulletM.LaunchBullet (0);
						Instantiate (PrefabManager.Instance.fireEffect, ai.bulletPoint.position, ai.bulletPoint.rotation);  
					}
				}
			}
			yield return new WaitForSeconds(0);
		}
	}
	/// <summary>
	/// Besides moving to State_Dull, it restores the 0.8 s interval that the spin replaced.
	/// </summary>
	void FireOver ()
	{
		curState = States.State_Dull;
		cdTimeAI = 3f;
		cdFire = cdFireNormal;
	}
}
