/*
 * Ad button: pressing plays a click, and releasing opens a store page, hides this ad texture and
 * activates the object held in admob in its place.
 */
using UnityEngine;
using System;

[Serializable]
public class OurAd : MonoBehaviour {

	public GUITexture ad ;
	public Texture2D[] ad_tex;
	public AudioClip click;
	public GameObject admob;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseUp()
	{
		Application.OpenURL( "https://play.google.com/store/apps/details?id=com.example.football&hl=en");
		ad.gameObject.SetActive( false );
		admob.SetActive( true );
	}

	public void OnMouseDown()
	{
		audio.PlayOneShot( click);
	}
}
