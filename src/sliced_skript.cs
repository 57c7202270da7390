/*
 * Frames a sprite with eight child pieces, four corners and four edges. Start clears the rotation
 * so the sprite's world bounds are axis-aligned, places each piece at a corner or edge midpoint of
 * those bounds, then restores the rotation and copies the sprite's color to the children.
 * FixedUpdate keeps each piece's world size at size on its fixed axes.
 */
using UnityEngine;

public class sliced_skript : MonoBehaviour {
	private Transform stred;
	private Transform kus1;
	private Transform kus2;
	private Transform kus3;
	private Transform kus4;
	private Transform kus5;
	private Transform kus6;
	private Transform kus7;
	private Transform kus8;
    private Transform bordel;
    public float size=1.0f;

	// Use this for initialization
	void Start () {
        //zrus rotaciu, tedy rotaciu nastav na nulu
        Quaternion rotacia_origin = transform.rotation;
        // Sprite bounds are an axis-aligned box, so zero rotation makes them match the sprite's
        // own edges.
        transform.rotation = Quaternion.Euler (Vector3.zero);
        
        stred = transform;
		// Each of kus1 to kus8 must be a direct child, or SetActive below throws.
		kus1 = transform.Find("kus1");
		kus2 = transform.Find("kus2");
		kus3 = transform.Find("kus3");
		kus4 = transform.Find("kus4");
		kus5 = transform.Find("kus5");
		kus6 = transform.Find("kus6");
		kus7 = transform.Find("kus7");
		kus8 = transform.Find("kus8");

		kus1.gameObject.SetActive (true);
		kus2.gameObject.SetActive (true);
		kus3.gameObject.SetActive (true);
		kus4.gameObject.SetActive (true);
		kus5.gameObject.SetActive (true);
		kus6.gameObject.SetActive (true);
		kus7.gameObject.SetActive (true);
		kus8.gameObject.SetActive (true);
        // Needs stred set first.
        nastav_sorting_layer();

        bordel = GameObject.Find("bordel").transform;


        Transform[] potomovia = GetComponentsInChildren<Transform>();

        //ziskaj spritu
        SpriteRenderer sprita = GetComponent<SpriteRenderer>();

        kus1.position = new Vector2(sprita.bounds.min.x, sprita.bounds.max.y);
        kus2.position = new Vector2(stred.position.x, sprita.bounds.max.y);
        kus3.position = new Vector2(sprita.bounds.max.x, sprita.bounds.max.y);
        kus4.position = new Vector2(sprita.bounds.min.x, stred.position.y);
        kus5.position = new Vector2(sprita.bounds.max.x, stred.position.y);
        kus6.position = new Vector2(sprita.bounds.min.x, sprita.bounds.min.y);
        kus7.position = new Vector2(stred.position.x, sprita.bounds.min.y);
        kus8.position = new Vector2(sprita.bounds.max.x, sprita.bounds.min.y);

        foreach (Transform potomok in potomovia) {
            if (potomok.name.IndexOf("nosliced") == -1) {
                // This object is in the list too, so restoring its rotation swings the placed
                // pieces with it; names containing nosliced are skipped.
                potomok.rotation = rotacia_origin;

                if (potomok.GetComponent<SpriteRenderer>() != null)
                {
                    potomok.GetComponent<SpriteRenderer>().color = sprita.color;
                }


            }
        }


	}

	void FixedUpdate () {
		// Edges stretch with the parent along their length but keep a world thickness of size:
		// lossyScale.y 2 and size 1 give local y 0.5.
		kus2.localScale = new Vector2(1, (size)/stred.lossyScale.y);
		kus7.localScale = new Vector2(1,(size)/stred.lossyScale.y);

		kus4.localScale = new Vector2((size)/stred.lossyScale.x, 1);
		kus5.localScale = new Vector2((size)/stred.lossyScale.x,1);


        // Corners are fixed on both axes: with size 1, lossyScale (4, 2) gives local scale (0.25,
        // 0.5).
        kus1.localScale = new Vector2((size)/stred.lossyScale.x, (size)/stred.lossyScale.y);
        kus3.localScale = new Vector2((size)/stred.lossyScale.x, (size)/stred.lossyScale.y);
        kus6.localScale = new Vector2((size)/stred.lossyScale.x, (size)/stred.lossyScale.y);
        kus8.localScale = new Vector2((size)/stred.lossyScale.x, (size)/stred.lossyScale.y);
	}
	private void nastav_sorting_layer(){
		Transform[] potomovia = GetComponentsInChildren<Transform>();
		foreach (Transform potomok in potomovia) {
			if (potomok.GetComponent<Renderer>() != null) {
				potomok.GetComponent<Renderer>().sortingLayerName = stred.GetComponent<Renderer>().sortingLayerName;

			
				// Edges sort 5 above stred and other children 10 above, so corners draw over
				// edges.
				if (potomok.name == "kus2" || potomok.name == "kus4" || potomok.name == "kus5" || potomok.name == "kus7") {
					potomok.GetComponent<Renderer> ().sortingOrder = stred.GetComponent<Renderer> ().sortingOrder +5;
				} else if (potomok.name != "stred") {
					potomok.GetComponent<Renderer> ().sortingOrder = stred.GetComponent<Renderer> ().sortingOrder + 10;
				}

			}
		}
	}
}
