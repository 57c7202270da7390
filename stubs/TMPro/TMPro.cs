// Stand-in for TextMesh Pro: texts (UI and world-space) that hold their text and colour.
using UnityEngine.UI;

namespace TMPro
{
	public abstract class TMP_Text : MaskableGraphic
	{
		public string text { get; set; } = "";
	}

	public class TextMeshProUGUI : TMP_Text { }

	public class TextMeshPro : TMP_Text { }
}
