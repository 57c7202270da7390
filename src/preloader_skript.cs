/*
 * Fills a loading bar on a timer and, once the bar passes 0.2, loads the scene named in
 * _menu.scena_po_medziscene in the background. It switches to that scene only when both the load
 * and the bar are complete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class preloader_skript : MonoBehaviour
{
    private bool spustene;
    private Image bar;
    private float progress_fake;
    private float progress;
    private float progress_zobrazeny;
    private float akoze_nahrava_do = 0.2f;

    void Start()
    {
        _game.spusti_hru();

        spustene = false;

        bar = GameObject.Find("Canvas/bar").GetComponent<Image>();
    }

    void Update()
    {   
        if(spustene == false && bar.fillAmount > akoze_nahrava_do){
            spustene = true;
            StartCoroutine(AsynchronousLoad(_menu.scena_po_medziscene));
        }

        // Fake progress grows by 0.5 per second. The bar is therefore full after about two
        // seconds, and loading starts after about 0.4 s.
        progress_fake += Time.deltaTime * 0.5f;
        progress_zobrazeny = progress_fake;
        
        // When real progress lags behind the timer, the bar shows the real value instead, but only
        // above 0.2, so it does not drop back toward zero as loading begins.
        if(progress < progress_fake && progress > akoze_nahrava_do){
            progress_zobrazeny = progress;
        }

        bar.fillAmount = progress_zobrazeny;
    }


    IEnumerator AsynchronousLoad(string scene)
    {   
        yield return null;
        AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
        // With activation disabled, progress stops at 0.9; dividing by 0.9 maps that to a full 1.
        ao.allowSceneActivation = false;
        while (!ao.isDone)
        {   
            progress = Mathf.Clamp01(ao.progress / 0.9f);

            if(ao.progress == 0.9f && progress_zobrazeny >= 1){
                ao.allowSceneActivation = true;
            }

            yield return null;
        }
    }
}
