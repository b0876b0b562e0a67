using UnityEngine;

/// <summary>
/// Quit confirmation that freezes the game while it is visible.
/// </summary>
public class UIQuit : MonoBehaviour {
   
	void OnEnable()
    {
        // Pauses time while shown; OnDisable restores 1, so hiding this panel always resumes
        // normal speed.
        Time.timeScale = 0;
    }

    void OnDisable()
    {
        Time.timeScale = 1;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnYes()
    {
        Application.Quit();
    }

    void OnNo()
    {
        gameObject.SetActive(false);
    }
}
