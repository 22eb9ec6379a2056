/*
 * Button that shows a pressed texture on press and, on release, restores it and opens the
 * developer's store page in the platform's browser or store app.
 */
using UnityEngine;
using System;

[Serializable]
public class More : MonoBehaviour {

	public GUITexture more;
	public Texture2D[] more_tex;
	public AudioClip click;
	public GameObject revLink;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseUp()
	{
		more.texture = more_tex[0];
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
	
	}

	public void OnMouseDown()
	{
		audio.PlayOneShot( click);
		more.texture = more_tex[1];	
	}
}
