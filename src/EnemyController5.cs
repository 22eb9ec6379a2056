/*
 * Respawns one enemy at a time: when the shared Enemy.die flag is raised, every enemy is hidden
 * and the next enemy named by a fixed cyclic pattern is moved to its preset position and shown.
 * The flag is cleared here, so each death triggers exactly one respawn.
 */
using UnityEngine;
using System;

[Serializable]
public class EnemyController5 : MonoBehaviour {

    public GameObject[] enemy;
	public float[] range;
	public float[] xPos;
	public float[] yPos;
    /// <summary>
    /// Holds 36 entries with values 0 to 4, so enemy, xPos and yPos each need at least five
    /// elements.
    /// </summary>
    int[] pattern = {2,4, 1,3,2,4,0,1,3,2,4,1,2,3,4,0,1, 2,4,3,0,4,2,1,3,4,0,2,1,4,3,0,2,4,3,1};
	int index;
    public Type firstSprite = typeof(Sprite);
    void Start()
    {
    }


	
	// Update is called once per frame
	void Update ()
    {
        if( Enemy.die )
        {
            Enemy.die = false;
            for( int i = 0 ; i < enemy.Length ; i++ )
            {
                 enemy[i].SetActive( false );
            }
            // Wraps to the start once all 36 entries have been used, so the sequence repeats.
            if( index >= pattern.Length )
            {
                index = 0;
            }
            var tempIndex = pattern[index];
            index++;
            
            // Only x and y are replaced; the enemy keeps its current z.
            var tempEnemyPos = enemy[ tempIndex ].transform.position;
            tempEnemyPos.x = xPos[ tempIndex ];
            enemy[ tempIndex ].transform.position = tempEnemyPos;

            var tempEnemyPosY = enemy[ tempIndex ].transform.position;
            tempEnemyPosY.y = yPos[ tempIndex ];
            enemy[ tempIndex ].transform.position = tempEnemyPosY;


            enemy[ tempIndex ].SetActive( true );
        }

    }

}
