/*
 * Offers two boss-sequence steps, and both freeze the Level05_boss01 clip on this object. Event01
 * shows the next dialog line. Event02 snaps the main camera to camTarget02 and clears Level05_01's
 * event07 flag to start its camera move.
 */
using UnityEngine;

public class Level05_bossSeq01 : MonoBehaviour
{
	public GameObject InitObj;
	public GameObject camMain;
	public GameObject camTarget02;

	void Event01()
	{
		PauseAnimation();
		CameraFade.StartAlphaFade( Color.white, true, 1f, 0F);
		InitObj.GetComponent<DialogBox>().GetLine();
		InitObj.GetComponent<DialogBox>().Hide = false;
	}

	void Event02()
	{
		PauseAnimation();
		CameraFade.StartAlphaFade( Color.white, true, 1f, 0F);
		InitObj.GetComponent<Level05_01>().Event07Finished = false;
		camMain.transform.position = camTarget02.transform.position;
		camMain.transform.rotation = camTarget02.transform.rotation;
		camMain.SetActive(true);
	}

	void PauseAnimation()
	{
		animation["Level05_boss01"].speed = 0f;
	}
}
