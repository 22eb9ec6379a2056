/*
 * Resets the static game state when the scene starts and reloads the current level on release.
 * Statics survive scene loads, so health and score would otherwise carry over.
 */
using UnityEngine;
using System;

[Serializable]
public class Replay : MonoBehaviour {

	public GUITexture replay ;
	public Texture2D[] replay_tex;
	public AudioClip click;
	// Use this for initialization
	void Start () {
		Debug.Log("Start replay");
		Enemy.health =100;
		EnemyDual.health = 100;
		Move1.score = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnMouseUp()
	{
		replay.texture = replay_tex[0];
		// Undoes the freeze set at game over so the reloaded level runs.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel );
	
	}

	public void OnMouseDown()
	{
		audio.PlayOneShot( click);
		replay.texture = replay_tex[1];	
	}
}
