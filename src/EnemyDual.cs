/*
 * Handles one enemy in a two-enemy wave and the player's shared health. Static health, number and
 * die are shared by every instance, so the two enemies count down one wave together and signal
 * EnemyController5Dual through die. Health reaching zero freezes the game and shows the end
 * screen.
 */
using UnityEngine;
using System;

[Serializable]
public class EnemyDual : MonoBehaviour {

    public AudioClip fire;
    public AudioClip death;
    public static bool die;
    public GUITexture gameOver;
    public GameObject gun;
    public GUIText healthText;
    public GameObject cursor;
    public AudioClip gameOverSound;
    public float eneymThreshold;
    public Texture gameClear;
    public static int health = 100;
    /// <summary>
    /// Counts the enemies of the current pair still alive.
    /// </summary>
    public static int number=2;

    void Start()
    {
        number=2;
    }

    /// <summary>
    /// Each call costs 5 health, so 20 calls take health from 100 to 0.
    /// </summary>
    public void ShootSound()
    {
        audio.PlayOneShot( fire);
        health-=5;
        if( health <= 0 )
        {
            audio.PlayOneShot( gameOverSound );
            // Shows the clear texture instead of game over when the score is above 700, that is,
            // at least eight hits of 100.
            if (Move1.score > 700 )
                gameOver.guiTexture.texture = gameClear;
            gameOver.gameObject.SetActive( true );
            gun.SetActive( false );
            cursor.SetActive( false );
            // Stops time-based updates; Menu and Replay set the scale back to 1.
            Time.timeScale = 0;
        print("gameOver");
        }
        healthText.text = health.ToString("f0");
        print( "health"+health );
    }

    public void DeathSound()
    {
        audio.PlayOneShot( death );   
    }

    public void DestroyObject()
    {
        number -- ;
        Debug.Log(number);
        gameObject.SetActive( false);
        // The second death of a pair resets the counter to 2 before raising die.
        if( number < 1 )
        {
            number = 2;
            die= true;

        }
    }

    public void SetXYPos()
    {
        // Shifts the enemy right by eneymThreshold.
        float xPos = gameObject.transform.position.x + eneymThreshold;
        var pos = gameObject.transform.position;
        pos.x = xPos;
        gameObject.transform.position = pos;

        float yPos = gameObject.transform.position.y;
        var pos1 = gameObject.transform.position;
        pos1.y = yPos;
        gameObject.transform.position = pos1;
        DeathSound();
    }
    void Update()
    {
        
    }
}
