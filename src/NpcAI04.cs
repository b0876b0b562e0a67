/*
 * Moves an NpcAI tank along its direction each frame and calls RandomDirction after 2 s of
 * movement, or when FixedUpdate sees CollideObjests report a hit, which also restarts that 2 s
 * count.
 */
using UnityEngine;
using System.Collections;

public class NpcAI04 : MonoBehaviour {
	float cdTimeAI = 2f;
	float aiTimer;

	NpcAI ai;
	void Start ()
	{
		ai = gameObject.GetComponent<NpcAI> ();
		StartCoroutine("AI");
	}
	
	void FixedUpdate ()
	{
		if(ai.CollideObjests())
		{
			ai.RandomDirction();
			aiTimer=0f;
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
						ai.myTransform.Translate(ai.direction*ai.Speed*Time.deltaTime, Space.World);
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

}
