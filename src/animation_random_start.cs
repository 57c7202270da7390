/*
 * Starts the object's Animation after a random delay of up to one clip length, so copies of the
 * object play out of step.
 */
using UnityEngine;

public class animation_random_start : MonoBehaviour
{
    void Start()
    {
        Animation anim = GetComponent<Animation>();

        float rr = anim.clip.length * Random.Range(0f, 1f);
        LeanTween.delayedCall(rr, () =>
        {
            if (anim != null) anim.Play();
        });
    }

}
