using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On Canvas/levelky/levs. The pages are the children of lev_btns, four levels each, page 0 first.
/// A page is shown by sliding lev_btns so that page sits where levs is; every page stays active,
/// because _menu finds buttons on other pages by path (GameObject.Find skips inactive objects).
/// </summary>
public class ScrollSnapRect : MonoBehaviour {

	public GameObject prevButton; // sipka na predoslu stranu
	public GameObject nextButton; // sipka na dalsiu stranu

	private int strana;

	// sipky listuju o stranu
	void Start() {
		prevButton.GetComponent<Button>().onClick.AddListener(PreviousScreen);
		nextButton.GetComponent<Button>().onClick.AddListener(NextScreen);
	}

	public void PreviousScreen() { SetPage(strana - 1); nastav_sipky(); }
	public void NextScreen() { SetPage(strana + 1); nastav_sipky(); }

	public void SetPage(int nova_strana) {
		Transform lev_btns = transform.Find("lev_btns");
		strana = Mathf.Clamp(nova_strana, 0, lev_btns.childCount - 1);
		Transform stranka = lev_btns.GetChild(strana);
		lev_btns.localPosition = new Vector3(-stranka.localPosition.x, lev_btns.localPosition.y, lev_btns.localPosition.z);
	}

	// sipka sa ukaze len ak je kam ist
	public void nastav_sipky() {
		int pocet_stran = transform.Find("lev_btns").childCount;
		prevButton.SetActive(strana > 0);
		nextButton.SetActive(strana < pocet_stran - 1);
	}
}
