using UnityEngine;

public class BirdsTexture : MonoBehaviour 
{
	public int textureChoice = 1;

	void Start ()
	{
		ChangeTextureUV ();
	}

	public void ChangeTextureUV ()
	{
		//Choice 8 sets a scale of its own, so every choice starts from the usual one.
		renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f,0.33f));
		switch(textureChoice)
		{
			case 1:
			renderer.material.SetTextureOffset ("_MainTex", new Vector2(0f , 0.66f));
			break;
			case 2:
			renderer.material.SetTextureOffset ("_MainTex", new Vector2(0.34f , 0.67f));
			break;
			case 3:
			renderer.material.SetTextureOffset ("_MainTex", new Vector2(0.665f , 0.67f));
			break;
			case 4:
			renderer.material.SetTextureOffset ("_MainTex", new Vector2(0f , 0.34f));
			break;
			case 5:
			renderer.material.SetTextureOffset ("_MainTex", new Vector2(0.33f , 0.34f));
			break;
			case 6:
			renderer.material.SetTextureOffset ("_MainTex", new Vector2(0.665f , 0.33f));
			break;
			case 7:
			renderer.material.SetTextureOffset ("_MainTex", new Vector2(0f , 0f));
			break;
			case 8:
			renderer.material.SetTextureScale("_MainTex", new Vector2(0.33f,0.31f));
			renderer.material.SetTextureOffset ("_MainTex", new Vector2(0.34f , 0.01f));
			break;
			case 9:
			renderer.material.SetTextureOffset ("_MainTex", new Vector2(0.67f , 0f));
			break;
		}
	}

	//This is the property that allows us to set the values this object has.
	public int TextureChoice
	{
		get
		{
			return textureChoice;
		}
		set 
		{
			textureChoice = value;
			ChangeTextureUV();
		}
	}
}
