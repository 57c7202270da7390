/*
 * When the left mouse button is released and transformator has children, measures every child's
 * collider bounds, joins them into one axis-aligned box, and lays the obdlznik rectangle over that
 * box. All children are then moved under obdlznik2 and the ikona_move icon group is placed at the
 * box centre. With a single child, its turn is removed while it is measured and then given back to
 * the child, the rectangle and the icons. ukaz_btns switches the copy and delete buttons and icons
 * on or off and slides properties01 in or out. The trigger callbacks pass objects under editacia
 * or transformator to drag_camera_skript. Start must run first, hiding the icons and moving
 * ikona_move to x = -3000.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class obdlznik_selector_skript : MonoBehaviour {

    Transform editacia;
    Transform transformator;
    Transform obdlznik;
    Transform obdlznik2;
    Transform ikona_move;
    Transform ikona_rotate;
    Transform ikona_mirror;
    Transform ikona_delete;
    Transform ikona_copy;
    Transform ikona_right;
    Transform ikona_left;

    float stred_x;
    float stred_y;
    float min_x;
    float min_y;
    float max_x;
    float max_y;

    Quaternion rot;
    bool iba_jeden = false;

    List<float> list_max_x = new List<float>();
    List<float> list_min_x = new List<float>();
    List<float> list_max_y = new List<float>();
    List<float> list_min_y = new List<float>();

    GameObject copy_btn;
    GameObject delete_btn;
    GameObject properties01;

    public bool properties01_ukazane;
    public bool properties02_ukazane;
    public bool properties03_ukazane;

    float moj_width_multiplier = 80;

    // Use this for initialization
    void Start () {
        editacia = GameObject.Find("editacia").transform;
        transformator = GameObject.Find("transformator").transform;
        obdlznik = GameObject.Find("obdlznik").transform;
        obdlznik2 = GameObject.Find("obdlznik2").transform;
        ikona_move = GameObject.Find("ikony/ikona_move").transform;
        ikona_move.GetComponent<SpriteRenderer>().enabled = false;
        ikona_move.GetComponent<CircleCollider2D>().enabled = false;
        ikona_move.transform.position = new Vector3(-3000,0,0);
        ikona_rotate = ikona_move.Find("ikona_rotate").transform;
        ikona_rotate.GetComponent<SpriteRenderer>().enabled = false;
        ikona_rotate.GetComponent<CircleCollider2D>().enabled = false;
        ikona_mirror = ikona_move.Find("ikona_mirror").transform;
        ikona_mirror.GetComponent<SpriteRenderer>().enabled = false;
        ikona_mirror.GetComponent<CircleCollider2D>().enabled = false;
        ikona_delete = ikona_move.Find("ikona_delete").transform;
        ikona_delete.GetComponent<SpriteRenderer>().enabled = false;
        ikona_delete.GetComponent<CircleCollider2D>().enabled = false;
        ikona_copy = ikona_move.Find("ikona_copy").transform;
        ikona_copy.GetComponent<SpriteRenderer>().enabled = false;
        ikona_copy.GetComponent<CircleCollider2D>().enabled = false;
        ikona_right = ikona_move.Find("ikona_right").transform;
        ikona_left = ikona_move.Find("ikona_left").transform;
        copy_btn = GameObject.Find("Canvas/copy_btn");
        delete_btn = GameObject.Find("Canvas/delete_btn");
        properties01 = GameObject.Find("Canvas/properties01");
        copy_btn.SetActive(false);
        delete_btn.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        // Keeps the line width in step with zoom: an orthographicSize of 8 gives 8 / 80 = 0.1.
        GetComponent<LineRenderer>().widthMultiplier = Camera.main.orthographicSize / moj_width_multiplier;
        // After the children are moved to obdlznik2 below, transformator is empty, so this block
        // runs once per release and again only after new objects join transformator.
        if (Input.GetMouseButtonUp(0) && transformator.childCount>0)
        {
            if (transformator.childCount > 1)
            {
                // Passing 0 as the last argument also slides properties01 to 391 and clears
                // properties01_ukazane.
                ukaz_btns(true, true,0);
            }
            if (transformator.childCount==1) {
                ikona_right.gameObject.SetActive(true);
                ikona_left.gameObject.SetActive(true);
            } else {
                ikona_right.gameObject.SetActive(false);
                ikona_left.gameObject.SetActive(false);
            }
            GetComponent<BoxCollider>().enabled = false;
            // The lists are emptied so that bounds from an earlier release do not count towards
            // this frame's min and max.
            list_min_x.Clear();
            list_min_y.Clear();
            list_max_x.Clear();
            list_max_y.Clear();
            iba_jeden = false;
            foreach (Transform objekt in transformator)
            {
                if (transformator.childCount==1) { iba_jeden=true; }
                // With one object, its turn is set to zero while its bounds are read, so the box
                // follows the object's own extent rather than the larger box around a turned
                // shape; rot puts the turn back at the end of the loop body.
                if (iba_jeden) {
                    rot = objekt.rotation;
                    objekt.rotation = Quaternion.Euler(0, 0, 0);
                }
                min_x = objekt.GetComponent<Collider>().bounds.min.x;
                min_y = objekt.GetComponent<Collider>().bounds.min.y;
                max_x = objekt.GetComponent<Collider>().bounds.max.x;
                max_y = objekt.GetComponent<Collider>().bounds.max.y;
                list_min_x.Add(min_x);
                list_min_y.Add(min_y);
                list_max_x.Add(max_x);
                list_max_y.Add(max_y);
                if (iba_jeden) {
                    objekt.rotation = rot;
                }
            }
            // The lists cannot be empty here because the outer check needs at least one child. For
            // objects spanning x 0..2 and 3..5, min_x is 0, max_x is 5, stred_x is 2.5 and the
            // width is 5.
            min_x = list_min_x.Min();
            min_y = list_min_y.Min();
            max_x = list_max_x.Max();
            max_y = list_max_y.Max();
            stred_x = (max_x + min_x) / 2;
            stred_y = (max_y + min_y) / 2;
            float sizeX_obdlznik = (max_x - min_x);
            float sizeY_obdlznik = max_y - min_y;
            obdlznik.position = new Vector3(stred_x, stred_y, 0);
            obdlznik.localScale = new Vector3(sizeX_obdlznik, sizeY_obdlznik, 1) * 3.12f; // uprava pre zakrytie celeho objektu cervenym obdlznikom

            // obdlznik2 is aligned with the rectangle before reparenting; SetParent with
            // worldPositionStays true then keeps every child where it is on screen. Several objects
            // are framed by axis-aligned bounds, so the rectangle drops an earlier turn.
            if (!iba_jeden) {
                obdlznik.rotation = Quaternion.Euler(0, 0, 0);
            }
            obdlznik2.position = obdlznik.position;
            obdlznik2.rotation = obdlznik.rotation;
            // The loop counts down because SetParent takes each child out of transformator and
            // shifts the later indices; counting up would skip every second child.
            for (int i = transformator.childCount-1; i >= 0; i--)
            {
                Transform child = transformator.GetChild(i);
                child.SetParent(obdlznik2.transform, true);
            }
            // rot still holds the single object's turn from the loop, so the rectangle and the
            // icons line up with that object again.
            if (iba_jeden) {
                obdlznik.rotation = rot;
                ikona_move.transform.rotation = rot;
            } else {
                ikona_move.transform.rotation = Quaternion.Euler(0, 0, 0);
            }

            // ikona_move becomes a child of obdlznik2, so it moves and turns together with the
            // selected objects.
            ikona_move.parent = obdlznik2;
            Vector3 posun = new Vector3(obdlznik2.position.x, obdlznik2.position.y, 0);
            float krok_posun = 2f;
            if (iba_jeden == false) {
            // For several objects, the icon position snaps to multiples of krok_posun and z is set
            // to -2. For example, a centre of (3.1, -0.9) becomes (4, 0, -2). A single object
            // keeps its exact centre and z of 0.
            posun = new Vector3(Mathf.Round(posun.x / krok_posun) * krok_posun, Mathf.Round(posun.y / krok_posun) * krok_posun, -2f);
            }
            ikona_move.transform.position = posun;
            ikona_move.GetComponent<SpriteRenderer>().enabled = true;
            ikona_move.GetComponent<CircleCollider2D>().enabled = true;
            ikona_rotate.GetComponent<SpriteRenderer>().enabled = true;
            ikona_rotate.GetComponent<CircleCollider2D>().enabled = true;
            ikona_mirror.GetComponent<SpriteRenderer>().enabled = true;
            ikona_mirror.GetComponent<CircleCollider2D>().enabled = true;
            ikona_delete.GetComponent<SpriteRenderer>().enabled = true;
            ikona_delete.GetComponent<CircleCollider2D>().enabled = true;
            ikona_copy.GetComponent<SpriteRenderer>().enabled = true;
            ikona_copy.GetComponent<CircleCollider2D>().enabled = true;

            Camera.main.GetComponent<drag_camera_skript>().nastav_normal();
        }
    }

    /// <summary>
    /// cislo_properties 1 slides properties01 in, 0 slides it out, and any other value leaves the
    /// panel where it is.
    /// </summary>
    public void ukaz_btns(bool ukaz_copy_btn, bool ukaz_delete_btn, int cislo_properties)
    {
        copy_btn.SetActive(ukaz_copy_btn);
        delete_btn.SetActive(ukaz_delete_btn);
        ikona_copy.gameObject.SetActive(ukaz_copy_btn);
        ikona_delete.gameObject.SetActive(ukaz_delete_btn);
        // The properties01_ukazane check stops the slide-in tween from starting again while the
        // panel is already shown.
        if (cislo_properties == 1 && properties01_ukazane == false) { LeanTween.moveX(properties01.GetComponent<RectTransform>(), 268, 0.5f); properties01_ukazane = true; }
        if (cislo_properties == 0) { LeanTween.moveX(properties01.GetComponent<RectTransform>(), 391, 0.5f); properties01_ukazane = false; }
    }

    void OnTriggerEnter(Collider other)
    {
        // The entering collider must have a parent, because its parent's name is read without a
        // null check. Only objects under editacia are marked.
        if (other.transform.parent.name == "editacia") { Camera.main.GetComponent<drag_camera_skript>().oznac_objekt(other.gameObject); }
    }

    void OnTriggerExit(Collider other)
    {
        // Only objects already moved under transformator are unmarked when they leave the trigger.
        if (other.transform.parent.name == "transformator") { Camera.main.GetComponent<drag_camera_skript>().odznac_objekt(other.gameObject); }
    }
}
