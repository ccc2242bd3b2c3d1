/*
 * Saves EnvNumber 1, then after three seconds loads MainMenu and sets its static ModeScreen flag.
 */
using UnityEngine;

public class splashTexture : MonoBehaviour {

	// Use this for initialization
	void Start () {

        Invoke("loadScene", 3);
        PlayerPrefs.SetInt("EnvNumber", 1);
        PlayerPrefs.Save();
	}

    void loadScene()
    {
        Application.LoadLevel("MainMenu");

        MainMenuScript.ModeScreen = true;


    }
}
