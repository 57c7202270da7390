/*
 * Shows one of three child backgrounds based on the current level number; level 0 leaves them as
 * they are set in the scene.
 */
using UnityEngine;

public class pozadie_skript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {   
        if(_menu.hrana_levelka == 0){
            return;
        }

        // pozadie01 is not touched here, so it keeps its scene state unless a rule below hides it.
        transform.Find("pozadie02").gameObject.SetActive(false);
        transform.Find("pozadie03").gameObject.SetActive(false);
        if(_menu.hrana_levelka % 4 == 0){
            transform.Find("pozadie02").gameObject.SetActive(true);
            transform.Find("pozadie01").gameObject.SetActive(false);
            transform.Find("pozadie03").gameObject.SetActive(false);
        }

        // This check comes after the multiple-of-4 rule, so level 20 ends with pozadie03 rather
        // than pozadie02.
        if(_menu.hrana_levelka == 13 || _menu.hrana_levelka == 20){
            transform.Find("pozadie03").gameObject.SetActive(true);
            transform.Find("pozadie01").gameObject.SetActive(false);
            transform.Find("pozadie02").gameObject.SetActive(false);
        }
    }
}
