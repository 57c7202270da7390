/*
 * Breaks an object into pieces: Start spawns pocet_crepin copies of the child "crepina", fanned
 * evenly between min_uhol and max_uhol and launched outward with random speed and spin plus the
 * parent rigidbody's velocity. Each piece is parented under "bordel" and fades and destroys itself
 * after about cas_destroy seconds, and the template is then removed. If a "gramec" child exists, a
 * sound named after one of its children is played first.
 */
using System.Collections.Generic;
using UnityEngine;

public class crepiny_skript : MonoBehaviour
{
    public int pocet_crepin = 4;
    GameObject vzor;
    public float rychlost=10;
    public int uhlova_rychlost = 2000;

    public float min_uhol;
    public float max_uhol = 360;



    [Tooltip("cas po ktorom sa crepina sama znici")]
    public float cas_destroy = 3f;

    PlaySound ps;

    // Start is called before the first frame update
    void Start()
    {
        Transform bordel = GameObject.Find("bordel").transform;

        if (transform.Find("gramec") != null)
        {
            ps = transform.Find("gramec").GetComponent<PlaySound>();
            zahraj();
        }

        vzor = transform.Find("crepina").gameObject;



        // The loop makes pocet_crepin shards. Defaults 0..360 with 4 give 0, 90, 180 and 270.
        float rozdiel = (max_uhol-min_uhol) / pocet_crepin;
        for (int i = 0; i < pocet_crepin; i++)
        {
            float myangle = min_uhol + i * rozdiel;

            GameObject dialog = Instantiate(vzor, vzor.transform.position, vzor.transform.rotation);
            Vector2 dir = Quaternion.Euler(0, 0, myangle) * Vector3.right;

            // Random speed change between −0.6 and 0.2 of rychlost, cut to ints; with 10 the range
            // passed is −6..2, so a shard gets a speed of about 4 to 12.
            float rr = _moje.random_range((int)(rychlost*-0.6f), (int)(rychlost * 0.2f));

            Vector2 speedo_rb = Vector2.zero;
            // Needs a parent; without a Rigidbody on it the shards inherit no velocity.
            if (transform.parent.GetComponent<Rigidbody>() != null)
            {
                speedo_rb = transform.parent.GetComponent<Rigidbody>().velocity;
            }

            // A parent rising faster than 10 has its whole velocity cut to 30%, so (2,20) becomes
            // (0.6,6).
            if (speedo_rb.y > 10)
            {
                speedo_rb = speedo_rb * 0.3f;
            }


            // The Vector2 sum becomes a Vector3 with z 0, so shards stay in the play plane.
            dialog.GetComponent<Rigidbody>().velocity = dir * (rychlost + rr) + speedo_rb;
            dialog.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, _moje.random_range(uhlova_rychlost * -1, uhlova_rychlost));

            dialog.transform.parent = bordel;

            // Each shard starts its 1 s fade after cas_destroy plus a random −3..3 seconds and is
            // destroyed when the fade ends.
            LeanTween.alpha(dialog, 0, 1).setDelay(cas_destroy+_moje.random_range(-3, 3)).setDestroyOnComplete(true);
        }

        // Removed only after the loop, since every copy is instantiated from it.
        Destroy(vzor);
    }

    void zahraj()
    {
        List<string> zvuky = new List<string>();
        // The child names are the sound names passed to PlaySound.
        foreach (Transform child in transform.Find("gramec").transform)
        {
            zvuky.Add(child.name);
        }

        // gramec needs at least one child, or zvuky[ki] fails.
        int ki = _moje.random_range(0, zvuky.Count-1);

        ps.zahraj_shot(zvuky[ki]);
    }

}
