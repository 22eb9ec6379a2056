/*
 * Enemy answers the animation events sent to it. ShootSound takes 5 from the static health that
 * every Enemy shares, and at 0 or below it shows the game-over panel, hides the gun and crosshair
 * and freezes time; the panel shows the clear texture when Move1.score is over 700. SetXYPos
 * shifts the enemy right by eneymThreshold and plays the death sound, and DestroyObject
 * deactivates it and raises die.
 */
using UnityEngine;
using System;

[Serializable]
public class Enemy : MonoBehaviour {

    public AudioClip fire;
    public AudioClip death;
    /// <summary>
    /// Static and shared by every Enemy; set when an enemy is gone, cleared by EnemyController5.
    /// </summary>
    public static bool die;
    public GUITexture gameOver;
    public GameObject gun;
    public GUIText healthText;
    public GameObject cursor;
    public AudioClip gameOverSound;
    public float eneymThreshold;
    public Texture gameClear;
    /// <summary>
    /// Starts at 100, so twenty shots end the game.
    /// </summary>
    public static int health = 100;

    public void ShootSound()
    {
        audio.PlayOneShot( fire);
        health-=5;
        if( health <= 0 )
        {
            audio.PlayOneShot( gameOverSound );
            if (Move1.score > 700 )
                gameOver.guiTexture.texture = gameClear;
            gameOver.gameObject.SetActive( true );
            gun.SetActive( false );
            cursor.SetActive( false );
            Time.timeScale = 0;
        print("gameOver");
        }
        // f0 prints a whole number, as 95.
        healthText.text = health.ToString("f0");
        print( "health"+health );
    }

    public void DeathSound()
    {
        audio.PlayOneShot( death );   
    }

    public void DestroyObject()
    {
        // One kill raises die at once, for one replacement.
        gameObject.SetActive( false);
        die= true;
    }

    public void SetXYPos()
    {
        float xPos = gameObject.transform.position.x + eneymThreshold;
        var pos = gameObject.transform.position;
        pos.x = xPos;
        gameObject.transform.position = pos;
        DeathSound();
    }
}
