/*
 * Mute toggle that pauses or resumes all audio through AudioListener.pause. It uses the current
 * texture's name to decide which way to switch.
 */
using UnityEngine;
using System;

[Serializable]
public class Sound : MonoBehaviour {

	public GUITexture sound ;
	public Texture2D[] sound_tex;
	// Use this for initialization
	void Start () {
		// The pause state outlasts scene loads, so the mute icon is shown when audio is already
		// paused.
		if( AudioListener.pause )
		sound.texture = sound_tex[1];
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseDown()

	{
		
		// Names other than "SPEAKER" or "MUTE" leave the state unchanged.
		if( sound.texture.name == "SPEAKER" )
		{
			AudioListener.pause = true;
			sound.texture = sound_tex[1];
		}
		else if( sound.texture.name == "MUTE"  )
		{
			AudioListener.pause = false;
			sound.texture = sound_tex[0];
		}
	}
}
