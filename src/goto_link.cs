/*
 * When the element is pressed, logs the link field and passes it to openWindow, which is imported
 * from the "__Internal" plugin library.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class goto_link : MonoBehaviour, IPointerDownHandler {
		[System.Runtime.InteropServices.DllImport("__Internal",EntryPoint="openWindow")]
		private static extern void openWindow(string url);
		
		public string link = "http://studio.example";
		
		public void OnPointerDown(PointerEventData eventData) {
			OpenLinkJSPlugin(link);
			}// *** OnPointerDown ***

		public void OpenLinkJSPlugin(string urlcko) {
			print("goto_link:   " + urlcko);
			openWindow(urlcko);
			}// *** OpenLinkJSPlugin ***
		}// *** class ***
