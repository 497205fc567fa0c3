/*
 * Each frame the enemy moves along its local left at speed. If upAndDown is set, it also bobs
 * between y 0.8 and y 7 at one unit per second. Start picks the first bob target at random.
 * PassedSpawnPos is only stored here, for other code to read and set.
 */
using UnityEngine;

public class EnemyBehaviour : MonoBehaviour {

    public int speed = 5;
    public bool upAndDown = true;

    public GameObject animatedTentacle;

    bool passedSpawnPos;

    float enemyMoveYpos;

    bool moveUp;

    public bool PassedSpawnPos
    {
        get { return passedSpawnPos; }
        set { passedSpawnPos = value; }
    }

    public GameObject AnimatedTentacle
    {
        get { return animatedTentacle; }
    }
    
	// Use this for initialization
	public void Start () {
        // Random.Range with ints excludes the upper bound, so this is a 50/50 choice between 0 and
        // 1.
        if (Random.Range(0, 2) == 1)
        {
            moveUp = true;
            enemyMoveYpos = 0.8f;
        }
        else
        {
            enemyMoveYpos = 7;
        }
	}
	
	// Update is called once per frame
	void Update () {
        EnemyMovement();
	}

    public void EnemyMovement()
    {
        // Translate works in local space here, so a 180° y rotation together with a negative speed
        // still moves the enemy toward negative world x.
        gameObject.transform.Translate(Vector3.left * speed * Time.deltaTime);

        if (upAndDown)
        {
            // MoveTowards with Time.deltaTime as the step moves one unit per second: 0.8 to 7
            // takes 6.2 s. It lands exactly on the target, which the equality check below relies
            // on.
            gameObject.transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, enemyMoveYpos, transform.position.z), Time.deltaTime);
            



            if (gameObject.transform.position.y == enemyMoveYpos)
            {
                UpOrDown();
            }
        }
    }

    private void UpOrDown()
    {
        // The next target comes from moveUp, not from the current y: starting at target 0.8 with
        // moveUp true, reaching 0.8 sets 0.8 again, and one frame later the target becomes 7.
        if (moveUp)
        {
            enemyMoveYpos = 0.8f;
            moveUp = false;
        }
        else
        {
            enemyMoveYpos = 7;
            moveUp = true;
        }
    }
}
