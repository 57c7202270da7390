/*
 * Plays a random hit sound when this limb touches a collider whose tag is in tagy. It does so only
 * while move_controller_script reports spadnuty true and vstavanie false. The collision's relative
 * speed must exceed rychlost_buchnutia, and more than min_cas seconds must have passed since the
 * last sound.
 */
using UnityEngine;

public class kolizia_zvuk_hit_koncatina : MonoBehaviour
{

    PlaySound ps;

    public string[] tagy;
    public string[] zvuky_string;

    public  float rychlost_buchnutia = 1;
    public float min_cas = 0.1f;
    private float cas_posledneho_hrania;

    private move_controller_script mcs;

    // Start is called before the first frame update
    void Start()
    {
        // The PlaySound is reached through the path head/gramec from this object's parent.
        ps = transform.parent.Find("head/gramec").GetComponent<PlaySound>();
        mcs = GameObject.Find("ragdoll_panko").GetComponent<move_controller_script>();
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so this adds up the seconds since
        // the last sound.
        cas_posledneho_hrania += Time.deltaTime;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (move_controller_script.spadnuty==true && move_controller_script.vstavanie==false){
        foreach (string tag in tagy)
        {
            foreach (ContactPoint contact in collision.contacts)
            {

                if (contact.otherCollider.tag == tag)
                { 
                
                    if (collision.relativeVelocity.magnitude>rychlost_buchnutia)
                    {
                        if (cas_posledneho_hrania> min_cas)
                        {
                                zahraj();
                                // Resetting after the first match stops the other matching
                                // contacts of the same collision from playing.
                                cas_posledneho_hrania=0;
                        }
                    }

                
                }
            }
        }
        }
    }
    

    void zahraj(){

        // Only results 1, 2 and 3 play a sound, using entries 0 to 2; any other result plays
        // nothing.
        int cislo_zvuku=_moje.random_range(1,zvuky_string.Length);
 
        if (cislo_zvuku==1)
            {
                ps.zahraj_shot(zvuky_string[0]);
            }
        if (cislo_zvuku==2)
            {
                ps.zahraj_shot(zvuky_string[1]);
            }
        if (cislo_zvuku==3)
            {
                ps.zahraj_shot(zvuky_string[2]);
            }


    }


}
