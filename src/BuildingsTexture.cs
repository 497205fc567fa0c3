/*
 * Gives a building object a random main-texture offset, so each reused building shows one of four
 * offsets on a half-step grid.
 */
using UnityEngine;

public class BuildingsTexture : MonoBehaviour 
{
	public static void ChangeTextureUV (GameObject building)
	{
		// The integer Random.Range excludes its upper bound, so the choice is 1 to 4 and every
		// case is reachable.
		int textureChoice = Random.Range(1,5);
		switch(textureChoice)
		{
		case 1:
			building.renderer.material.SetTextureOffset ("_MainTex", new Vector2(0f , 0f));
			break;
		case 2:
			building.renderer.material.SetTextureOffset ("_MainTex", new Vector2(0.5f , 0f));
			break;
		case 3:
			building.renderer.material.SetTextureOffset ("_MainTex", new Vector2(0f , 0.5f));
			break;
		case 4:
			building.renderer.material.SetTextureOffset ("_MainTex", new Vector2(0.5f , 0.5f));
			break;
		}
	}
}
