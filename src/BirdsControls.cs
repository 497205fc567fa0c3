/*
 * While Fire1 is held, LateUpdate fires through the Shoooting component and casts a ray from the
 * cursor each frame. Hitting an object tagged "r" starts a glide toward the birdsLeftPos z value,
 * and "l" starts one toward birdsRightPos. The chosen flag stays set, so the glide keeps going
 * every frame after the button is released, until the other tag is hit. Any trigger contact sets
 * Died.
 */
using UnityEngine;

public class BirdsControls : MonoBehaviour {

    RaycastHit hit;

    bool shoot, click, up, moveLeft, moveRight, died;

    /// <summary>
    /// World z values the flock glides to; x and y are never changed by the movement.
    /// </summary>
    float birdsRightPos = -13.63f;
    float birdsLeftPos = -5.76f;

    float speed = 10;

    public bool Died
    {
        get { return died; }
        set { died = value; }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	void LateUpdate () {

        if (moveRight)
        {
            MoveToPosition(birdsRightPos);
        }
        if (moveLeft)
        {
            MoveToPosition(birdsLeftPos);
        }

        shoot = Input.GetButton("Fire1");
        up = Input.GetButtonUp("Fire1");


        if (shoot)
        {
            Shooting();
        }

	}

    //------------------------------Shooting
    public void Shooting()
    {
        gameObject.GetComponent<Shoooting>().Shoot();


        // Each check casts its own ray from the same cursor position, so one Shooting call can
        // raycast twice.
        if (RayTagChecker() == "r")
        {
            moveLeft = true;
            moveRight = false;
        }
        if (RayTagChecker() == "l")
        {
            moveRight = true;
            moveLeft = false;
        }
        
    }

    //-----------------------------Move Birds

    private void MoveToPosition(float zPos)
    {
        // Lerp moves a fixed fraction of the remaining gap each frame: speed 10 at 60 fps covers
        // about 17% per frame, so the approach slows and never lands exactly on zPos.
        transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, transform.position.y, zPos), speed * Time.deltaTime);
    }

    //-----------------------------RayTag
    private string RayTagChecker()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject.tag != null)
            {
                return hit.collider.gameObject.tag;
            }
                
            else
            {
                return null;
            } 
                
        }

        else
        {
            return null;
        }

    }

    void OnTriggerEnter(Collider collision)
    {
        died = true;
    }
}
