/*
 * Reads on-screen touch controls in one of two layouts chosen by the static typ_ovladania: 1 shows
 * two virtual joystick circles, 2 shows left, right, jump and pose buttons. Each frame every touch
 * is hit-tested with a 2D raycast at its world point and handed to that layout's handler, which
 * sets or clears the public *_down flags that persist between frames. joystick01_vec turns those
 * flags, or the joystick knob's offset, into a movement vector. Update also hides or fades the
 * controls when _game reports a finished or failed level, and turns the pose button icon to follow
 * move_controller_script's cupenie and vysenie states.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class _ovladanie : MonoBehaviour
{
    //typ_ovladania: 1-joystk  2-buttons

    public static int typ_ovladania = 2;

    /// <summary>
    /// Each flag is set by a Began touch over its control and cleared by a later Ended touch, so it
    /// stays true across frames while the finger is held; in the buttons layout btn02_down is the
    /// jump flag.
    /// </summary>
    [HideInInspector]
    public bool btn01_down,btn02_down,left_down,right_down,jump_down,pose_down;
    /// <summary>
    /// Radius in world units that caps how far the joystick knob can move from its circle, and the
    /// divisor that scales the knob offset into joystick01_vec.
    /// </summary>
    float polomer = 1.5f;
    /// <summary>
    /// True while the pose icon is turned to 180 degrees, false while it is at 0; it keeps each
    /// rotation tween from restarting every frame.
    /// </summary>
    bool pose_btn_hore = true;
    RectTransform kruh01, kruh02, stred01, stred02, pose_obr;
    /// <summary>
    /// Set on the first frame of vysenie so the 0-degree turn starts once, and read afterwards to
    /// force the 180-degree turn again once vysenie ends.
    /// </summary>
    bool pose_btn_hore_vysenie;
    RaycastHit hit;
    GameObject myCanvas;
    Vector2 kruh01_orig, kruh02_orig;
    /// <summary>
    /// Set once the failure fade has started; from then on a new joystick press no longer resets
    /// the circles' alpha.
    /// </summary>
    bool fading_failed_zapnuty;
    float alpha_orig;


    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 when the key was never saved, which the next line maps to the buttons
        // layout.
        typ_ovladania = PlayerPrefs.GetInt("typ_ovladania");
        if (typ_ovladania==0) typ_ovladania = 2;

        print("...............typ_ovladania: "+ typ_ovladania);

        left_down = false;
        right_down = false;
        jump_down = false; 
        pose_down = false;


        //btn01, btn02, left_btn, right_btn, jump_btn, pose_btn

        kruh01 = transform.Find("btn01/kruh01").GetComponent<RectTransform>();
        kruh02 = transform.Find("btn02/kruh02").GetComponent<RectTransform>();
        stred01 = transform.Find("btn01/kruh01/stred01").GetComponent<RectTransform>();
        stred02 = transform.Find("btn02/kruh02/stred02").GetComponent<RectTransform>();
        pose_obr = transform.Find("pose_btn/obr").GetComponent<RectTransform>();



        myCanvas = GameObject.Find("Canvas");

        // Rest positions that the circles tween back to when the joystick is released.
        kruh01_orig = kruh01.anchoredPosition;
        kruh02_orig = kruh02.anchoredPosition;

        // Read from kruh01 only and used as the full alpha for both circles when they reappear.
        alpha_orig = kruh01.GetComponent<UnityEngine.UI.Image>().color.a;

        nastav_buttony();
    }

    /// <summary>
    /// Shows the children of the chosen layout and hides the others; for any typ_ovladania other
    /// than 1 or 2 nothing changes. Being public, it can be called again after the layout value
    /// changes.
    /// </summary>
    public void nastav_buttony()
    {
        if (typ_ovladania == 1)
        {
            transform.Find("left_btn").gameObject.SetActive(false);
            transform.Find("right_btn").gameObject.SetActive(false);
            transform.Find("jump_btn").gameObject.SetActive(false);
            transform.Find("pose_btn").gameObject.SetActive(false);
            transform.Find("btn01").gameObject.SetActive(true);
            transform.Find("btn02").gameObject.SetActive(true);

            // The copy keeps kruh01's RGB, so kruh02 and stred01 take kruh01's colour as well as
            // the restored alpha.
            var c = kruh01.GetComponent<Image>().color;
            c.a = alpha_orig;
            kruh01.GetComponent<Image>().color = c;
            kruh02.GetComponent<Image>().color = c;
            stred01.GetComponent<Image>().color = c;
        }
        
        if (typ_ovladania == 2)
        {
            transform.Find("btn01").gameObject.SetActive(false);
            transform.Find("btn02").gameObject.SetActive(false);
            transform.Find("left_btn").gameObject.SetActive(true);
            transform.Find("right_btn").gameObject.SetActive(true);
            transform.Find("jump_btn").gameObject.SetActive(true);
            transform.Find("pose_btn").gameObject.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // With no touches this frame nothing is cleared, so held flags keep their values until an
        // Ended touch arrives.
        foreach (Touch touch in Input.touches)
        {



            HandleTouch(touch.fingerId, touch.position, touch.phase);
        }

        joystick01_vec();

        //---hide this canvas, when well done animation starts
        cekuj_vypnutie();

        // Runs after the touch handling, so the icon reacts to the state of the same frame.
        cekuj_natocenie_pose();

    }


    void HandleTouch(int touchFingerId, Vector3 touchPosition, TouchPhase touchPhase)
    {
        // A zero direction makes the ray return only the 2D collider under the touch point;
        // controls are told apart by their collider names, and empty space gives a null collider.
        RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(touchPosition), Vector2.zero);

        if (typ_ovladania == 1)
        {
            ovladanie_joystick(hit, touchFingerId, touchPosition, touchPhase);
        }
        else
        {
            ovladanie_buttons(hit, touchFingerId, touchPosition, touchPhase);
        }

    }

    /// <summary>
    /// Left and right exclude each other: a Began on one clears the other. A held direction is
    /// released by any Ended touch that is not over the pose or jump button, so lifting the jump
    /// finger keeps the direction held, while lifting a finger over empty space releases it.
    /// </summary>
    void ovladanie_buttons(RaycastHit2D hit, int touchFingerId, Vector3 touchPosition, TouchPhase touchPhase)
    {

        if (hit.collider != null && hit.collider.name == "left_btn")
        {
            if (touchPhase == TouchPhase.Began)
            {
                left_down = true;
                right_down = false;
            }
        }
        if (left_down)
        {
            // && binds tighter than ||, so this reads as "no collider, or a collider that is
            // neither pose_btn nor jump_btn".
            if (hit.collider == null || hit.collider != null && hit.collider.name != "pose_btn" && hit.collider.name != "jump_btn")
            {
                if (touchPhase == TouchPhase.Ended)
                {
                    left_down = false;
                }
            }
        }


        if (hit.collider != null && hit.collider.name == "right_btn")
        {
            if (touchPhase == TouchPhase.Began)
            {
                right_down = true;
                left_down = false;
            }

        }
        if (right_down)
        {
            if (hit.collider == null || hit.collider != null && hit.collider.name != "pose_btn" && hit.collider.name != "jump_btn")
            {
                if (touchPhase == TouchPhase.Ended)
                {
                    right_down = false;
                }
            }
        }

        if (hit.collider != null && hit.collider.name == "jump_btn")
        {
            if (touchPhase == TouchPhase.Began)
            {
                btn02_down = true;
            }
        }
        // Once jump is held, any Ended touch releases it, wherever that finger is.
        if (btn02_down || (hit.collider != null && hit.collider.name == "jump_btn"))
        {
            if (touchPhase == TouchPhase.Ended)
            {
                btn02_down = false;
            }
        }


        if (hit.collider != null && hit.collider.name == "pose_btn")
        {
            if (touchPhase == TouchPhase.Began)
            {
                pose_down = true;
            }

        }
        // Pose is released the same way, by any Ended touch while it is held.
        if (pose_down)
                {
                    if (touchPhase == TouchPhase.Ended)
                    {
                        pose_down = false;
                    }
                }


    }

    
    /// <summary>
    /// A press on btn01 moves its circle under the finger, dragging moves the knob within polomer
    /// of the circle, and release tweens both back. btn02 acts as a plain button that also
    /// recentres its circle on the touch.
    /// </summary>
    void ovladanie_joystick(RaycastHit2D hit, int touchFingerId, Vector3 touchPosition, TouchPhase touchPhase)
    {




        if (hit.collider != null && hit.collider.name == "btn01")
        {
            if (touchPhase == TouchPhase.Began)
            {

                btn01_down = true;
                kruh01.position = Camera.main.ScreenToWorldPoint(touchPosition);

                //perlicky
                if (!fading_failed_zapnuty)
                {
                    LeanTween.cancel(kruh01.gameObject);
                    // A zero-length tween sets the alpha at once; cancelling first stops a running
                    // fade from overriding it.
                    LeanTween.alpha(kruh01, alpha_orig, 0);
                }

            }
        }

        if (btn01_down)
        {
            if (touchPhase == TouchPhase.Moved)
            {
                // The knob only follows while the finger is over some collider other than btn02;
                // over empty space the collider is null and the knob stays where it was.
                if (hit.collider != null && hit.collider.name != "btn02")
                {
                    Vector2 screenPoint = Camera.main.ScreenToWorldPoint(touchPosition);
                    Vector2 distanceVector = screenPoint - (Vector2)kruh01.position;

                    //line with polomer
                    if (distanceVector.magnitude > (Vector3.Normalize(distanceVector) * polomer).magnitude)
                    {
                        stred01.position = kruh01.position + Vector3.Normalize(distanceVector) * polomer;
                    }
                    else
                    {
                        stred01.position = screenPoint;
                    }

                }
            }


            // With two fingers down, touchCount still counts the lifting finger in its Ended
            // frame, so the stick stays held until an Ended touch comes while at most one touch is
            // down.
            if (touchPhase == TouchPhase.Ended && Input.touchCount < 2)
            {
                btn01_down = false;

                //perlicky
                LeanTween.move(kruh01, kruh01_orig, 0.2f);
                // Sends the circle back to the position saved in Start and the knob back to zero.
                LeanTween.move(stred01, Vector2.zero, 0.3f);

            }
        }

        //---BUTTON02
        if (hit.collider != null && hit.collider.name == "btn02")
        {
            if (touchPhase == TouchPhase.Began)
            {

                btn02_down = true;
                kruh02.position = Camera.main.ScreenToWorldPoint(touchPosition);

                //perlicky
                if (!fading_failed_zapnuty)
                {
                    LeanTween.cancel(kruh02.gameObject);
                    LeanTween.alpha(kruh02, alpha_orig, 0);
                }
            }
        }
        // Like jump in the buttons layout, btn02 is released by any Ended touch while it is held.
        if (btn02_down || (hit.collider != null && hit.collider.name == "btn02"))
        {
            if (touchPhase == TouchPhase.Ended)
            {
                btn02_down = false;

                //perlicky
                LeanTween.move(kruh02, kruh02_orig, 0.2f);
                LeanTween.move(stred02, Vector2.zero, 0.3f);
            }
        }
    }

    /// <summary>
    /// In the joystick layout, (knob − circle) / polomer gives each axis in −1..1; x snaps to −1, 0
    /// or 1 with a 0.2 dead zone and y stays analog, so a knob 0.6 right and 1.2 up gives (0.4,
    /// 0.8) → (1, 0.8). In the buttons layout x comes from the left and right flags, and a held
    /// pose sets y to ±0.9.
    /// </summary>
    public Vector2 joystick01_vec()
    {
        Vector2 joy_vec=Vector2.zero;

        if (typ_ovladania==1)
        {
            // The Vector3 difference is assigned to a Vector2, which drops z.
            joy_vec = (stred01.position - kruh01.position) / polomer;

            if (Mathf.Abs(joy_vec.x) < 0.2f)
            {
                joy_vec.x = 0f;
            }
            else
            {
                joy_vec.x = Mathf.Sign(joy_vec.x);
            }
        }
        else
        {
            if (left_down)
            {
                joy_vec = new Vector2(-1, 0);
            }
            // Checked after left, so right would win if both were set, although the handler keeps
            // them exclusive.
            if (right_down)
            {
                joy_vec = new Vector2(1, 0);
            }

            if (pose_down)
            {
                // cupenie 0 gives a downward −0.9, and any other value gives an upward 0.9.
                if (move_controller_script.cupenie == 0)
                {
                    joy_vec.y = -0.9f;
                }
                else
                {
                    joy_vec.y = 0.9f;
                }
            }
        }



        return joy_vec;
    }

    private void cekuj_vypnutie()
    {
        // Deactivating this object also stops Update, so nothing below runs again after
        // well_done_vybehlo.
        if (gameObject != null && _game.well_done_vybehlo == true)
        {
            gameObject.SetActive(false);
        }


        // The flag limits this to one pass: both circles fade to 0 over 1 s after a 2 s delay, and
        // the four buttons hide at once.
        if (gameObject != null && _game.failed_vybehlo == true && fading_failed_zapnuty==false)
        {

            fading_failed_zapnuty = true;


            zapni_fade1(2);
            zapni_fade2(2);

            transform.Find("left_btn").gameObject.SetActive(false);
            transform.Find("right_btn").gameObject.SetActive(false);
            transform.Find("jump_btn").gameObject.SetActive(false);
            transform.Find("pose_btn").gameObject.SetActive(false);
        }
    }

    private void zapni_fade1(float cas1)
    {
        LeanTween.alpha(kruh01, 0, 1).setDelay(cas1);
    }

    private void zapni_fade2(float cas1)
    {
        LeanTween.alpha(kruh02, 0, 1).setDelay(cas1);
    }

    /// <summary>
    /// Keeps the pose icon at 0 degrees while cupenie is 1, at 180 while cupenie is 0, and turns it
    /// to 0 during vysenie. Each turn cancels the running tween first, so a quick state change
    /// can't leave two rotations fighting.
    /// </summary>
    private void cekuj_natocenie_pose()
    {
        if (typ_ovladania==1)
        {
            return;
        }

        if (move_controller_script.vysenie == false)
        {
            if (move_controller_script.cupenie == 1)
            {
                if (pose_btn_hore == true)
                {
                    pose_btn_hore = false;

                    LeanTween.cancel(pose_obr.gameObject);
                    LeanTween.rotateZ(pose_obr.gameObject, 0, 0.2f);
                }
            }

            if (move_controller_script.cupenie == 0)
            {
                // After vysenie the icon sits at 0 while pose_btn_hore may still be true, so
                // pose_btn_hore_vysenie forces the 180 turn to replay.
                if (pose_btn_hore == false || pose_btn_hore_vysenie == true)
                {
                    pose_btn_hore = true;

                    LeanTween.cancel(pose_obr.gameObject);
                    LeanTween.rotateZ(pose_obr.gameObject, 180, 0.2f);
                }
            }

            // Cleared on every frame without vysenie, so the next vysenie starts its turn afresh.
            pose_btn_hore_vysenie = false;
        }




        if (move_controller_script.vysenie == true && pose_btn_hore_vysenie == false)
        {
            pose_btn_hore_vysenie = true;

            LeanTween.cancel(pose_obr.gameObject);
            // Turns to 0 over 0.5 s, slower than the 0.2 s crouch turns.
            LeanTween.rotateZ(pose_obr.gameObject, 0, 0.5f);
        }







    }
}
