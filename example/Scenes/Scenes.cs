// The scenes of the game, built in code: only the objects that the scripts look up, with the
// components, tags and inspector values they expect, and blank placeholders for art and sound.
using UnityEngine;

namespace Example
{
	public static partial class Scenes
	{
		public static void RegisterAll()
		{
			Engine.RegisterScene("_menu", Menu);
			Engine.RegisterScene("_scene_medzi", Medzi);
			for (int i = 1; i <= 40; i++) Engine.RegisterScene("level" + i.ToString("000"), Level001);   // the scripts take the level from the name
			Engine.RegisterScene("chyba", () => { });
			Engine.RegisterScene("editor", Editor);
		}
	}
}
