/*
 * Moves the object's local position back and forth along one axis around the position stored in
 * Start while shake is on. Each frame ShakeCode lerps toward startPos plus range on the chosen
 * axis. Once within 0.1 units it flips reached and heads for startPos minus range. Setting Shake
 * snaps the object back to its rest position. Setting OnAxis resets the target so no offset from
 * the old axis carries over.
 */
using UnityEngine;

//<summary>
//Put this script on a camera to take effect only for that camera.
//</summary>
public class CameraShaker : MonoBehaviour {
	//Make these public to edit them easily, or make them private and set them in the Start() method
	//Make sure whatever you're doing the shaking with doesn't have a rigidbody attached
	public bool shake; //switch for activating the shake
	public float speed; //speed of shake
	public float range; //range of shake
    /// <summary>
    /// 1 selects x, 2 selects y and 3 selects z; any other value makes ShakeCode do nothing.
    /// </summary>
    public int onAxis = 2;
    private Vector3 startPos, newPos; //save starting position and newPosition

	//bool that ensures that the shake is ongoing instead of getting the maximum value in one direction
    private bool reached = true;


    public bool Shake
    {
        get { return shake; }
        set 
        {
            // Snapping back on every set, whether on or off, means stopping leaves no offset and a
            // restart always begins from rest.
            transform.localPosition = startPos;
            shake = value;
        }
    }

    public float Speed
    {
        get { return speed; }
        set { speed = value; }
    }

    public float Range
    {
        get { return range; }
        set { range = value; }
    }

    public int OnAxis
    {
        get { return onAxis; }
        set 
        { 
            // Each axis case writes only its own component of newPos, so without this reset a
            // leftover x offset would still pull the camera sideways after switching to y.
            newPos = startPos;
            onAxis = value; 
        }
    }

	void Start(){
		//store the starting position to ensure that the camera doesn't start at a random pos
		startPos=transform.localPosition;
		//whatever direction the shake is supposed to take, the initial value of the new pos has to be the same as the start pos because the movement is relative
		newPos=startPos; 
	}

	void Update () {
		if(shake) 
			ShakeCode(); //every frame call the method once
	}
	void ShakeCode(){
        switch (onAxis)
        {
            case 1:
                if (reached)
                {
                    newPos.x = startPos.x + range;
                    // Vector3.Lerp clamps its fraction to 0..1: speed 10 at 60 fps moves about 17%
                    // of the remaining gap per frame, and speed times deltaTime of 1 or more jumps
                    // straight to the target.
                    transform.localPosition = Vector3.Lerp(transform.localPosition, newPos, speed * Time.deltaTime);
                    //Lerp interpolates towards destination
                    if (Mathf.Abs(transform.localPosition.x - (startPos.x + range)) < 0.1f) //got close enough to destination
                        reached = false; //switch directions
                }
                else
                {
                    newPos.x = startPos.x - range;
                    transform.localPosition = Vector3.Lerp(transform.localPosition, newPos, speed * Time.deltaTime);
                    if (Mathf.Abs(transform.localPosition.x - (startPos.x - range)) < 0.1f) //same as above
                        reached = true;
                }
                break;
            // Same back-and-forth as the x case, applied to y.
            case 2:
                if (reached)
                {
                    newPos.y = startPos.y + range;
                    transform.localPosition = Vector3.Lerp(transform.localPosition, newPos, speed * Time.deltaTime);
                    if (Mathf.Abs(transform.localPosition.y - (startPos.y + range)) < 0.1f)
                        reached = false;
                }
                else
                {
                    newPos.y = startPos.y - range;
                    transform.localPosition = Vector3.Lerp(transform.localPosition, newPos, speed * Time.deltaTime);
                    if (Mathf.Abs(transform.localPosition.y - (startPos.y - range)) < 0.1f)
                        reached = true;
                }
                break;
            // Same back-and-forth as the x case, applied to z.
            case 3:
                if (reached)
                {
                    newPos.z = startPos.z + range;
                    transform.localPosition = Vector3.Lerp(transform.localPosition, newPos, speed * Time.deltaTime);
                    if (Mathf.Abs(transform.localPosition.z - (startPos.z + range)) < 0.1f)
                        reached = false;
                }
                else
                {
                    newPos.z = startPos.z - range;
                    transform.localPosition = Vector3.Lerp(transform.localPosition, newPos, speed * Time.deltaTime);
                    if (Mathf.Abs(transform.localPosition.z - (startPos.z - range)) < 0.1f)
                        reached = true;
                }

                break;
        }
	}         

}
