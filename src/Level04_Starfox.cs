/*
 * Fades the scene in from black at start and offers the steps that move the level from intro
 * dialog into shooting: showing an unskippable dialog line, playing a swoosh, and handing over to
 * gameplay.
 */
using UnityEngine;

public class Level04_Starfox : MonoBehaviour
{

	public GameObject initObject;
	public GameObject music;
	public GameObject chaseCam;
	public GameObject birds01;
	public AudioClip swoosh;

	void Start()
	{
		CameraFade.StartAlphaFade( Color.black, true, 15, 0F);
	}

	void Update()
	{
		
	}

	void NextLine()
	{
		initObject.GetComponent<DialogBox>().Hide=false;
		initObject.GetComponent<DialogBox>().Skippable=false;
		initObject.GetComponent<DialogBox>().GetLine();
	}

	void StartGameplay()
	{
		initObject.GetComponent<DialogBox>().Hide=true;
		birds01.SetActive(true);
		chaseCam.SetActive(true);
		music.GetComponent<MusicControl>().PlayMusic(0,0.7f,true,false);
		initObject.GetComponent<Level04_Shooting>().enabled = true;
		// This comes last, so the dialog, birds, chase camera, music and shooting handover above
		// are all applied before this object goes inactive.
		gameObject.SetActive(false);
	}

	void SwooshPlay()
	{
		audio.PlayOneShot(swoosh);
	}
}
