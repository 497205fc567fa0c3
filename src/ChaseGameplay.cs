/*
 * OnEnable saves the physics step, starts the music and plays the chase camera animation from its
 * start. TouchAction highlights the requested arrow, drops into slow motion and arms a timeout.
 * Until the timeout fires, a tap is raycast against layer 8: hitting the arrow whose name matches
 * the direction restores normal time, and anything else calls Loose. Loose cancels the timeout,
 * so a wrong tap loses once, flashes red, restarts the music, rewinds the animation and restores
 * normal time for a retry. ChaseEnd enables Level02_02 and switches this object off.
 */
using UnityEngine;

public class ChaseGameplay : MonoBehaviour
{

    /// <summary>
    /// Invoke runs on scaled time, so at the 0.1 time scale set in TouchAction, 0.1 here lasts
    /// about one real second.
    /// </summary>
    private float actionDuration = 0.1f;
    private float animSpeed = 1;

    public GameObject initObject;
    public GameObject sequenceObject02;
    public GameObject touchArrow;

    public AudioClip successSound;
    public AudioClip dieSound;
    public GameObject music;

    public GameObject l, u_l, u, u_r, r;

    private string directionArrow = "l";

    public Material rightChoice;
    public Material wrongChoice;

    private bool touchEnabled;

    private bool secondRound;

    private float saveFixedDeltaTime;

    #region propertys
    public float ActionDuration
    {
        get { return actionDuration; }
        set { actionDuration = value; }
    }

    public float AnimSpeed
    {
        get { return animSpeed; }
        set { animSpeed = value; }
    }

    public bool SecondRound
    {
        get { return secondRound; }
        set { secondRound = value; }
    }

    #endregion


    void OnEnable()
    {

        // Saved before any slow motion so every exit path can put the original physics step back.
        saveFixedDeltaTime = Time.fixedDeltaTime;

        music.GetComponent<MusicControl>().PlayMusic(0, 1, true, true);

        animation.Play("Level02_chase_cam01");
        // Rewinding right after Play restarts the clip from its beginning, even if an earlier
        // enable left it partway through.
        animation.Rewind();

        animation["Level02_chase_cam01"].speed = animSpeed;
    }

    void Update()
    {
        if( touchEnabled )
        {
            if (Input.GetButtonDown("Fire1"))
            {
                RayChecker();
            }
        }
    }

    void TouchAction( string direction)
    {
        // Resetting the old arrow before switching directionArrow leaves only the current arrow
        // highlighted.
        ChangeMaterial(wrongChoice);
        directionArrow = direction;
        ChangeMaterial(rightChoice);

        touchArrow.SetActive(true);
        Time.timeScale = 0.1f;
        // The physics step shrinks with the time scale: 0.1 game seconds per real second divided
        // by 0.001 gives about 100 physics steps per real second.
        Time.fixedDeltaTime = 0.001f;

        Invoke("EndTouchAction", actionDuration);

        // A successful tap leaves this set; only Loose clears it.
        touchEnabled = true;
    }

    void EndTouchAction()
    {
        // Loose, called next, sets the time scale back to 1.
        Time.timeScale = 0.0f;
        Time.fixedDeltaTime = saveFixedDeltaTime;

        Loose();
    }

    #region material change
    void ChangeMaterial(Material arrowMat)
    {
        // Only these five codes map to arrows; any other value changes no material.
        switch (directionArrow)
        {
            case "l":
                l.renderer.material = arrowMat;
                break;
            case "u_l":
                u_l.renderer.material = arrowMat;
                break;
            case "u":
                u.renderer.material = arrowMat;
                break;
            case "u_r":
                u_r.renderer.material = arrowMat;
                break;
            case "r":
                r.renderer.material = arrowMat;
                break;
            default:
                break;
        }
    }
    
    #endregion
    void RayChecker()
    {
        RaycastHit hit;
        Ray ray = camera.ScreenPointToRay(Input.mousePosition);

        // The ray only tests layer 8 up to 10 units away, and the object's name must equal the
        // direction code itself.
        if (Physics.Raycast(ray, out hit, 10f, 1 << 8))
        {
            if (hit.collider.gameObject.name == directionArrow)
            {
                CameraFade.StartAlphaFade(Color.white, true, 0.5f, 0);
                audio.PlayOneShot(successSound);
                // Cancelling the pending timeout keeps a correct tap from also ending in Loose.
                CancelInvoke("EndTouchAction");
                Time.timeScale = 1;
                Time.fixedDeltaTime = saveFixedDeltaTime;
                touchArrow.SetActive(false);
            }
            else
            {
                Loose();
            }
        }
    }

    void Loose()
    {
        CancelInvoke("EndTouchAction");
        CameraFade.StartAlphaFade(Color.red, true, 1, 0);
        audio.PlayOneShot(dieSound);
        music.GetComponent<MusicControl>().PlayMusic(0, 1, true, true);
        touchArrow.SetActive(false);
        touchEnabled = false;
        // Sends the chase animation back to its start for the retry.
        animation.Rewind();
        Time.timeScale = 1;
        Time.fixedDeltaTime = saveFixedDeltaTime; 
    }

    void ChaseEnd()
    {
        music.GetComponent<MusicControl>().FadeOutMusic();
        // Control passes to Level02_02, then disabling this object stops its Update from handling
        // taps.
        initObject.GetComponent<Level02_02>().enabled = true;
        gameObject.SetActive(false);
    }

}
