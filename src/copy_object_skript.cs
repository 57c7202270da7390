/*
 * Copies the objects held under the "obdlznik2" selection holder when this icon is clicked.
 * kopiruj clones each child that is not an icon or the rectangle into a temporary "docasny"
 * object, giving each clone a fresh id from drag_camera_skript. It then returns the originals to
 * "editacia", moves the clones under the holder, selects them, and tweens the holder by (2,2) so
 * the copy appears offset. Camera dragging is blocked through zakaz_drag until the tween completes
 * or the mouse is released. Copied "hero" objects are destroyed with a message, and copied groups
 * are relinked at the end under a new group number.
 */
using System.Collections.Generic;
using UnityEngine;

public class copy_object_skript : MonoBehaviour
{
    /// <summary>
    /// Found by path in Start; the other icons are looked up as its children.
    /// </summary>
    private GameObject ikona_move;
    private GameObject ikona_rotate;
    private GameObject ikona_copy;
    private GameObject ikona_delete;
    private GameObject ikona_mirror;

    /// <summary>
    /// Selection rectangle: its Collider is disabled while copying, and it is re-attached to the
    /// holder's origin.
    /// </summary>
    private GameObject obdlznik;
    private GameObject copy;

    // Start is called before the first frame update
    private void Start()
    {
        ikona_move = GameObject.Find("ikony/ikona_move");
        ikona_rotate = ikona_move.transform.Find("ikona_rotate").gameObject;
        ikona_copy = ikona_move.transform.Find("ikona_copy").gameObject;
        ikona_delete = ikona_move.transform.Find("ikona_delete").gameObject;
        ikona_mirror = ikona_move.transform.Find("ikona_mirror").gameObject;
        obdlznik = GameObject.Find("obdlznik");

        // Assumes a parent and a grandparent exist. The icon is drawn and clickable only when its
        // great-grandparent is "editacia", and left unchanged when there is none.
        if (transform.parent.parent.parent != null)
        {
            if (transform.parent.parent.parent.name != "editacia")
            {
                GetComponent<SpriteRenderer>().enabled = false;
                GetComponent<CircleCollider2D>().enabled = false;
            }
            else
            {
                GetComponent<SpriteRenderer>().enabled = true;
                GetComponent<CircleCollider2D>().enabled = true;
            }
        }

        // The icon starts inactive and gets no mouse events until it is activated again.
        gameObject.SetActive(false);
    }


    private void OnMouseDown()
    {
        // Clicks on the icon shown inside "menu" are ignored.
        if (transform.parent.parent.parent != null && transform.parent.parent.parent.name == "menu") return;
        kopiruj();
    }

    public void kopiruj()
    {
        print("kopirujem..........");
        // Stays set until the tween's completion callback or OnMouseUp clears it.
        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = true;
        obdlznik.GetComponent<Collider>().enabled = false;
        var obdlznik_ikony = GameObject.Find("obdlznik2").transform;
        var headparent = GameObject.Find("editacia").transform;

        // Holds the clones so that obdlznik_ikony gains no new children while it is being
        // enumerated.
        var docasny = new GameObject();
        docasny.name = "docasny";

        // zvacsenie cisla grupy... len v tom prippade ak som menil objekty 
        if (obdlznik_ikony.GetComponentsInChildren<group_skript>().Length > 0)
            drag_camera_skript.poradove_cislo_group += 1;

        foreach (Transform obj in obdlznik_ikony)
        {
            // A child is skipped when its name contains "ikona" or "obdlznik".
            if (obj.name.IndexOf("ikona") == -1 && obj.name.IndexOf("obdlznik") == -1)
            {
                // worldPositionStays is true, so each clone starts exactly over its original.
                copy = Instantiate(obj.gameObject, docasny.transform, true);
                copy.name = obj.gameObject.name;
                // The shared static counter supplies the next unused id.
                drag_camera_skript.id++;
                copy.GetComponent<vlastnosti_obj>().vars.id = drag_camera_skript.id;

                // A copied group_skript still lists the original objects, so it is cleared and
                // takes the new group number; nastav_objekty_v_prave_skopirovanej_group fills it.
                if (copy.GetComponent<group_skript>() != null)
                {
                    //trieda ziskana pridanym componentom si nesie referenciu na stare objekty, preto ju vycistim
                    copy.GetComponent<group_skript>().objekty.Clear();
                    copy.GetComponent<group_skript>().poradove_cislo =
                        drag_camera_skript.poradove_cislo_group; //nova group, zoznam sa nastavi po skopirovani
                    copy.GetComponent<vlastnosti_obj>().vars.group_number =
                        drag_camera_skript.poradove_cislo_group;
                }
            }

            // This runs once for every child, icons included, and the target is always the
            // holder's current position plus (2,2). For example, (5,1,0) gives (7,3,0).
            var pozicia = new Vector2(2, 2);
            var kam = new Vector3(obdlznik_ikony.position.x + pozicia.x, obdlznik_ikony.position.y + pozicia.y, obdlznik_ikony.position.z);
            obdlznik.transform.parent = obdlznik_ikony;
            obdlznik.transform.localPosition = Vector2.zero;

            // Completion callback for the tween that lets the camera drag again.
            void _zrus_obdlznik_pozicia()
            {
                Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;
            }

            LeanTween.move(obdlznik_ikony.gameObject, kam, 0.3f).setOnComplete(_zrus_obdlznik_pozicia);
        }


        // Iterates backwards because SetParent removes children while they are being indexed. The
        // originals return to "editacia" at their world position.
        for (var i = obdlznik_ikony.childCount - 1; i >= 0; i--)
        {
            var objekt = obdlznik_ikony.GetChild(i);
            if (objekt.name.IndexOf("ikona") == -1 && objekt.name.IndexOf("obdlznik") == -1)
                objekt.SetParent(headparent, true);
        }

        // Clears the old selection before the clones are selected one by one below.
        Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
        var save_load_script = headparent.GetComponent<save_load>();


        // Count taken before any hero is destroyed, so a value of 1 means the hero was the only
        // clone.
        var prenesene = docasny.transform.childCount;
        // Iterates backwards because each clone leaves docasny when it is re-parented.
        for (var u = docasny.transform.childCount - 1; u >= 0; u--)
        {
            var objekt = docasny.transform.GetChild(u);
            Camera.main.GetComponent<drag_camera_skript>().oznac_objekt(objekt.gameObject);
            objekt.SetParent(obdlznik_ikony, true);
            // The hero clone has already been selected and moved under the holder above, so it is
            // destroyed again here and the user is told.
            if (objekt.name == "hero")
            {
                Destroy(objekt.gameObject);
                save_load_script.info_load_prid("some objects can not be copied");
                print("");
                // With nothing left to move, the tween is stopped, the rectangle and selection are
                // cleared, the move icon returns to "editacia" and dragging is re-enabled.
                if (prenesene == 1)
                {
                    LeanTween.cancel(obdlznik_ikony.gameObject);
                    Camera.main.GetComponent<drag_camera_skript>().odprac_obdlznik();
                    Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
                    ikona_move.transform.parent = headparent;
                    Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;
                }
            }
        }

        Destroy(docasny);

        // Must run after the clones are under "obdlznik2", because it searches there.
        nastav_objekty_v_prave_skopirovanej_group();
    }


    /// <summary>
    /// Each group_skript under the holder that carries the current group number receives the same
    /// member list: all such objects, itself included.
    /// </summary>
    private void nastav_objekty_v_prave_skopirovanej_group()
    {
        var objekty_v_current_group = new List<GameObject>();
        var obdlznik_ikony = GameObject.Find("obdlznik2").transform;
        var groupy = obdlznik_ikony.GetComponentsInChildren<group_skript>();
        foreach (var obj in groupy)
            if (obj.poradove_cislo == drag_camera_skript.poradove_cislo_group)
            {
                objekty_v_current_group.Add(obj.gameObject);
            }

        foreach (var obj in groupy)
            if (obj.poradove_cislo == drag_camera_skript.poradove_cislo_group)
            {
                obj.objekty.Clear();
                obj.objekty.AddRange(objekty_v_current_group);
            }
    }

    /// <summary>
    /// Releasing the mouse always lifts the drag block, even while the tween is still running.
    /// </summary>
    private void OnMouseUp()
    {
        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;
    }
} // End class copy_object_skript
