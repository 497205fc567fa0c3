/*
 * Visualize reads the current speaker name from the DialogBox on the same object and switches on
 * exactly one of three particle objects for the three known names. Any other name switches all
 * three off. ChangePosition moves every particle object to one target's local position and
 * rotation.
 */
using UnityEngine;

public class SpeakVisuals : MonoBehaviour
{

	/// <summary>
	/// Needs at least three entries; indices 0, 1 and 2 belong to the three speaker names in order.
	/// </summary>
	public GameObject[] speakParticles;
    public GameObject[] targets;
	
	public void Visualize()
	{
        switch (this.GetComponent<DialogBox>().NameOfSpeaker)
	    {
			case "Marry":
                speakParticles[0].SetActive(true);
                speakParticles[1].SetActive(false);
                speakParticles[2].SetActive(false);
				break;
			case "Berry":
                speakParticles[1].SetActive(true);
                speakParticles[0].SetActive(false);
                speakParticles[2].SetActive(false);
				break;
			case "Larry":
                speakParticles[2].SetActive(true);
                speakParticles[0].SetActive(false);
                speakParticles[1].SetActive(false);
				break;
			default:
                speakParticles[0].SetActive(false);
                speakParticles[1].SetActive(false);
                speakParticles[2].SetActive(false);
                break;
	    }

	}

    public void ChangePosition(int targetNo)
    {
        foreach (GameObject target in speakParticles )
        {
           // All particle objects go to the same target, so targetNo must be a valid index into
           // targets.
           target.transform.localPosition = targets[targetNo].transform.localPosition;
           target.transform.localRotation = targets[targetNo].transform.localRotation;
        }
    }
}
