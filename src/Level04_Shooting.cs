/*
 * Each Fire1 press shows the muzzle flash, plays the shot sound and casts a ray from the rail
 * camera through the mouse position. Whatever collider the ray strikes within 1000 units is
 * deactivated, with a white flash and the success sound.
 */
using UnityEngine;

public class Level04_Shooting : MonoBehaviour
{
	public GameObject birds2D;
	public GameObject cameraOnRails;
	int enemyCount;
	public GameObject muzzleflashs;
	public AudioClip shootSound;
	public AudioClip successSound;
	RaycastHit hit;

	void Start()
	{
		
	}

	void Update()
	{
		if(Input.GetButtonDown("Fire1"))
		{
			muzzleflashs.SetActive(true);
			audio.PlayOneShot(shootSound);
			RayChecker();
		}
	
	}

	void RayChecker()
	{
		Ray ray = cameraOnRails.camera.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit, 1000)) 
		{	
			CameraFade.StartAlphaFade( Color.white, true, 0.5f, 0F);
			hit.collider.gameObject.SetActive(false);
			audio.PlayOneShot(successSound);
		}
	}
}
