/*
 * Keeps the current level's bonus task label in step with progress. OnEnable writes the bare
 * description from LevelData. Update appends (current/target) for levels whose target count is not
 * 1, and rewrites the label only when the built text differs.
 */
using UnityEngine;

public class UIBoundTaskShow : MonoBehaviour {
	
	public UILabel countLabel02;

	void OnEnable()
	{
		if ( Global.Instance == null )
		{
			return;
		}
		
		countLabel02.text	=	LevelData.levelBounsTaskAbout[Global.Instance.CurCheckedLevel];
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A level with a target of 1 keeps the bare description. For example, a target of 5 with 2
		// done shows the description followed by (2/5).
		if ( LevelData.levelBounsObjectCount[Global.Instance.CurCheckedLevel] != 1 )
		{
			if ( countLabel02.text != LevelData.levelBounsTaskAbout[Global.Instance.CurCheckedLevel] + "(" + Global.Instance.BoundCurrentCount + "/" + LevelData.levelBounsObjectCount[Global.Instance.CurCheckedLevel] + ")" )
			{
				countLabel02.text	=	LevelData.levelBounsTaskAbout[Global.Instance.CurCheckedLevel] + "(" + Global.Instance.BoundCurrentCount + "/" + LevelData.levelBounsObjectCount[Global.Instance.CurCheckedLevel] + ")"; 
			}
		}
	}
}
