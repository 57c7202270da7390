using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// On editacia: shows the editor's short messages, and leaves the editor through the preloaded
/// _scene_medzi the way _menu and _game do.
/// </summary>
public class save_load : MonoBehaviour {

	RectTransform zakrytie;
	GameObject info_load;
	Text info_txt;
	int cislo_spravy;
	AsyncOperation ao;

	void Start() {
		zakrytie = GameObject.Find("Canvas_zakrytie").transform.Find("zakrytie").GetComponent<RectTransform>();
		// Transform.Find najde aj skryty panel
		info_load = GameObject.Find("Canvas").transform.Find("info_load").gameObject;
		info_txt = info_load.transform.Find("info_txt").GetComponent<Text>();

		// medziscena sa nahrava hned, spusti sa az v spusti_nacitanu_scenu
		StartCoroutine(AsynchronousLoad("_scene_medzi"));
	}

	public void info_load_prid(string sprava) {
		cislo_spravy++;
		int moje_cislo = cislo_spravy;
		info_txt.text = sprava;
		info_load.SetActive(true);
		// po 2 s sa skryje, ak medzitym neprisla dalsia sprava a scena este stoji
		LeanTween.delayedCall(2f, delegate() {
			if (info_load != null && moje_cislo == cislo_spravy) {
				info_load.SetActive(false);
			}
		});
	}

	IEnumerator AsynchronousLoad(string scene) {
		yield return null;

		ao = SceneManager.LoadSceneAsync(scene);
		ao.allowSceneActivation = false;

		while (!ao.isDone) {
			yield return null;
		}
	}

	// stmavne a potom pusti medziscenu (ta nahra _menu.scena_po_medziscene)
	public void spusti_nacitanu_scenu() {
		LeanTween.alpha(zakrytie, 0, 0);
		zakrytie.gameObject.SetActive(true);
		LeanTween.alpha(zakrytie, 1, 0.5f).setOnComplete(delegate() {
			ao.allowSceneActivation = true;
		});
	}
}
