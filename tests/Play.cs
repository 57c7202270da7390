// What every test starts from: a fresh player with its own saved prefs, the example's scenes and
// loop, and the printed output caught.
using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public abstract class Play : IDisposable
	{
		readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N"));
		readonly TextWriter console = Console.Out;
		protected readonly StringWriter output = new StringWriter();

		protected Play()
		{
			Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
			Console.SetOut(output);
		}

		/// <summary>A new run of the game (as a new process), starting in a scene.</summary>
		protected void Start(string scene = "_menu") { Host.Start(scene); }
		protected void Do(params string[] lines) { foreach (var l in lines) Host.Execute(l); }
		protected static GameObject Find(string path) { return Host.Find(path); }
		protected static string Show(string path) { return Host.Show(Host.Find(path)); }
		protected string Out { get { return output.ToString(); } }
		protected static T Get<T>(string path) where T : Component { return Find(path).GetComponent<T>(); }
		protected static bool On(string path) { return Find(path) != null && Find(path).activeInHierarchy; }
		protected static string Text(string path) { return Get<TMPro.TMP_Text>(path).text; }

		public void Dispose()
		{
			Console.SetOut(console);
			File.Delete(prefs);
		}
	}
}
