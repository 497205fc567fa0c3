/*
 * Steps the material's main-texture offset through the four quarters of a 2×2 atlas, one frame
 * every 0.1 seconds.
 */
using UnityEngine;

public class SpeakingParticles : MonoBehaviour {
	int textureNo = 1;
	float timer;
	
	// Update is called once per frame
	void Update () {
		if(Time.time>timer+0.1f){
			NextTexture();
		}
	}
	
	void NextTexture(){
		timer = Time.time;
		// textureNo is advanced before use, so the first frame shown uses offset (0.5, 0).
		if(textureNo==4){
			textureNo = 1;
		}else{
			textureNo++;
		}
		
			switch (textureNo){
		case 1:
		   	renderer.material.SetTextureOffset ("_MainTex",new Vector2(0,0));
			break;
		case 2:
			renderer.material.SetTextureOffset ("_MainTex",new Vector2(0.5f,0));
			break;
		case 3:
			renderer.material.SetTextureOffset ("_MainTex",new Vector2(0,0.5f));
			break;
		case 4:
			renderer.material.SetTextureOffset ("_MainTex",new Vector2(0.5f,0.5f));
			break;
		}

	}
}
