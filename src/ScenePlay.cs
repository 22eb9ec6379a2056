/*
 * Level-selection play button: on release it loads the level chosen by the attached SwipeControl.
 * A selection value n from 0 to 14 loads "level" followed by n + 1; for example, value 4 loads
 * "level5". Any other value loads nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class ScenePlay : MonoBehaviour {

	public SwipeControl swipeCtrl;
	public GUITexture play ;
	public Texture2D[] play_tex;
	public AudioClip click;
	// Use this for initialization
	void Awake()
	{
		// Falls back to a SwipeControl on this same object when none was assigned; Awake runs
		// before any mouse event uses it.
		if(!swipeCtrl)swipeCtrl  = (SwipeControl)GetComponent("SwipeControl");		
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseUp()
	{
		play.texture = play_tex[0];
		Debug.Log("In on mouse up");
		// The if/else chain maps the current swipe selection to a level name.
		if( swipeCtrl.currentValue == 0 )
		{Application.LoadLevel("level1");
			print ("level1");}
		else if( swipeCtrl.currentValue == 1 ) Application.LoadLevel("level2");
		else if( swipeCtrl.currentValue == 2 ) Application.LoadLevel("level3");
		else if( swipeCtrl.currentValue == 3 ) Application.LoadLevel("level4");
		else if( swipeCtrl.currentValue == 4 ) Application.LoadLevel("level5");
		else if( swipeCtrl.currentValue == 5 ) Application.LoadLevel("level6");
		else if( swipeCtrl.currentValue == 6 ) Application.LoadLevel("level7");
		else if( swipeCtrl.currentValue == 7 ) Application.LoadLevel("level8");
		else if( swipeCtrl.currentValue == 8 ) Application.LoadLevel("level9");
		else if( swipeCtrl.currentValue == 9 ) Application.LoadLevel("level10");
		else if( swipeCtrl.currentValue == 10 ) Application.LoadLevel("level11");
		else if( swipeCtrl.currentValue == 11 ) Application.LoadLevel("level12");
		else if( swipeCtrl.currentValue == 12 ) Application.LoadLevel("level13");
		else if( swipeCtrl.currentValue == 13 ) Application.LoadLevel("level14");
		else if( swipeCtrl.currentValue == 14 ) Application.LoadLevel("level15");
	}

	public void OnMouseDown()
	{
		audio.PlayOneShot( click);
		play.texture = play_tex[1];	
	}
}
