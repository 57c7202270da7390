/*
 * Runs the editor camera and selection. The camera pans by mouse or one-finger drag and
 * pinch-zooms with two touches; in multiple mode a drag sizes the box obdlznik instead of panning.
 * Selection is recorded by parenting: a picked object moves under transformator, a box pick lives
 * under obdlznik2, and deselecting returns objects to editacia. nastav_ukaz_btn reads those child
 * counts to set the static selected field and the group/ungroup buttons, and grouping gives each
 * member a group_skript that links it to the others. Start must run before any other method,
 * because it caches every scene object found by name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;



/// <summary>
/// Must sit on a GameObject that has a Camera, because Start takes it with
/// GetComponent&lt;Camera&gt;() and drag moves this transform.
/// </summary>
public class drag_camera_skript : MonoBehaviour
{

    /// <summary>
    /// zoom_pitch sets this when two touches are down. drag clears it only on a frame with no new
    /// mouse press and no touches, and returns early while it is set, so every finger must lift
    /// before panning resumes.
    /// </summary>
    public bool zakaz_drag;

    [HideInInspector] public int pocet_oponentov_editor;
    [HideInInspector] public int pocet_saverov_editor;

    /// <summary>
    /// Limits for orthographicSize in zoom_pitch; a perspective camera is clamped to 0.1–179.9
    /// degrees instead.
    /// </summary>
    float maxZoom = 15f;
    float minZoom = 2f;
    float panSpeed = 2f;
    float perspectiveZoomSpeed = 0.25f;        // Perspective zoom speed to increase zoom sensitivity
    /// <summary>
    /// Multiplies the pixel change in finger distance. Fingers that move 40 px closer give a diff
    /// of +40, so the size grows by 10 and is then clamped to maxZoom.
    /// </summary>
    float orthoZoomSpeed = 0.25f;
    /// <summary>
    /// Filled once in Start from the camera's starting position and size.
    /// </summary>
    Vector3 bottomLeft;
    Vector3 topRight;
    float cameraMaxY;
    float cameraMinY;
    float cameraMaxX;
    float cameraMinX;

    Camera camera;
    Camera menu_camera;

    /// <summary>
    /// False means Update pans with drag(), true means Update sizes the box with select(). The
    /// buttons toggle it, and Start applies its inspector value.
    /// </summary>
    public bool multiple;
    GameObject normal_btn;
    GameObject multiple_btn;
    /// <summary>
    /// Reassigned by Find in Start. Its BoxCollider is enabled only in multiple mode, and it
    /// carries the obdlznik_selector_skript that nastav_ukaz_btn drives.
    /// </summary>
    public Transform obdlznik;
    Transform editacia;
    Transform transformator;
    /// <summary>
    /// Holds objects picked by the box. Every mode change and every fresh press in drag mode moves
    /// its children back to editacia.
    /// </summary>
    Transform obdlznik2;

    /// <summary>
    /// World point of the last press with z set to 0. select uses it as the fixed corner and drag
    /// as the pan anchor.
    /// </summary>
    Vector3 startMousePos;
    Transform ikona_move;
    Transform ikona_rotate;
    Transform ikona_mirror;
    Transform ikona_delete;
    Transform ikona_copy;
    Transform ikona_right;
    Transform ikona_left;

    GameObject group_btn;
    GameObject ungroup_btn;
    Color32 farba_oznacena = new Color32(255, 0, 0, 150);
    /// <summary>
    /// odznac_vsetko writes this back to the vertex colour of terrain pieces.
    /// </summary>
    Color32 farba_povodna = new Color32(255, 255, 255, 255);

    /// <summary>
    /// Static, so the count carries across scene loads. vytvor_group raises it before using it, so
    /// the first group gets 2, and a group rejected for size still uses up a number.
    /// </summary>
    public static int poradove_cislo_group = 1;    // id group objektu, pre vytvorenie group
    public static int id = 1;

    public float obdlznik_velkost;
    /// <summary>
    /// Set when a press lands on a UI collider and blocks panning until odznac_vsetko resets it.
    /// </summary>
    public bool nedraguj_lebo_ikona;

    /// <summary>
    /// The one selected object, or null when there are none or several. Only nastav_ukaz_btn and
    /// cekuj_oznacenie_objektov_v_group write it; nastav_miniikony reads it every frame.
    /// </summary>
    public static GameObject selected;

    RectTransform options_menu;
    RectTransform options_poz;

    // Start is called before the first frame update
    void Start()
    {
        menu_camera = GameObject.Find("menu/menu_camera").GetComponent<Camera>();
        // Hides the move icon, turns off its collider and parks it at x = -3000. The other icons
        // are found as its children, so they move with it.
        ikona_move = GameObject.Find("ikony/ikona_move").transform;
        ikona_move.GetComponent<SpriteRenderer>().enabled = false;
        ikona_move.GetComponent<CircleCollider2D>().enabled = false;
        ikona_move.transform.position = new Vector3(-3000, 0, 0);
        ikona_right = ikona_move.Find("ikona_right");
        ikona_left = ikona_move.Find("ikona_left");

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


        editacia = GameObject.Find("editacia").transform;
        transformator = GameObject.Find("transformator").transform;

        camera = GetComponent<Camera>();

        // Maps screen points far outside the pixel rectangle to world space. The depth
        // -transform.position.z projects onto the z = 0 plane.
        topRight = camera.ScreenToWorldPoint(new Vector3(camera.pixelWidth + 100000, camera.pixelHeight + 2609999, -transform.position.z));
        bottomLeft = camera.ScreenToWorldPoint(new Vector3(-2309999, -2609999, -transform.position.z));

        cameraMaxX = topRight.x;
        cameraMaxY = topRight.y;
        cameraMinX = bottomLeft.x;
        cameraMinY = bottomLeft.y;

        normal_btn = GameObject.Find("normal_btn");
        multiple_btn = GameObject.Find("multiple_btn");
        obdlznik = GameObject.Find("obdlznik").transform;
        obdlznik2 = GameObject.Find("obdlznik2").transform;

        group_btn = GameObject.Find("Canvas/group_btn");
        ungroup_btn = GameObject.Find("Canvas/ungroup_btn");
        // Stacks the ungroup button on the group button; cekuj_ukazanie_group_btn shows at most
        // one of them.
        ungroup_btn.GetComponent<RectTransform>().position = group_btn.GetComponent<RectTransform>().position;
        group_btn.SetActive(false);
        ungroup_btn.SetActive(false);

        nastav_tlacidla_multiple();

        options_menu = GameObject.Find("options_menu").GetComponent<RectTransform>();
        options_poz = GameObject.Find("options_pozadie").GetComponent<RectTransform>();
    }

    /// <summary>
    /// Instantly dims the current mode's button to 0.4 alpha and shows the other at full alpha. In
    /// normal mode the box loses its collider and is parented under obdlznik2. In multiple mode it
    /// is straightened, activated and made collidable.
    /// </summary>
    void nastav_tlacidla_multiple()
    {
        if (multiple == false)
        {
            LeanTween.alpha(normal_btn.GetComponent<RectTransform>(), 0.4f, 0f);
            LeanTween.alpha(multiple_btn.GetComponent<RectTransform>(), 1f, 0f);
            obdlznik.GetComponent<BoxCollider>().enabled = false;
            obdlznik.parent = obdlznik2;
        }
        else
        {
            LeanTween.alpha(normal_btn.GetComponent<RectTransform>(), 1f, 0f);
            LeanTween.alpha(multiple_btn.GetComponent<RectTransform>(), 0.4f, 0f);
            LeanTween.rotateZ(obdlznik.gameObject, 0f, 0f);
            obdlznik.gameObject.SetActive(true);
            obdlznik.GetComponent<BoxCollider>().enabled = true;
        }
    }
    /// <summary>
    /// Undone by nastav_tlacidla_multiple, which reactivates the box when multiple mode is entered.
    /// </summary>
    public void odprac_obdlznik()
    {

        obdlznik.GetComponent<Collider>().enabled = false;
        obdlznik.gameObject.SetActive(false);
        obdlznik.transform.position = new Vector3(-3000, 0, 0);

    }
    /// <summary>
    /// Switches to normal mode but leaves the box selection and the marks in place, unlike
    /// normal_btn_click.
    /// </summary>
    public void nastav_normal()
    {
        multiple = false;
        nastav_tlacidla_multiple();
    }
    public void normal_btn_click()
    {
        multiple = false;
        nastav_tlacidla_multiple();

        // vratim vsetko forward do editacia
        for (int i = obdlznik2.childCount - 1; i >= 0; i--)
        {
            // Runs from the last child to the first, because SetParent removes each child from
            // obdlznik2 and shifts the later indices; a forward loop would skip objects.
            Transform obj = obdlznik2.GetChild(i);
            obj.SetParent(editacia.transform, true); // move object into A, retaining world position
        }
        odznac_vsetko();
    }
    public void multiple_btn_click()
    {
        // When multiple mode turns on, the box is cleared and parked first;
        // nastav_tlacidla_multiple then reactivates it so select can place it. Either way, the
        // selection is released afterwards.
        multiple = !multiple;
        if (multiple == true)
        {

            odprac_obdlznik();
        }
        nastav_tlacidla_multiple();

        // vratim vsetko forward do editacia
        for (int i = obdlznik2.childCount - 1; i >= 0; i--)
        {
            Transform obj = obdlznik2.GetChild(i);
            obj.SetParent(editacia.transform, true); // move object into A, retaining world position
        }
        odznac_vsetko();

    }

    // Update is called once per frame
    void Update()
    {

        // Icons and zoom run every frame. drag and select run only with fewer than two touches, so
        // a pinch never pans or draws the box.
        nastav_miniikony();
        zoom_pitch();
        if (Input.touchCount < 2)
        {
            if (multiple == false)
            {
                drag();
            }
            else
            {  // obdlznikovy vyber 
                select();
            }
        }




    }
    void nastav_miniikony() // mini ikony sa nastavuju podla flagov ze ci su zoomable, rotatable atd
    {
        if (selected != null)
        {
            // Every selected object needs a vlastnosti_obj component, or this throws.
            if (selected.GetComponent<vlastnosti_obj>().moj_scale_able == false)
            {
                ikona_right.gameObject.SetActive(false);
                ikona_left.gameObject.SetActive(false);
            }
            else
            {
                ikona_right.gameObject.SetActive(true);
                ikona_left.gameObject.SetActive(true);
            }

            if (selected.GetComponent<vlastnosti_obj>().moj_rotate_able == false)
            {
                ikona_rotate.gameObject.SetActive(false);
            }
            else
            {
                ikona_rotate.gameObject.SetActive(true);
            }

        }
        else
        {
            // With nothing selected, only the rotate icon is turned back on; the scale icons keep
            // whatever state they had.
            ikona_rotate.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Pinch zoom runs only while exactly two touches are down. It sets zakaz_drag, so a leftover
    /// finger does not pan until drag clears the flag.
    /// </summary>
    void zoom_pitch()
    {
        if (Input.touchCount == 2)
        {
            zakaz_drag = true;
            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            // Example: fingers 300 px apart last frame and 260 px now give a diff of 40, so
            // orthographicSize rises by 10 and is clamped to [2, 15]. Spreading the fingers makes
            // the diff negative and zooms in.
            if (GetComponent<Camera>().orthographic)
            {
                // … change the orthographic size based on the change in distance between the touches.
                GetComponent<Camera>().orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;

                // Make sure the orthographic size never drops below zero.
                if (GetComponent<Camera>().orthographicSize > maxZoom) { GetComponent<Camera>().orthographicSize = maxZoom; }
                if (GetComponent<Camera>().orthographicSize < minZoom) { GetComponent<Camera>().orthographicSize = minZoom; }
                GetComponent<Camera>().orthographicSize = Mathf.Max(GetComponent<Camera>().orthographicSize, 0.1f);
            }
            else
            {
                // Otherwise change the field of view based on the change in distance between the touches.
                GetComponent<Camera>().fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;

                // Clamp the field of view to make sure it's between 0 and 180.
                GetComponent<Camera>().fieldOfView = Mathf.Clamp(GetComponent<Camera>().fieldOfView, 0.1f, 179.9f);
            }

        }



    }
    void select()
    {
        if (Input.GetMouseButtonDown(0))
        {
            startMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition); // startMousePos is the drag start
            startMousePos.z = 0; // zero z

        }
        if (Input.GetMouseButton(0))
        {

            Vector3 currentMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition); // mouse drag
            currentMousePos.z = 0; // zero z
            // Min/max sorts the two corners, so the box is right whatever way the drag runs.
            float maxX = Mathf.Max(startMousePos.x, currentMousePos.x);
            float maxY = Mathf.Max(startMousePos.y, currentMousePos.y);
            float minX = Mathf.Min(startMousePos.x, currentMousePos.x);
            float minY = Mathf.Min(startMousePos.y, currentMousePos.y);

            // sirka and vyska are the box centre, sirka2 and vyska2 its width and height. From
            // start (1,4) to cursor (3,1): centre (2, 2.5), size (2, 3), and obdlznik_velkost =
            // √13 ≈ 3.61.
            float sirka = (maxX + minX) / 2;
            float vyska = (maxY + minY) / 2;
            float sirka2 = (maxX - minX);
            float vyska2 = (maxY - minY);
            obdlznik.position = new Vector3(sirka, vyska, 0);
            obdlznik.localScale = new Vector3(sirka2, vyska2, 1) * 3.12f;
            obdlznik_velkost = new Vector2(maxX - minX, maxY - minY).magnitude;

        }
    }
    void drag()
    {
        // A frame with a new press does not clear the flag, so the press that follows a pinch is
        // still blocked.
        if (Input.GetMouseButtonDown(0) == false && Input.touchCount == 0)
        {
            zakaz_drag = false;
        }
        if (Input.touchCount < 2 && zakaz_drag == true)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // raycast to menu
            startMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition); // startMousePos is the drag start
            startMousePos.z = 0; // zero z
            // Looks for a 2D collider at the press point seen through the scene camera, then seen
            // through menu_camera. A collider whose name holds any of the listed substrings counts
            // as UI, and the press is ignored for panning.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector3.forward * -100);
            if (hit.collider != null) { print("$$$$$$$$$$$$$$$$$$$$$$$: hit.collider.name:   " + hit.collider.name); }
            if (hit.collider != null)
            {
                if (hit.collider.name.IndexOf("properties") > -1 || hit.collider.name.IndexOf("save_menu") > -1 ||
                    hit.collider.name.IndexOf("load_menu") > -1 || hit.collider.name.IndexOf("zalozka") > -1 ||
                    hit.collider.name.IndexOf("_btn") > -1)
                {

                    nedraguj_lebo_ikona = true;
                    print("hit1 : ignorujem lebo si klikol na .........");
                    return;
                }
            }
            RaycastHit2D hit2 = Physics2D.Raycast(menu_camera.ScreenToWorldPoint(Input.mousePosition), Vector3.forward * -100);
            if (hit2.collider != null) { print("$$$$$$$$$$$$$$$$$$$$$$$: hit2.collider.name:   " + hit2.collider.name); }
            if (hit2.collider != null)
            {
                if (hit2.collider.name.IndexOf("properties") > -1 || hit2.collider.name.IndexOf("save_menu") > -1 ||
                    hit2.collider.name.IndexOf("load_menu") > -1 || hit2.collider.name.IndexOf("zalozka") > -1 ||
                    hit2.collider.name.IndexOf("_btn") > -1)
                {

                    nedraguj_lebo_ikona = true;
                    print("hit2 : ignorujem lebo si klikol na .........");
                    return;
                }
            }


            // Any other press first clears the box and every selection, then starts a pan.
            odprac_obdlznik();
            // vratim vsetko forward do editacia
            for (int i = obdlznik2.childCount - 1; i >= 0; i--)
            {
                Transform obj = obdlznik2.GetChild(i);
                obj.SetParent(editacia.transform, true); // move object into A, retaining world position
            }
            odznac_vsetko();
        }

        // The pan continues only while the button is held and the press did not land on UI.
        if (Input.GetMouseButton(0) && nedraguj_lebo_ikona == false)
        {
            Vector3 currentMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition); // mouse drag
            currentMousePos.z = 0; // zero z
            // Moving the camera by start minus current keeps the world point under the cursor at
            // startMousePos. Example: start x = 5 and cursor now at world x = 4 moves the camera
            // +1; if the mouse stays still, the next frame maps it back to 5 and nothing moves.
            this.transform.position += startMousePos - currentMousePos;
        }


    }
    public void odznac_vsetko()
    {
        print("odznacujem vsetko");

        nedraguj_lebo_ikona = false;

        // Includes editacia itself and its active descendants, but not objects parked under
        // transformator or obdlznik2, so callers move those back first.
        Transform[] editacia_obj = GameObject.Find("editacia").GetComponentsInChildren<Transform>();

        foreach (Transform objekt in editacia_obj)
        {


            // Only objects with a child named ikona_move are treated as editable; their icons are
            // hidden and their colliders turned off.
            if (objekt.Find("ikona_move") != null)
            {
                Transform ikona;
                ikona = objekt.Find("ikona_move");
                if (ikona != null)
                {
                    ikona.GetComponent<SpriteRenderer>().enabled = false;
                    ikona.GetComponent<CircleCollider2D>().enabled = false;
                }

                ikona = objekt.Find("ikona_mirror");
                if (ikona != null)
                {
                    ikona.GetComponent<SpriteRenderer>().enabled = false;
                    ikona.GetComponent<CircleCollider2D>().enabled = false;
                }

                ikona = objekt.Find("ikona_delete");
                if (ikona != null)
                {
                    ikona.GetComponent<SpriteRenderer>().enabled = false;
                    ikona.GetComponent<CircleCollider2D>().enabled = false;
                }

                ikona = objekt.Find("ikona_rotate");
                if (ikona != null)
                {
                    ikona.GetComponent<SpriteRenderer>().enabled = false;
                    ikona.GetComponent<CircleCollider2D>().enabled = false;
                }
                ikona = objekt.Find("ikona_copy");
                if (ikona != null)
                {
                    ikona.GetComponent<SpriteRenderer>().enabled = false;
                    ikona.GetComponent<CircleCollider2D>().enabled = false;
                }

                // prefarbim ziletku
                if (objekt.name.IndexOf("start") == -1 && objekt.name.IndexOf("finish") == -1 && objekt.GetComponent<Ferr2DT_PathTerrain>() != null)
                {
                    objekt.GetComponent<Ferr2DT_PathTerrain>().vertexColor = farba_povodna;
                    objekt.GetComponent<Ferr2DT_PathTerrain>().Build(true);
                }

                // Puts back full alpha, which oznac_objekt had lowered to 0.7.
                LeanTween.alpha(objekt.gameObject, 1f, 0f);
                if (objekt.GetComponent<MeshFilter>() != null)
                {
                    LeanTween.alphaVertex(objekt.gameObject, 1f, 0f);
                }
                nastav_transform_auta(objekt);
            }

        }
        nastav_ukaz_btn();





    }
    void nastav_transform_auta(Transform tr)
    {
        // Any object whose name contains "auto" has its rotation zeroed and its scale set back to
        // 1 on deselect.
        if (tr.name.IndexOf("auto") > -1) // ak je v mene auto
        {
            tr.rotation = Quaternion.Euler(0, 0, 0);
            tr.localScale = new Vector3(1, 1, 1);
        }
    }
    public void oznac_objekt(GameObject obj)
    {
        print("oznacujem objekt");


        if (obj.GetComponent<SpriteRenderer>() != null)
        {
            // Raises the sprite's sortingOrder by one on each selection; odznac_objekt does not
            // lower it.
            obj.GetComponent<SpriteRenderer>().sortingOrder = obj.GetComponent<SpriteRenderer>().sortingOrder + 1;
        }

        if (obj.GetComponent<UnityEngine.Rendering.SortingGroup>() != null)
        {
            obj.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder++;
        }
        ikona_rotate.GetComponent<rotate_object_skript>().pocet_kliknuti_rotate = 0;

        LeanTween.alpha(obj, 0.7f, 0f);
        if (obj.GetComponent<MeshFilter>() != null)
        {
            LeanTween.alphaVertex(obj, 0.7f, 0f);
        }
        // Reparenting is what marks the object as selected. It must happen before the group check,
        // because the group check skips members already under transformator, which ends the
        // recursion.
        obj.transform.parent = transformator;
        nastav_ukaz_btn();

        cekuj_oznacenie_objektov_v_group(obj);

    }
    void cekuj_oznacenie_objektov_v_group(GameObject obj)
    {
        // ziskam zoznam objektov, ktore su v group
        if (obj.GetComponent<group_skript>() != null)
        {
            // The member list also holds obj itself, but obj is already under transformator and is
            // skipped.
            foreach (GameObject gobj in obj.GetComponent<group_skript>().objekty)
            {
                if (gobj != null && gobj.transform.parent != transformator)
                {
                    oznac_objekt(gobj);
                    // A group pick is several objects, so the single selection is cleared after
                    // each member is added.
                    selected = null;
                }
            }
        }
    }
    void cekuj_odznacenie_objektov_v_group(GameObject obj)
    {
        // ziskam zoznam objektov, ktore su v group
        if (obj.GetComponent<group_skript>() != null)
        {
            foreach (GameObject gobj in obj.GetComponent<group_skript>().objekty)
            {
                // Mirrors the select path: odznac_objekt reparents a member to editacia before
                // recursing, so each member is visited once.
                if (gobj != null && gobj.transform.parent != editacia)
                {
                    odznac_objekt(gobj);

                }
            }
        }
    }
    public void odznac_objekt(GameObject obj)
    {
        LeanTween.alpha(obj, 1f, 0f);
        if (obj.GetComponent<MeshFilter>() != null)
        {
            LeanTween.alphaVertex(obj, 1f, 0f);
        }
        obj.transform.parent = editacia;
        nastav_ukaz_btn();

        cekuj_odznacenie_objektov_v_group(obj);
    }
    // zapne ikony na objekte, len prvemu ak je jeden, zapne sa selected , ak je viac, tak sa vypne selected a zobrazi sa group btn
    public void nastav_ukaz_btn()
    {
        // Box-picked objects are counted by their mys_detektor components, while transformator
        // picks are counted by child count.
        int pocet_multiple_objektov = obdlznik2.GetComponentsInChildren<mys_detektor>().Length;

        if (transformator.childCount == 0 && pocet_multiple_objektov == 0)
        {
            obdlznik.GetComponent<obdlznik_selector_skript>().ukaz_btns(false, false, 0);
            selected = null;
        }

        // The checks run in order and later ones win. One object under transformator plus one in
        // the box leaves the box object selected, and several under transformator force null.
        if (transformator.childCount == 1)
        {
            selected = transformator.GetChild(0).gameObject;
            obdlznik.GetComponent<obdlznik_selector_skript>().ukaz_btns(true, true, 1);
        }
        if (pocet_multiple_objektov == 1)
        {
            selected = obdlznik2.GetComponentInChildren<mys_detektor>().gameObject;
            obdlznik.GetComponent<obdlznik_selector_skript>().ukaz_btns(true, true, 1);
        }

        if (transformator.childCount > 1)
        {
            obdlznik.GetComponent<obdlznik_selector_skript>().ukaz_btns(true, true, 0);
            selected = null;
        }
        if (selected != null)
        {
            // The properties panel is refreshed only for a single selection.
            GameObject.Find("properties01").GetComponent<properties01_skript>().nastav_podla_objektu();
        }
        cekuj_ukazanie_group_btn(false);
    }
    // nastavi ukazanie group btn v zavislosti na tom ci vybrane objekty s nejake group
    void cekuj_ukazanie_group_btn(bool prave_prebehla_zmena_group)
    {
        // do foreachu som dal 0.5 sek delay, pretoze potrebujem otocit 180 na object ,aby sedele group. ANO< PRIDAVANIE SCRIPTU POTOM TRVA DLHSIE, POTREBUJEM POCKAT.

        group_btn.SetActive(false);
        ungroup_btn.SetActive(false);

        Transform tr;
        int pocet;
        if (prave_prebehla_zmena_group == false)
        {
            tr = transformator;
            pocet = transformator.childCount;
        }
        else
        {
            tr = obdlznik2;
            // When called after a group change, the box members in obdlznik2 are counted instead
            // of transformator.
            pocet = obdlznik2.childCount - 2;
        }
        print("cekuj_ukazanie_group_btn(" + prave_prebehla_zmena_group + ")pocet: " + pocet);
        // Several objects with none grouped show the group button; any grouped object shows
        // ungroup instead. One ungrouped object shows neither button.
        if (pocet > 1 && tr.GetComponentsInChildren<group_skript>().Length == 0)
        {
            group_btn.SetActive(true);
            ungroup_btn.SetActive(false);


        }
        if (pocet > 0 && tr.GetComponentsInChildren<group_skript>().Length > 0)
        {
            group_btn.SetActive(false);
            ungroup_btn.SetActive(true);
        }

    }
    public void vytvor_group()
    {
        poradove_cislo_group++;
        // Includes inactive objects under obdlznik2 in the count.
        mys_detektor[] pole = obdlznik2.GetComponentsInChildren<mys_detektor>(true);
        if (pole.Length > 4)
        {
            editacia.GetComponent<save_load>().info_load_prid("max 4 items in a group!");
            return;
        }
        // Each member gets its own group_skript with the same number and the full member list,
        // itself included, so selecting any one member reaches all the others.
        for (int i = 0; i < pole.Length; i++)
        {
            pole[i].GetComponent<vlastnosti_obj>().vars.group_number = poradove_cislo_group;
            group_skript group_sc = pole[i].gameObject.AddComponent<group_skript>();
            group_sc.poradove_cislo = poradove_cislo_group;
            foreach (mys_detektor ob in pole)
            {
                group_sc.objekty.Add(ob.gameObject);
            }
        }
        group_btn.SetActive(false);
        ungroup_btn.SetActive(false);

        // Both buttons stay hidden until the delayed recount runs.
        LeanTween.delayedCall(0.5f, () =>
        {
            cekuj_ukazanie_group_btn(true);
        });
    }
    public void znic_group()
    {
        mys_detektor[] pole = obdlznik2.GetComponentsInChildren<mys_detektor>(true);
        foreach (mys_detektor ob in pole)
        {

            // Clears the number on every box member. Each member's group_skript is destroyed on
            // every object in its list, even objects outside the box.
            ob.GetComponent<vlastnosti_obj>().vars.group_number = 0;
            if (ob.GetComponent<group_skript>() != null)
            {
                List<GameObject> listik_objektov = ob.GetComponent<group_skript>().objekty;
                foreach (GameObject g_ob in listik_objektov)
                {
                    Destroy(g_ob.GetComponent<group_skript>());
                }
            }
        }
        group_btn.SetActive(false);
        ungroup_btn.SetActive(false);


        // Unity carries out Destroy only at the end of the frame, so the recount waits until the
        // components are really gone.
        LeanTween.delayedCall(0.5f, () =>
        {
            cekuj_ukazanie_group_btn(true);
        });
    }

    /// <summary>
    /// The two alpha calls are instant, so the background ends at 0.5. The menu slides to x = 0 and
    /// _game.zastav_hru is called; options_menu_odid undoes both with spusti_hru.
    /// </summary>
    public void options_menu_prid()
    {
        options_menu.gameObject.SetActive(true);
        LeanTween.alpha(options_poz, 0f, 0f);
        LeanTween.alpha(options_poz, 0.5f, 0f);
        LeanTween.moveX(options_menu, 0, 0f);
        _game.zastav_hru();
    }
    public void options_menu_odid()
    {
        LeanTween.moveX(options_menu, -1600, 0f);


        options_menu.gameObject.SetActive(false);
        _game.spusti_hru();
    }
    /// <summary>
    /// Differs from restart_btn_click only in the scene name stored in _menu.scena_po_medziscene
    /// before save_load loads the scene.
    /// </summary>
    public void continue_btn_click()
    {
        _game.spusti_hru();
        _menu.scena_po_medziscene = "_menu";

        editacia.GetComponent<save_load>().spusti_nacitanu_scenu();





    }
    public void restart_btn_click()
    {
        _game.spusti_hru();
        _menu.scena_po_medziscene = SceneManager.GetActiveScene().name;

        editacia.GetComponent<save_load>().spusti_nacitanu_scenu();

    }
    /// <summary>
    /// Only passes the exit on to _menu.exituj2.
    /// </summary>
    public void exit_click()
    {
        _menu.exituj2();

    }

}
