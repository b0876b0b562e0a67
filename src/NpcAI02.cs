/*
 * Drives an NpcAI tank from a coroutine that patrols, turns when it reaches crossing or fireing
 * triggers, and attacks the hero when it lines up with it on x or z. A new attack can start only
 * after 4 seconds of active time. FixedUpdate runs alongside on the physics step: it picks a new
 * direction on collision and sometimes fires. OnTriggerEnter stores the latest trigger transforms,
 * which the coroutine uses once the tank is within 0.1 units of one. The ATKHero setter links
 * attack state to the fire interval, and lastDirection keeps the patrol heading so it can be
 * restored after an attack.
 */
using UnityEngine;
using System.Collections;

public class NpcAI02 : MonoBehaviour {
	float cdTimeAI = 2f;
	float cdFire;
	float cdFireNormal = 2f;
	float cdFireAttack = 1f;
	float aiTimer;
	float fireTimer;
	bool attackHero;
	Vector3 lastDirection=Vector3.zero;
	NpcAI ai;
	Transform crossing;
	Transform fireing;
	bool firePoint;
	/// <summary>
	/// Set once atkHeroTimer reaches atkHeroCd (4 s); it is needed to start a new attack and is
	/// cleared when one starts.
	/// </summary>
	bool isAttackHero;
	float atkHeroCd=4f;
	float atkHeroTimer;
	/// <summary>
	/// Setting true clears isAttackHero, switches to the 1 s interval and primes fireTimer so the
	/// next fire check shoots at once; setting false only restores the 2 s interval and leaves
	/// fireTimer as it is.
	/// </summary>
	bool ATKHero
	{
		get{ return attackHero;}
		set
		{
			attackHero= value;
			if(attackHero)
			{
				isAttackHero=false;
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
		// Collision turns are skipped while attacking, so the turn toward the hero is kept;
		// otherwise Random.Range(0,9) yields 0 to 8, giving a 1 in 9 chance of a shot.
		if(ai.CollideObjests()&&!ai.lockHero&&!ATKHero)
		{
			ai.RandomDirction();
			aiTimer=0f;
			if(Random.Range(0,9)<1)
			{
				//攻击
				ai.bulletM.LaunchBullet(0);
				Instantiate(PrefabManager.Instance.fireEffect, ai.bulletPoint.position, ai.bulletPoint.rotation) ;	
			}	
		}
	}
	/// <summary>
	/// Only the latest trigger of each tag is kept; an earlier one not yet reached is overwritten.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		if(collider.CompareTag("Crossing"))
		{
			crossing=collider.transform;
		}
		if(collider.CompareTag("fireing"))
		{
			fireing=collider.transform;
		}
	}
	IEnumerator AI()
	{
		while(true)
		{
			// While the tank is stopped, rotating, paused or time-stopped, or no hero exists,
			// nothing advances, timers included.
			if(!ai.moveStop&&Hero.Instance&&!ai.IsRotate&&!Global.Instance.GamePause&&!Global.Instance.TimeStop)
			{
				if(!isAttackHero)
				{
					atkHeroTimer+=Time.deltaTime;
					if(atkHeroTimer>=atkHeroCd)
					{
						isAttackHero=true;
						atkHeroTimer=0f;
					}
				}
				if(!ai.lockHero)
				{
					if(!firePoint)
					{
						// Patrol movement runs only when not attacking, so an attacking tank
						// stands still and only turns and fires.
						if(ai.direction!=Vector3.zero&&!ATKHero)
						{
							ai.myTransform.Translate(ai.direction*ai.Speed*Time.deltaTime, Space.World);
							// A pending fireing point takes priority over crossing, and aiTimer
							// does not advance while it is set.
							if(fireing)
							{
								if(Mathf.Abs(ai.myTransform.position.x-fireing.position.x)<0.1f)
								{
									if(Mathf.Abs(ai.myTransform.position.z-fireing.position.z)<0.1f)
									{
										switch (fireing.GetComponent<Crossing>().key)
										{
										case EnumData.ControlKeys.Left:
											ai.MoveToLeft();
											break;
										case EnumData.ControlKeys.Right:
											ai.MoveToRight();
											break;
										case EnumData.ControlKeys.Forward:
											ai.MoveToForward();
											break;
										case EnumData.ControlKeys.Back:
											ai.MoveToBack();
											break;
										}
										fireing=null;
										// Random.Range(0,10) yields 0 to 9, so 3 in 10 turns at a
										// fireing point also fire a shot.
										if(Random.Range(0,10)<3)
										{
											//攻击
											ai.bulletM.LaunchBullet(0);
											Instantiate(PrefabManager.Instance.fireEffect, ai.bulletPoint.position, ai.bulletPoint.rotation) ;	
										}							
									}
								}
							}else
							{
								if(crossing)
								{
									if(Mathf.Abs(ai.myTransform.position.x-crossing.position.x)<0.1f)
									{
										if(Mathf.Abs(ai.myTransform.position.z-crossing.position.z)<0.1f)
										{
											switch (crossing.GetComponent<Crossing>().key)
											{
											case EnumData.ControlKeys.Left:
												ai.MoveToLeft();
												break;
											case EnumData.ControlKeys.Right:
												ai.MoveToRight();
												break;
											case EnumData.ControlKeys.Forward:
												ai.MoveToForward();
												break;
											case EnumData.ControlKeys.Back:
												ai.MoveToBack();
												break;
											}
											crossing=null;
											aiTimer=0f;
										}
									}
								}else
								{
									
									// With no crossing pending, aiTimer counts up, and after 2 s
									// of such travel a random heading is chosen.
									aiTimer+=Time.deltaTime;
									if(aiTimer>=cdTimeAI)
									{
										ai.RandomDirction();
										aiTimer=0f;
									}
								}
							}
						}
						// Once an attack holds in this row, it lasts as long as z stays within
						// 0.2, whatever the x gap. Starting one also needs x within 2.5. Example:
						// tank at x=5 and hero at x=3.5 gives a gap of 1.5, so MoveToLeft is
						// called because the hero has the smaller x.
						if(Mathf.Abs(ai.myTransform.position.z-Hero.Instance.transform.position.z)<0.2f&&(isAttackHero||ATKHero))
						{
							if(!ATKHero)
							{
								if(Mathf.Abs(ai.myTransform.position.x-Hero.Instance.transform.position.x)<2.5f)
								{
									if(ai.myTransform.position.x>Hero.Instance.transform.position.x)
									{
										ATKHero = true;
										// The heading is saved before turning so the restore
										// branches can resume the patrol direction.
										lastDirection=ai.direction;
										ai.MoveToLeft();
										// The random wait pauses the whole loop; when it resumes,
										// the same pass reaches the fire block, and the primed
										// fireTimer fires the first shot at once.
										yield return new WaitForSeconds(Random.Range(0f,2f));
									}else
									{
										ATKHero = true;
										lastDirection=ai.direction;
										ai.MoveToRight();
										yield return new WaitForSeconds(Random.Range(0f,2f));
									}
								}
							}
						}else if(Mathf.Abs(ai.myTransform.position.x-Hero.Instance.transform.position.x)<0.2f&&(isAttackHero||ATKHero))
						{
							// Column attacks use the same 2.5 limit on z, and leaving that range
							// while attacking ends the attack.
							if(Mathf.Abs(ai.myTransform.position.z-Hero.Instance.transform.position.z)<2.5f)
							{
								if(!ATKHero)
								{
									if(ai.myTransform.position.z>Hero.Instance.transform.position.z)
									{
										lastDirection=ai.direction;
										ATKHero = true;
										ai.MoveToBack();
										yield return new WaitForSeconds(Random.Range(0f,2f));
									}else
									{
										lastDirection=ai.direction;
										ATKHero = true;
										ai.MoveToForward();
										yield return new WaitForSeconds(Random.Range(0f,2f));
									}
								}
							}else if(ATKHero)
							{
								// Calls the MoveTo method that matches lastDirection; if it
								// matches none of the four axes, the current heading is kept.
								ATKHero = false;
								if(lastDirection.Equals(Vector3.left))
								{
									ai.MoveToLeft();
								}else if(lastDirection.Equals(Vector3.right))
								{
									ai.MoveToRight();
								}else if(lastDirection.Equals(Vector3.forward))
								{
									ai.MoveToForward();
								}else if(lastDirection.Equals(Vector3.back))
								{
									ai.MoveToBack();
								}
							}
						}else if(ATKHero)
						{
							// When neither row nor column is aligned any more, the attack ends and
							// the heading is restored the same way.
							ATKHero = false;
							if(lastDirection.Equals(Vector3.left))
							{
								ai.MoveToLeft();
							}else if(lastDirection.Equals(Vector3.right))
							{
								ai.MoveToRight();
							}else if(lastDirection.Equals(Vector3.forward))
							{
								ai.MoveToForward();
							}else if(lastDirection.Equals(Vector3.back))
							{
								ai.MoveToBack();
							}
						}
					}
				}
				
				// The fire block sits outside the lockHero check, so it still runs while locked if
				// an attack is in progress.
				if(ATKHero)
				{
					fireTimer+=Time.deltaTime;
					if(fireTimer>=cdFire&&!ai.IsRotate)
					{
						if(firePoint)
						{
							firePoint=false;
							ai.RandomDirction();
						}
						fireTimer=0f;
						//攻击
						ai.bulletM.LaunchBullet(0);
						Instantiate(PrefabManager.Instance.fireEffect, ai.bulletPoint.position, ai.bulletPoint.rotation) ;							
					}
				}
			}
			// A zero-second wait resumes on a later frame, so each pass adds that frame's
			// Time.deltaTime to the timers.
			yield return new WaitForSeconds(0);
		}
	}

}
