/*
 * Title-screen play button: releasing loads "SceneSelection", and Escape quits the application.
 */
using UnityEngine;
using System;

[Serializable]
public class Play : MonoBehaviour {

	public GUITexture play ;
	public Texture2D[] play_tex;
	public AudioClip click;
	public bool Adds;
	// Use this for initialization
	void Start () {
	Adds = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Adds is set in Start and cleared on the first frame.
		if( Adds )
		{
			Adds = false;
		}
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
			}
	}

	public void OnMouseUp()
	{
		play.texture = play_tex[0];
		Application.LoadLevel("SceneSelection");
	
	}

	public void OnMouseDown()
	{
		audio.PlayOneShot( click);
		play.texture = play_tex[1];	
	}
}
