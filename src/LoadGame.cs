/*
 * Reads the saved theme number and starts the Loading scene, after first setting
 * LoadingManager.SceneName to the scene for that theme.
 */
using UnityEngine;

public class LoadGame : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void ToLoadGame()
	{
        Debug.Log("----PlayTheme:: " + PlayerPrefs.GetInt(MyGamePrefs.SelectedTheme));
		
		switch (PlayerPrefs.GetInt(MyGamePrefs.SelectedTheme)) 
		{
		// Theme 0 falls back to the first theme scene. A number outside 0 to 4 matches no case, so
		// nothing loads.
		case 0:
			LoadingManager.SceneName = MyGamePrefs.Theme1Scene;
			Application.LoadLevel ("Loading");
			break;
		case 1:
			LoadingManager.SceneName = MyGamePrefs.Theme1Scene;
			Application.LoadLevel ("Loading");
			break;
		case 2:
			LoadingManager.SceneName = MyGamePrefs.Theme2Scene;
			Application.LoadLevel ("Loading");
			break;
		case 3:
			LoadingManager.SceneName = MyGamePrefs.Theme3Scene;
			Application.LoadLevel ("Loading");
			break;
		case 4:
			LoadingManager.SceneName = MyGamePrefs.Theme4Scene;
			Application.LoadLevel ("Loading");
			break;
		}
	}
}
