/*
 * Each frame copies the chosen x and/or y world coordinate of kopirovany_gameobject onto this
 * object.
 */
using UnityEngine;

public class nastav_position : MonoBehaviour {

    public Transform kopirovany_gameobject;
    public Vector2 offset;
    public bool x = true, y = true;

    void Start() {

    }

    // Update is called once per frame
    void Update() {
        if(x)
        transform.position = new Vector2(kopirovany_gameobject.position.x, transform.position.y);
        if (y)
        transform.position = new Vector2(transform.position.x, kopirovany_gameobject.position.y);
    }

}
