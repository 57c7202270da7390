/*
 * Deletes the objects held under the "obdlznik2" selection holder when this icon is clicked. Its
 * visibility and menu rules are the same as the copy icon's. vymaz destroys each child that is not
 * an icon, "hero" or "obdlznik", moves whatever remains under "editacia", and clears the selection
 * through drag_camera_skript, with camera dragging blocked while it runs.
 */
using UnityEngine;

public class delete_object_skript : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        // The icon is drawn and clickable only when its great-grandparent is "editacia".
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

        gameObject.SetActive(false);
    }

    private void OnMouseDown()
    {
        if (transform.parent.parent.parent != null && transform.parent.parent.parent.name == "menu") return;
        vymaz();
    }

    public void vymaz()
    {
        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = true;
        Camera.main.GetComponent<drag_camera_skript>().obdlznik.GetComponent<Collider>().enabled = false;
        var obdlznik_ikony = GameObject.Find("obdlznik2").transform;
        var headparent = GameObject.Find("editacia").transform;

        var save_loadscript = headparent.GetComponent<save_load>();

      
        foreach (Transform obj in obdlznik_ikony)
        {
            // "ikona" is matched as a substring, but "hero" and "obdlznik" only as whole names.
            if (obj.name.IndexOf("ikona") == -1 && obj.name != "hero" && obj.name != "obdlznik")
                Destroy(obj.gameObject);
            else if (obj.name == "hero")
            {
                // A selected hero is reported and the holder's tween is stopped, while the other
                // selected objects are still destroyed.
                save_loadscript.info_load_prid("some object can not be deleted");
                LeanTween.cancel(obdlznik_ikony.gameObject);
                Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;
                Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
            }

            // Called once for each child iterated.
            Camera.main.GetComponent<drag_camera_skript>().odprac_obdlznik();
        }

        // Destroy only takes effect at the end of the frame, so the objects destroyed above are
        // still children and are moved as well.
        for (var i = obdlznik_ikony.childCount - 1; i >= 0; i--)
        {
            var objekt = obdlznik_ikony.GetChild(i);
            objekt.SetParent(headparent, true);
        }

        Camera.main.GetComponent<drag_camera_skript>().enabled = true;
        Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;
    }

    private void OnMouseUp()
    {
        // Releasing the icon shown inside "menu" only logs its name.
        if (transform.parent.parent.parent != null && transform.parent.parent.parent.name == "menu")
        {
            print("pustil som vytiahnuty.... " + name);
            return;
        }

        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;
    }
} // End class delete_object_skript
