/*
 * Drives a self-destructing NpcAI tank. It patrols, turning at crossing triggers or every 2 s
 * without one, until it comes within 2.2 units of the hero or lockHome is set. It then plays the
 * tank_dididi clip, stops moving, and after the clip's length Die damages what is within 4 units,
 * spawns effects and sets Hp to -10000.
 */
using UnityEngine;
using System.Collections;

public class NpcAI05 : MonoBehaviour {

	float cdTimeAI = 2f;
	float aiTimer;
	NpcAI ai;
	Transform crossing;
	Collider[] colliders;
	void Start ()
	{
		ai = gameObject.GetComponent<NpcAI> ();
		StartCoroutine("AI");
	}
	
	void FixedUpdate ()
	{
		// Collision turns are skipped once locked onto the hero or home.
		if(ai.CollideObjests()&&!ai.lockHero&&!ai.lockHome)
		{
			ai.RandomDirction();
			aiTimer=0f;
		}
	}
	void OnTriggerEnter(Collider collider)
	{
		if(collider.CompareTag("Crossing"))
		{
			crossing=collider.transform;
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
				if(ai.lockHero||ai.lockHome)
				{
					// The IsInvoking check keeps the clip and Die from being scheduled more than
					// once while lockHero or lockHome stays true.
					if(!IsInvoking("Die"))
					{
						AudioManager.Instance.Play(PrefabManager.Instance.tank_dididi, ai.myTransform, false).Play();
						Invoke("Die",PrefabManager.Instance.tank_dididi.length);
					}
				}
				// Movement and crossing turns stop as soon as Die is scheduled.
				if(ai.direction!=Vector3.zero&&!IsInvoking("Die"))
				{
					ai.myTransform.Translate(ai.direction*ai.Speed*Time.deltaTime, Space.World);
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
						
						aiTimer+=Time.deltaTime;
						if(aiTimer>=cdTimeAI)
						{
							ai.RandomDirction();
							aiTimer=0f;
						}
					}
				}
			}
			yield return new WaitForSeconds(0);
		}
	}
	void Die()
	{
		// The blast is skipped if the object was deactivated while Die was pending.
		if(!gameObject.activeSelf)return;
		colliders = Physics.OverlapSphere (ai.myTransform.position, 4f);
		if (colliders != null)
		{
			for (int i=0; i<colliders.Length; i++)
			{
				if (colliders[i] == null)
				{
					break;
				}
				// Boxes and the hero take ai.ATK, while Home loses a fixed 2 Hp.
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
		// Eight effects are placed at random offsets within ±2 units on x and z at the tank's
		// height, each with its AudioSource volume set to 0.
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
