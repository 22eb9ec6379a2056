/*
 * Returns to the main menu: pressing shows the pressed texture and plays a click, and releasing
 * restores the normal texture and loads "MainMenu".
 */
using UnityEngine;
using System;

[Serializable]
public class Menu : MonoBehaviour {

	public GUITexture menu ;
	public Texture2D[] menu_tex;
	public AudioClip click;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseUp()
	{
        Debug.Log("In on mouse up");
        menu.texture = menu_tex[0];
        // Restores normal time, which game over sets to zero, before leaving the scene.
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
	
	}

	public void OnMouseDown()
	{
		audio.PlayOneShot( click);
		menu.texture = menu_tex[1];	
	}
}
