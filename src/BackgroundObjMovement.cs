using UnityEngine;

public class BackgroundObjMovement : MonoBehaviour
{
	private float startZ;
	private float startY;

	public GameObject backgroundObject;
	private GameObject[] objects;

	public int objectCount = 8;
	public bool move = true;
	public int speed = 2;

	public int startX = 20;
	public int endX = -15;
	public float distance=4f;
	public int startZ1 = 4;
	public int startZ2 = 12;
	public float startY1 = -10f;
	public float startY2 = -4f;

	public bool textureSwitch = true;

	// Use this for initialization
	void Start () 
	{
		objects = new GameObject[objectCount];
		StartAction();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(move)
		{
			ObstacleMovement();
		}
	}

	//This method determines when the first object is to far away from the spawnpoypos.
	//We make a new position for our object and reset its position to the original position relative to the first object position.
	//We also set "PassedSpawnPos" to false as our object is now set back to the spawnpoint and we need to have a new object near the spawnpoint as well.
	void ObstacleMovement()
	{
		for(int a=0;a<objectCount;a++)
		{
			if(objects[a].GetComponent<MoveObject>().PassedSpawnPos == false)
			{
				if(objects[a].transform.position.x <= startX-distance)
				{
					if(a+1 == objectCount)
					{
						ReUse(objects[0]);
					}
					else
					{
						ReUse(objects[a+1]);
					}

					objects[a].GetComponent<MoveObject>().PassedSpawnPos = true;
				}
			}
		}
	}

	void ReUse(GameObject reUseObj)
	{
		NewPositions();

		reUseObj.SetActive(true);
		reUseObj.transform.position = new Vector3(startX, startY, startZ);
		reUseObj.GetComponent<MoveObject>().PassedSpawnPos = false;

		if(textureSwitch)
		{
			BuildingsTexture.ChangeTextureUV(reUseObj);
		}
	}

	void NewPositions()
	{
		startZ = Random.Range(startZ1, startZ2);
		startY = Random.Range(startY1, startY2);
	}

	//This method is to set the start aspects of the object, such as its new position and its texture.
	//We mainly do this to create variation.
	void StartAction()
	{
		for(int a=0;a<objectCount;a++)
		{
			NewPositions();

			objects[a] = Instantiate(backgroundObject, new Vector3(startX, startY, startZ), Quaternion.identity) as GameObject;
			objects[a].GetComponent<MoveObject>().Speed = speed;

			if(textureSwitch)
			{
				BuildingsTexture.ChangeTextureUV(objects[a]);
			}
		}

		objects[0].SetActive(true);
	}
}
