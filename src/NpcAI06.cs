/*
 * Drives an NpcAI tank that charges the hero and self-destructs. Start records the base speed and
 * double that as the charge speed, and the ATKHero setter swaps ai.Speed between the two. When it
 * shares the hero's z row, or its x column within 16 units on z, it turns toward the hero at
 * double speed. Coming within 2.2 units sets lockHero, plays tank_dididi and schedules Die after
 * the clip's length.
 */
using UnityEngine;
using System.Collections;

public class NpcAI06 : MonoBehaviour {
	NpcAI ai;

	float speedForNormal;
	float speedForATK;
	Collider[] colliders;

	bool attackHero;
	bool ATKHero
	{
		get{ return attackHero;}
		set
		{
			attackHero= value;
			if(attackHero)
			{
				ai.Speed=speedForATK;
			}else
			{
				ai.Speed=speedForNormal;
			}
		}
	}

	void Start ()
	{
		ai = gameObject.GetComponent<NpcAI> ();
		// The charge speed is double the value read here; for example, a speed of 3 gives 6.
		speedForNormal=ai.Speed;
		speedForATK=ai.Speed*2f;
		StartCoroutine("AI");
	}
	
	void FixedUpdate ()
	{
		// Collision turns stop once lockHero is set, so the final approach is not redirected.
		if(ai.CollideObjests()&&!ai.lockHero)
		{
			ai.RandomDirction();
		}
	}
	IEnumerator AI()
	{
		while(true)
		{
			if(!ai.moveStop&&Hero.Instance&&!ai.IsRotate&&!Global.Instance.GamePause&&!Global.Instance.TimeStop)
			{
				if(Vector3.Distance(ai.myTransform.position,Hero.Instance.transform.position)<=2.2f&&!ai.lockHero)
				{
					ai.lockHero=true;
				}
				if(ai.lockHero)
				{
					if(!IsInvoking("Die"))
					{
						AudioManager.Instance.Play(PrefabManager.Instance.tank_dididi, ai.myTransform, false).Play();
						Invoke("Die",PrefabManager.Instance.tank_dididi.length);
					}
				}

				// Once Die is scheduled, movement and alignment checks stop, and ai.Speed stays at
				// whatever ATKHero last set.
				if(ai.direction!=Vector3.zero&&!IsInvoking("Die"))
				{
					ai.myTransform.Translate(ai.direction*ai.Speed*Time.deltaTime, Space.World);
					if(Mathf.Abs(ai.myTransform.position.z-Hero.Instance.transform.position.z)<0.2f)
					{
						if(!ATKHero)
						{
							if(ai.myTransform.position.x>Hero.Instance.transform.position.x)
							{
								ATKHero = true;
								ai.MoveToLeft();
								// Row turns pause the loop for up to 2 s, during which the tank
								// does not move; column turns below have no such pause.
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
						// Column charges start within 16 on z, and once started continue until
						// neither alignment holds.
						if(Mathf.Abs(ai.myTransform.position.z-Hero.Instance.transform.position.z)<16f)
						{
							if(!ATKHero)
							{
								if(ai.myTransform.position.z>Hero.Instance.transform.position.z)
								{
									ATKHero = true;
									ai.MoveToBack();
								}else
								{
									ATKHero = true;
									ai.MoveToForward();
								}
							}
						}
					}else if(ATKHero)
					{
						// Ending the charge returns ai.Speed to the recorded normal value, and the
						// heading stays as turned.
						ATKHero = false;
					}
				}
			}
			yield return new WaitForSeconds(0);
		}
	}
	void Die()
	{
		// Does nothing if the object was deactivated before the timer ran out.
		if(!gameObject.activeSelf)return;
		colliders = Physics.OverlapSphere (ai.myTransform.position, 4f);
		if (colliders != null)
		{
			for (int i=0; i<colliders.Length; i++)
			{
				// The scan stops at the first null entry.
				if (colliders[i] == null)
				{
					break;
				}
				if (colliders[i].gameObject.tag == "BO_box")
				{
					colliders[i].gameObject.GetComponent<Box>().HP(ai.ATK);
				}else if(colliders[i].gameObject.tag == "Home")
				{
					colliders[i].gameObject.GetComponent<Home>().Hp-=2;
				}else if(colliders[i].gameObject.tag == "Hero")
				{
					Hero.Instance.Hp-=ai.ATK;
				}
			}
		}
		// Eight silenced effects are scattered within ±2 units around the tank.
		for (int i=0; i<8; i++)
		{
			GameObject bomb=(GameObject)Instantiate(ai.effect, new Vector3(transform.position.x+Random.Range(-2f,2f)
			                                                               ,transform.position.y
			                                                               ,transform.position.z+Random.Range(-2f,2f)),Quaternion.identity);
			bomb.GetComponent<AudioSource>().volume=0f;
		}
		ai.Hp = -10000;
	}
}
