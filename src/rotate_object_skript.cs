/*
 * Acts as a rotation handle. Each frame it sits on corner roh1 or roh3, chosen by cislo_rohu, and
 * dragging it turns its grandparent around its parent's position in steps of 5 degrees.
 * OnMouseDown stores an angle offset in pov_uhol, OnMouseDrag adds that offset to the current
 * mouse angle, and OnMouseUp gives control back to drag_camera_skript. When the great-grandparent
 * is named menu, these handlers only set rotacia_stlacena.
 */
using UnityEngine;

public class rotate_object_skript : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    private float _lockedYPosition;
    private float pov_uhol;

    public bool rotacia_stlacena;
    Transform ikona_move;
    Transform roh1;
    Transform roh3;
    Transform obdlznik2;
    public int cislo_rohu;
    public float step = 10;
    public int pocet_kliknuti_rotate;
    
    // Use this for initialization
    void Start()
    {
        ikona_move = GameObject.Find("ikona_move").transform;
        roh1 = GameObject.Find("obdlznik/roh1").transform;
        roh3 = GameObject.Find("obdlznik/roh3").transform;
        obdlznik2 = GameObject.Find("obdlznik2").transform;
        // The handle is shown and clickable only when its grandparent is editacia; otherwise both
        // renderer and collider are turned off.
        if (transform.parent.parent != null)
        {
            if (transform.parent.parent.name == "editacia")
            {
                GetComponent<SpriteRenderer>().enabled = true;
                GetComponent<CircleCollider2D>().enabled = true;
            }
            else
            {
                GetComponent<SpriteRenderer>().enabled = false;
                GetComponent<CircleCollider2D>().enabled = false;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (cislo_rohu == 1)
        {
            transform.position = roh1.position;
        }
        if (cislo_rohu == 3)
        {
            transform.position = roh3.position;
        }
    }

    void OnMouseDown()
    {
        rotacia_stlacena = true;
        // rotacia_stlacena is set before this return, so a handle inside menu still reports that
        // it is pressed.
        if (transform.parent.parent.parent != null && transform.parent.parent.parent.name == "menu") { return; }
        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = true;
        Camera.main.GetComponent<drag_camera_skript>().obdlznik.GetComponent<Collider>().enabled = false;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(curScreenPoint);
        // The angle from the parent's position to the mouse, in degrees, from -180 to 180.
        float angle = Mathf.Atan2(mousePos.y - transform.parent.position.y, mousePos.x - transform.parent.position.x) * 180 / Mathf.PI;
        pocet_kliknuti_rotate++;
        print("pocet_kliknuti_rotate :" + pocet_kliknuti_rotate);
        // On the first click, the offset only cancels the grab angle, so the drag starts from 0.
        // On later clicks, obdlznik2's current z turn is added. For example, obdlznik2 at 30 and a
        // click at 90 give -60, and dragging to 100 then yields 40.
        if (pocet_kliknuti_rotate > 1)
        {
            pov_uhol = obdlznik2.rotation.eulerAngles.z - angle;
        }
        else
        {
            pov_uhol = -angle;
        }
        print("pov_uhol:" + pov_uhol);

    }

    public void OnMouseDrag()
    {
        if (transform.parent.parent.parent != null && transform.parent.parent.parent.name == "menu") { return; }
        Camera.main.GetComponent<drag_camera_skript>().obdlznik.GetComponent<Collider>().enabled = false;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        float angle = Mathf.Atan2(mousePos.y - transform.parent.position.y, mousePos.x - transform.parent.position.x) * 180 / Mathf.PI;
        angle = angle + pov_uhol;
        float krok_uhla = 5;
        // Snaps to the nearest multiple of 5 degrees: 42.4 becomes 40 and 43 becomes 45.
        angle = Mathf.Round(angle / krok_uhla) * krok_uhla;
        transform.parent.parent.rotation = Quaternion.Euler(0, 0, angle);
        // The camera script stays off for the whole drag and is switched back on in OnMouseUp.
        Camera.main.GetComponent<drag_camera_skript>().enabled = false;
    }

    void OnMouseUp()
    {
        rotacia_stlacena = false;
        if (transform.parent.parent.parent != null && transform.parent.parent.parent.name == "menu") { return; }
        Camera.main.GetComponent<drag_camera_skript>().zakaz_drag = false;
        Camera.main.GetComponent<drag_camera_skript>().enabled = true;
        Camera.main.GetComponent<drag_camera_skript>().odznac_vsetko();
    }
}
