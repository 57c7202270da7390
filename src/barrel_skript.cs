/*
 * Makes a barrel heat up and explode. Heating starts when it tips past 80 degrees or touches a
 * trigger named "tlakovka…": it tints red over 2 s, gets alternating torque kicks, and then
 * vybuchni frees its vybuch01 particle child under "bordel" and destroys the barrel.
 */
using UnityEngine;

public class barrel_skript : MonoBehaviour
{
    Rigidbody rb;
    bool zahrievanie_zapnute;
    float casovacik;
    float smerko = 1;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        // eulerAngles gives 0..360, so this maps z into −180..180; 350 becomes −10, and past 80
        // either way counts as tipped over.
        float testik = transform.rotation.eulerAngles.z;
        if (testik > 180)
        {
            testik = testik - 360;
        }
        if (testik < -180)
        {
            testik = testik + 360f;
        }

        if (Mathf.Abs(testik) > 80 && zahrievanie_zapnute == false)
        {
            zahrievanie_zapnute = true;
            zapni_zahrievanie();
        }

        if (zahrievanie_zapnute == true)
        {
            casovacik += Time.deltaTime;
            if (casovacik > 0.15f)
            {
                casovacik = 0;
                // Every 0.15 s a torque of 20..80 is applied with a sign that flips each time, so
                // the barrel rattles back and forth.
                rb.AddTorque(new Vector3(0, 0, _moje.random_range(20, 80) * smerko));
                smerko *= -1;
            }
        }

    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.name.IndexOf("tlakovka") == 0)
        {
            zahrievanie_zapnute = true;
            zapni_zahrievanie();
        }
    }

    void zapni_zahrievanie()
    {
        LeanTween.color(gameObject, new Color32(255, 0, 0, 255), 2);
        LeanTween.delayedCall(2, () =>
        {
            vybuchni();
        });

    }
    void vybuchni()
    {
        // The delayed call can fire after the barrel is gone or after vybuch01 has already been
        // moved out, so it returns in those cases.
        if (this==null || gameObject==null || transform.Find("vybuch01") == null) return;

        GameObject particle = transform.Find("vybuch01").gameObject;
        // Moved under "bordel" before Destroy so the explosion isn't destroyed along with the
        // barrel.
        particle.transform.parent = GameObject.Find("bordel").transform;
        particle.SetActive(true);

        Destroy(gameObject);
    }
}
