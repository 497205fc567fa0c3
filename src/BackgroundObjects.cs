using UnityEngine;

public class BackgroundObjects : MonoBehaviour 
{
	//Making sure we make objects that are located behind the player. Therefore we set these between 4 and 12.
	//We also set a different height.
	private float startZ;
	private float obstacleYpos;
	public int startX = 20;
	public float startZ1=4f, startZ2=12f;
	public int speed = 2;
	public bool move = true;
	public float startY1=-10f, startY2=-4f;
	public float SetBackAtX = -15f;

	private int textureChoice;

	private Vector3 targetPos;

	// Use this for initialization
	void Start () 
	{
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

	//This method determines when the object is far enough to the left in our game.
	//When the object is to far away from the player its position is set back to the player and its new speed/position values determined.
	void FixedUpdate()
	{
		SetBackCheck();
	}

	//This method moves the object towards its target position.
	void ObstacleMovement()
	{
		transform.position = Vector3.MoveTowards(transform.position, targetPos, speed*Time.deltaTime);
	}

	void SetBackCheck()
	{
		if(transform.position.x == SetBackAtX)
		{
			StartAction();
			transform.position = new Vector3 (startX, obstacleYpos, startZ);
		}
	}

	//This is used to have different textures for our clouds.
	void StartAction()
	{
		textureChoice = Random.Range(1, 5);

		switch (textureChoice)
		{
		case 1:
			renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0f, 0f));
			renderer.material.SetTextureOffset ("_BumpMap", new Vector2 (0f, 0f));
			break;
		case 2:
			renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0.5f, 0f));
			renderer.material.SetTextureOffset ("_BumpMap", new Vector2 (0.5f, 0f));
			break;
		case 3:
			renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0f, 0.5f));
			renderer.material.SetTextureOffset ("_BumpMap", new Vector2 (0f, 0.5f));
			break;
		case 4:
			renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0.5f, 0.5f));
			renderer.material.SetTextureOffset ("_BumpMap", new Vector2 (0.5f, 0.5f));
			break;
		}

		startZ = Random.Range (startZ1, startZ2);
		obstacleYpos = Random.Range(startY1, startY2);

		targetPos = new Vector3(SetBackAtX, obstacleYpos, startZ);
	}
}
