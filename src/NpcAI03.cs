/*
 * Drives an NpcAI tank that patrols and attacks whenever it shares the hero's z row at any x
 * distance, or its x column within 8 units on z. While attacking it stops moving once within 4
 * units of the hero and fires every 1 s instead of 2 s. FixedUpdate turns it on collision, with a
 * 1 in 9 chance to fire.
 */
using UnityEngine;
using System.Collections;

public class NpcAI03 : MonoBehaviour {
	float cdFireNormal = 2f;
	float cdFireAttack = 1f;
	float cdFire;
	float fireTimer;

	NpcAI ai;
	bool attackHero;
	/// <summary>
	/// Setting true primes fireTimer with the 1 s interval so the next fire check shoots
	/// immediately.
	/// </summary>
	bool ATKHero
	{
		get{ return attackHero;}
		set
		{
			attackHero= value;
			if(attackHero)
			{
				cdFire=cdFireAttack;
				fireTimer=cdFire;
			}else
			{
				cdFire=cdFireNormal;
			}
		}
	}
	void Start ()
	{
		ai = gameObject.GetComponent<NpcAI> ();
		cdFire = cdFireNormal;
		StartCoroutine("AI");
	}
	
	void FixedUpdate ()
	{
		if(ai.CollideObjests()&&!ai.lockHero)
		{
			ai.RandomDirction();
			if(Random.Range(0,9)<1)
			{
				//攻击
				ai.bulletM.LaunchBullet(0);
				Instantiate(PrefabManager.Instance.fireEffect, ai.bulletPoint.position, ai.bulletPoint.rotation) ;	
			}	
		}
	}
	IEnumerator AI()
	{
		while(true)
		{
			if(!ai.moveStop&&Hero.Instance&&!ai.IsRotate&&!Global.Instance.GamePause&&!Global.Instance.TimeStop)
			{
				if(!ai.lockHero)
				{
					if(ai.direction!=Vector3.zero)
					{
						// While attacking, the tank closes in only until it is 4 units from the
						// hero.
						if(!ATKHero||(ATKHero&&Vector3.Distance(ai.myTransform.position,Hero.Instance.transform.position)>4f))
						{
							ai.myTransform.Translate(ai.direction*ai.Speed*Time.deltaTime, Space.World);
						}
					}
					if(Mathf.Abs(ai.myTransform.position.z-Hero.Instance.transform.position.z)<0.2f)
					{
						if(!ATKHero)
						{
							if(ai.myTransform.position.x>Hero.Instance.transform.position.x)
							{
								ATKHero = true;
								ai.MoveToLeft();
								// The random wait halts the loop; the same pass then fires at once
								// because fireTimer is primed.
								yield return new WaitForSeconds(Random.Range(0f,2f));
							}else
							{
								ATKHero = true;
								ai.MoveToRight();
								yield return new WaitForSeconds(Random.Range(0f,2f));
							}
						}
					}else if(Mathf.Abs(ai.myTransform.position.x-Hero.Instance.transform.position.x)<0.2f)
					{
						// An attack needs z within 8 to start, but it continues past that range,
						// since only losing both alignments clears it.
						if(Mathf.Abs(ai.myTransform.position.z-Hero.Instance.transform.position.z)<8f)
						{
							if(!ATKHero)
							{
								if(ai.myTransform.position.z>Hero.Instance.transform.position.z)
								{
									ATKHero = true;
									ai.MoveToBack();
									yield return new WaitForSeconds(Random.Range(0f,2f));
								}else
								{
									ATKHero = true;
									ai.MoveToForward();
									yield return new WaitForSeconds(Random.Range(0f,2f));
								}
							}
						}
					}else if(ATKHero)
					{
						// Ending the attack only restores the 2 s interval; the tank keeps the
						// heading it turned to.
						ATKHero = false;
					}

				}
				
				if(ATKHero)
				{
					fireTimer+=Time.deltaTime;
					if(fireTimer>=cdFire&&!ai.IsRotate)
					{
						fireTimer=0f;
						//攻击
						ai.bulletM.LaunchBullet(0);
						Instantiate(PrefabManager.Instance.fireEffect, ai.bulletPoint.position, ai.bulletPoint.rotation) ;							
					}
				}
			}
			yield return new WaitForSeconds(0);
		}
	}

}
