/*
 * Respawns a pair of enemies each time EnemyDual.die is raised, taking two consecutive entries
 * from the same cyclic pattern. EnemyDual raises the flag only after both enemies of the previous
 * pair are destroyed, and this controller clears it.
 */
using UnityEngine;
using System;

[Serializable]
public class EnemyController5Dual : MonoBehaviour {

    public GameObject[] enemy;
	public float[] range;
	public float[] xPos;
	public float[] yPos;
    int[] pattern = {2,4, 1,3,2,4,0,1,3,2,4,1,2,3,4,0,1, 2,4,3,0,4,2,1,3,4,0,2,1,4,3,0,2,4,3,1};
	int index;
    public Type firstSprite = typeof(Sprite);
    void Start()
    {
    }


	
	// Update is called once per frame
	void Update ()
    {
        if( EnemyDual.die )
        {
            EnemyDual.die = false;
            // The pattern has 36 entries, an even count, so pairs never straddle the wrap; for
            // example, index 0 yields enemies 2 and 4. Each of the 18 pairs names two different
            // enemies.
            for(int j = 0; j < 2; j ++)
            {
            if( index >= pattern.Length )
            {
                index = 0;
            }
            var tempIndex = pattern[index];
            index++;
            
            var tempEnemyPos = enemy[ tempIndex ].transform.position;
            tempEnemyPos.x = xPos[ tempIndex ];
            enemy[ tempIndex ].transform.position = tempEnemyPos;

            var tempEnemyPosY = enemy[ tempIndex ].transform.position;
            tempEnemyPosY.y = yPos[ tempIndex ];
            enemy[ tempIndex ].transform.position = tempEnemyPosY;


            // Enemies are not hidden here first; each EnemyDual hides itself when destroyed.
            enemy[ tempIndex ].SetActive( true );
            }      
        }
    }

}
