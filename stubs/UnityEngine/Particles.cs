// Stand-in for Unity's ParticleSystem: it keeps its playing state for its duration (scaled time) and emits nothing.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public struct MainModule
		{
			readonly ParticleSystem ps;
			internal MainModule(ParticleSystem ps) { this.ps = ps; }
			public float duration { get { return ps._duration; } set { ps._duration = value; } }
			public bool loop { get { return ps._loop; } set { ps._loop = value; } }
		}

		float _duration = 5f;
		bool _loop = true;
		[System.NonSerialized] bool playing;
		[System.NonSerialized] float startedAt;
		// how many times Play started this system (host evidence)
		[System.NonSerialized] public int playCount;

		public MainModule main { get { return new MainModule(this); } }
		public bool isPlaying { get { return playing && (_loop || Time.time - startedAt < _duration); } }

		public void Play(bool withChildren = true)
		{
			foreach (var ps in Systems(withChildren))
			{
				if (!ps.gameObject.activeInHierarchy || ps.isPlaying) continue;
				ps.playing = true;
				ps.startedAt = Time.time;
				ps.playCount++;
			}
		}

		ParticleSystem[] Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
	}
}
