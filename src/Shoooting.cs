/*
 * Keeps a fixed pool of bullets that are made once at start and then reused instead of destroyed.
 * Shoot waits for its cooldown, takes the first inactive bullet, moves on to the next spawn point
 * in turn, places the bullet and the optional muzzle flash there, detaches the bullet and counts
 * it as active. Update moves the bullets in flight and sends any that pass the x limit back to the
 * pool. The active count lets Update skip its scan when nothing is in flight.
 */
using UnityEngine;

public class Shoooting : MonoBehaviour
{
	public GameObject[] spawnObjects;
	public GameObject muzzleflash;
	private GameObject muzzleInstance;
	private bool muzzle;
	private int spawnChoise;
	private float nextFire = 0;
	public GameObject bulletPrefab;
	private GameObject[] bulletPool;
	private int bulletsActive;
	public int maxBulletCount = 20;
	public float speed = 5f;
	public float fireRate = 10f;
	public float bulletXEnd = 70;
	
	// Use this for initialization
	void Start () 
	{
		// The pool size is fixed here, so changing maxBulletCount after start has no effect.
		bulletPool = new GameObject[maxBulletCount];
		
		for(int i = 0; i < maxBulletCount; i++)
		{
			bulletPool[i] = (GameObject) Instantiate (bulletPrefab, spawnObjects[spawnChoise].transform.position, Quaternion.identity);
			bulletPool[i].transform.parent = transform;
			bulletPool[i].transform.rotation = spawnObjects[spawnChoise].transform.rotation;
		}
		
		if(muzzleflash != null)
		{
			muzzleInstance = (GameObject) Instantiate (muzzleflash, spawnObjects[spawnChoise].transform.position, Quaternion.identity);
			muzzleInstance.transform.parent = transform;
			muzzle = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Skips the per-frame scan entirely while no bullet is in flight.
		if(bulletsActive > 0)
		{
			foreach(GameObject bullet in bulletPool )
			{
				if(bullet.activeInHierarchy)
				{
					// Translate works in local space, so each bullet flies along the forward axis
					// of the spawn point it was rotated to.
					bullet.transform.Translate(Vector3.forward * (speed * Time.deltaTime));
				}
				
				if(bullet.transform.position.x > bulletXEnd)
				{
					bullet.transform.position = spawnObjects[spawnChoise].transform.position;
					bullet.SetActive(false);
					bullet.transform.parent = transform;
					bullet.transform.rotation = spawnObjects[spawnChoise].transform.rotation;
					bullet.transform.position = spawnObjects[spawnChoise].transform.position;
					bulletsActive--;
				}
			}
		}
	}
	
	public void Shoot()
	{
		// fireRate is the number of seconds between shots, so the default of 10 allows one shot
		// every 10 seconds. The cooldown restarts even when no pooled bullet was free.
		if(Time.time >= nextFire)
		{
			foreach(GameObject bullet in bulletPool)
			{
				if(!bullet.activeInHierarchy)
				{
					if(spawnObjects.Length > 1)
					{
						// The index moves before it is used, so with three spawn points the shots
						// go 1, 2, 0, 1.
						if(spawnObjects.Length == spawnChoise + 1)
							spawnChoise = 0;
						else
							spawnChoise++;
					}
					
					bullet.transform.position = spawnObjects[spawnChoise].transform.position;
					bullet.SetActive(true);
					// Detaches the bullet so that it stops following this object's movement.
					bullet.transform.parent = null;
					bulletsActive++;
					
					if(muzzle)
					{
						muzzleInstance.transform.position = spawnObjects[spawnChoise].transform.position;
						muzzleInstance.SetActive(true);
					}
					
					// The shot sound always comes from the first spawn point's audio source.
					spawnObjects[0].audio.Play();
					break;
				}
			}
			
			nextFire = Time.time + fireRate;
		}
	}
	
	public int BulletsActive
	{
		get { return bulletsActive; }
	}
	
	public float Speed
	{
		get { return speed; }
		set { speed = value; }
	}
	
	public float FireRate
	{
		get { return fireRate; }
		set { fireRate = value; }
	}
	
	public void DisableAllBullets()
	{
		foreach(GameObject bullet in bulletPool )
		{
			bullet.SetActive(false);
		}
	}
	
}
