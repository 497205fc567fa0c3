/*
 * On a trigger hit, an "enemy" gets its Obstacles_animated.HitCount raised by one and the bullet
 * is switched off. An "Obstacle" only switches the bullet off.
 */
using UnityEngine;

public class BulletBehaviour : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //------------------------------Enemy Collider

    void OnTriggerEnter(Collider col)
    {
            // Any other tag leaves the bullet active and flying.
            switch (col.tag)
            {
                case "enemy":
                    col.GetComponent<Obstacles_animated>().HitCount += 1;
                    gameObject.SetActive(false);
                    break;
                case "Obstacle":
                    gameObject.SetActive(false);
                    break;
            }
    }
}
