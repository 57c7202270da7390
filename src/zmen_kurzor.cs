/*
 * While aktivovane is true, forwards UI pointer enter and exit events to the set_cursor component
 * on the main camera.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class zmen_kurzor : MonoBehaviour, IPointerEnterHandler,IPointerExitHandler,IEventSystemHandler
{
	public bool aktivovane=true;
	
	
	public void OnPointerEnter (PointerEventData eventData)
	{

		if(aktivovane==true)
		{
		Camera.main.GetComponent<set_cursor>().OnMouseEnter();
		}
	}


	public void OnPointerExit (PointerEventData eventData)
	{
		
		if(aktivovane==true)
		{
		Camera.main.GetComponent<set_cursor>().OnMouseExit();
		}
	}
	
	
}
