/*
 * Drives the player's gun. A click fires when bullets remain. Firing runs a hit test under the
 * cursor, updates score, kills, shots and accuracy, and flashes the gun texture. An empty magazine
 * starts a reload. The high score is kept in PlayerPrefs under "highScore" plus num, so each level
 * keeps its own record. The gun sprite follows the cursor while the button is held.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class Move1 : MonoBehaviour {

	
	public float speed = 1.5f;
	public float rotationSpeed = 90f;
    public  Texture2D shootGun;
    public Texture2D gun;
    
	public GUITexture playerGun;
	public AudioClip shootSound;
	public AudioClip reloadSound;
	public int bullets = 15;

	public Texture2D[] reload;

	private Vector3 pos;
	private Quaternion qTo;
	
	public bool down;
	public Animator animator;
	public float yThreshold;
	public bool bounry;
	public GUIText scoreText ;
	/// <summary>
	/// Static so EnemyDual can read it and Replay can reset it between scenes.
	/// </summary>
	public static int score;
	int highScore;

	public GUIText bulletText;

	public GUIText highScoreText ; 

	public int shots;

	public GUIText killsText;

	public int counter ;

	public int accuracy;
	public GUIText accuracyText;

	public GUIText shotsText;

	public int num;

	// Use this for initialization
	void Start () {

		// For example, num 3 reads the key "highScore3".
		highScore = PlayerPrefs.GetInt("highScore"+num);
		pos = transform.position;
		qTo = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
        
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("SceneSelection");
        }
            
		if( Input.GetMouseButtonDown(0))
		
		{	pos.y = Mathf.Clamp(Input.mousePosition.y, 5, 172);
			pos.x = Input.mousePosition.x;
			
			down = true;
			
			pos.z = transform.position.z - Camera.main.transform.position.z;
			pos = Camera.main.ScreenToWorldPoint( pos );

			// During a reload bullets is -1, so clicks do not fire.
			if( bullets > 0 )
			StartCoroutine(ShootAnim());

			// Stores the score when no record exists yet (0) or when the current score beats it.
			if( highScore == 0 )
			{
				highScore = score ;
				PlayerPrefs.SetInt("highScore"+num, highScore);
			}else if( highScore < score )
			{
				highScore = score ;
				PlayerPrefs.SetInt("highScore"+num, highScore);
			}
		}
		// Reads the record back every frame so the label always shows the stored value.
		highScore = PlayerPrefs.GetInt("highScore"+num);
		highScoreText.text = highScore.ToString("f0");

		if( Input.GetMouseButtonUp(0) )
		down = false;
		
		if(down)
		{
			pos.x = pos.x + 4.2f;
			if (transform.position.y > 0.7f  )
				pos.y = pos.y + yThreshold;
			else if (transform.position.y <= 5  )
			{
			}
			// Gun height is (mouse y + 100) / screen height, capped at 0.7; for example, mouse y
			// 300 on an 800-pixel screen gives 0.5. x is offset by 0.08 of screen width.
			float thres = Mathf.Clamp((Input.mousePosition.y + 100) / Screen.height, 0, 0.7f);
			transform.position = new Vector3( Input.mousePosition.x/Screen.width + 0.08f,thres, 10);
		}	
	}

	 /// <summary>
	 /// Runs synchronously up to its first yield, so hit test, counters and labels update on the
	 /// click frame. The gun texture returns after 0.02 seconds.
	 /// </summary>
	 IEnumerator ShootAnim() {

        // Still true here because the coroutine starts on the frame of the click.
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Finds any 2D collider at the cursor's world point; only objects tagged "Enemy" count
            // as hits.
            Collider2D hitCollider = Physics2D.OverlapPoint(mousePosition);
            if (hitCollider != null && hitCollider.transform.tag == "Enemy")
            {
                animator = hitCollider.gameObject.GetComponent<Animator>();
                animator.SetInteger("Hurt", 1);
                shots++;


                killsText.text = shots.ToString("f0");
                score += 100;
                scoreText.text = score.ToString("f0");
                animator.SetInteger("Hurt", 1);

            }
        }
            
            bullets -- ;
            counter ++;
           shotsText.text = counter.ToString("f0");
            // Integer percentage of hits over shots fired; for example, 3 hits in 4 shots gives
            // 75. counter was just incremented, so it is at least 1.
            accuracy = shots *100 / counter;
            accuracyText.text = accuracy.ToString("f0");
            
            
            playerGun.texture =  shootGun;
            audio.PlayOneShot( shootSound );
            yield return new WaitForSeconds( 0.02f );
            
            playerGun.texture =  gun;
            
            // Reloads when the last bullet is spent.
            if( bullets == 0 )
            StartCoroutine( ReloadAnim() );

            bulletText.text = bullets.ToString("f0");
	}

	/// <summary>
	/// Plays the reload frames at 0.03 seconds each, so 10 frames take about 0.3 seconds, then
	/// refills to 15.
	/// </summary>
	IEnumerator ReloadAnim()
	{
		// Negative, so Update's bullets > 0 check blocks firing until the reload ends.
		bullets = -1;
		audio.PlayOneShot( reloadSound );
		
		for(int i =0 ;i <reload.Length ; i ++ )
		{
			playerGun.texture = reload [ i];
			yield return new WaitForSeconds( 0.03f );
		}	
			playerGun.texture =  gun;
		bullets = 15;
	}

	public void OnMouseDown()
	{
	}
}
