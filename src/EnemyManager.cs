/*
 * Start makes a pool of seven enemies at x 90, with only the first one active. In endless mode,
 * when an active enemy that hasn't triggered yet reaches x at or below distance, the next pool
 * slot (wrapping from 6 to 0) is reset to x setBackTo in a random lane, and the triggering enemy
 * is flagged so it spawns only one successor. Outside endless mode, enemies past setBackAt are
 * switched off, draining the wave. HideEnemies switches to draining, and UnHideEnemies restarts
 * the chain with slot 0.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour {


    public GameObject enemy;
    public bool animate;

    GameObject[] enemy_pool;


    /// <summary>
    /// activeEnemies counts pool slots currently switched on; reUseCount counts respawns.
    /// </summary>
    int reUseCount, activeEnemies;

    int enemyCount = 7;

    public int speed = 25;
    /// <summary>
    /// Enemies whose x falls below setBackAt are switched off in non-endless mode; setBackTo is the
    /// x where reused enemies reappear.
    /// </summary>
    public int setBackAt = -35;
    public int setBackTo = 90;
    public int maxDistance = 70;

    /// <summary>
    /// Larger values trigger the next spawn sooner: at 5 a new enemy appears when the previous one
    /// is 85 units from x 90, at 70 only 20 units from it.
    /// </summary>
    public float distance = 5;

    Vector3 enemySpawnPos = new Vector3(90, 0, 0);

    float enemeyRightZ = -19;

    public bool endless = true;

    public int ReUseCount
    {
        get {return reUseCount; }
        set { reUseCount = value; }
    }

    public GameObject[] Enemy_pool
    {
        get { return enemy_pool; }
    }

    public bool Animate
    {
        get { return animate; }
        set { animate = value; }
    }

    public float Distance
    {
        get { return distance; }
        set { distance = value; }
    }

    public int MaxDistance
    {
        get { return maxDistance; }
        set
        {
            maxDistance = value;
            // Lowering the maximum pulls distance down to it; raising it leaves distance
            // unchanged.
            if (distance > maxDistance)
            {
                distance = value;
            }
        }

    }

    public int ActiveEnemies
    {
        get { return activeEnemies; }
    }
    
	// Use this for initialization
	void Start () {

        enemy_pool = new GameObject[enemyCount];

        for (int i = 0; i < enemyCount; i++)
        {
            enemy_pool[i] = (GameObject)Instantiate(enemy, enemySpawnPos, Quaternion.identity);
            enemy_pool[i].SetActive(false);

        }

        // Only slot 0 starts active; every other enemy enters through the reuse chain.
        enemy_pool[0].SetActive(true);    //nur einen wachrütteln

        activeEnemies += 1;

	}
	
	// Update is called once per frame
	void Update () {
        if (endless)
        {
            CheckPosition();
        }
        else
        {
            NoReUse();
        }
	}

    void CheckPosition()
    {

        for (int i = 0; i < enemyCount; i++)
        {
            if (enemy_pool[i].activeInHierarchy)
            {
                if (!enemy_pool[i].GetComponent<EnemyBehaviour>().PassedSpawnPos)
                {
                    if (enemy_pool[i].transform.position.x <= distance)
                    {
                        // The last slot hands off to slot 0, so the pool works as a ring.
                        if (i + 1 == enemyCount)
                        {
                            ReUse(enemy_pool[0]);
                        }
                        else
                        {
                            ReUse(enemy_pool[i + 1]);
                        }

                        // Without this flag, the enemy would respawn its successor on every frame
                        // it stays below distance.
                        enemy_pool[i].GetComponent<EnemyBehaviour>().PassedSpawnPos = true;
                    }
                }
            }

        }
    }

    void ReUse(GameObject reUseObj)
    {
        if (distance < maxDistance)
        {
            // distance grows by one per respawn and stops once it reaches maxDistance.
            distance += 1;
        }

        reUseCount += 1;

        if (Random.Range(0, 2) == 1)
        {
            // The rotated lane at z -19 pairs a 180° y turn with a negated speed, so these enemies
            // still travel toward negative x.
            reUseObj.transform.eulerAngles = new Vector3(0, 180, 0);

            reUseObj.GetComponent<EnemyBehaviour>().speed = -speed;

            // The current y is kept, so the vertical bob continues from where it was.
            reUseObj.transform.position = new Vector3(setBackTo, reUseObj.transform.position.y, enemeyRightZ);

        }
        else
        {
            reUseObj.transform.eulerAngles = new Vector3(0, 0, 0);

            reUseObj.GetComponent<EnemyBehaviour>().speed = speed;

            reUseObj.transform.position = new Vector3(setBackTo, reUseObj.transform.position.y, 0);
        }

        if (animate)
        {
            reUseObj.GetComponent<EnemyBehaviour>().AnimatedTentacle.SetActive(true);
        }

        // Only a slot coming back from inactive raises the count; reusing a visible enemy just
        // teleports it.
        if (!reUseObj.activeInHierarchy)
        {
            activeEnemies += 1;
        }

        reUseObj.SetActive(false);
        // Toggling off and on makes the object's components receive OnDisable and OnEnable even
        // when it was already active.
        reUseObj.SetActive(true);

        reUseObj.GetComponent<EnemyBehaviour>().PassedSpawnPos = false;
    }

    void NoReUse()
    {
        for (int i = 0; i < enemyCount; i++)
        {
            if (enemy_pool[i].activeInHierarchy)
            {
                // In this mode an enemy past setBackAt is switched off for good and the count
                // drops, since nothing respawns it.
                if (enemy_pool[i].transform.position.x < setBackAt)
                {
                    enemy_pool[i].SetActive(false);

                    activeEnemies -= 1;
                }

            }

        }
    }

    public void HideEnemies()
    {
        // Only the mode changes; enemies already moving leave on their own once they pass
        // setBackAt.
        endless = false;
    }

    public void UnHideEnemies()
    {
        for (int i = 0; i < enemy_pool.Length; i++)
        {
            enemy_pool[i].SetActive(false);        
        }

        // Only slot 0 is positioned here; the others get their positions when the chain reuses
        // them.
        enemy_pool[0].transform.position = new Vector3(setBackTo, enemy_pool[0].transform.position.y, enemy_pool[0].transform.position.z);
        enemy_pool[0].GetComponent<EnemyBehaviour>().PassedSpawnPos = false;

        enemy_pool[0].SetActive(true);

        // Set directly to 1 because slot 0 is now the only active enemy.
        activeEnemies = 1;

        endless = true;
    }

}
