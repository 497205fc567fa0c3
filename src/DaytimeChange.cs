/*
 * When RandomDayTime is called, picks one of three looks at random. Each look tints the sky
 * material and the player's outline with the same colour. The light is either switched off, or
 * switched on and turned to match one of the two target objects.
 */
using UnityEngine;

public class DaytimeChange : MonoBehaviour {
	
	
	
	public GameObject playerMesh;
	public GameObject lightObj;
	
	public GameObject lightTargert01;
	public GameObject lightTargert02;
	public GameObject sky;
	
	Color skyCol;
	Color32 dayBlue = new Color32(0, 149, 255, 1);
	Color32 nightPurple = new Color32(135, 0, 255, 1);
	Color32 nightBlue = new Color32(72, 0, 255, 1);
	Color32 dayOrange = new Color32(255, 132, 0, 1);
	Color32 groundOrange = new Color32(178, 63, 0, 1);
	Color32 groundGrey = new Color32(24, 19, 15, 1);
	
	
	void Start () {
	
	}
	
	
	public void RandomDayTime(){
		
		// Random.Range with int arguments excludes the upper bound, so this yields 1, 2 or 3 and
		// every case below is reachable.
		switch (Random.Range(1,4)){
			case 1:
				
				sky.renderer.material.SetColor("_Color", dayBlue);
				lightObj.SetActive(true);
				lightObj.transform.rotation = lightTargert02.transform.rotation;
				
				playerMesh.renderer.material.SetColor("_OutlineColor", dayBlue);
				
				break;
			case 2:

				sky.renderer.material.SetColor("_Color", nightPurple);
				playerMesh.renderer.material.SetColor("_OutlineColor", nightPurple);
				// The night case leaves the light's rotation untouched, since the light is off.
				lightObj.SetActive(false);
				break;
			case 3:

				sky.renderer.material.SetColor("_Color", dayOrange);
				playerMesh.renderer.material.SetColor("_OutlineColor", dayOrange);
				lightObj.SetActive(true);
				lightObj.transform.rotation = lightTargert01.transform.rotation;
				
				break;
		}


	}
}
