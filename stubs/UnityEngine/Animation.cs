// Stand-in for Unity's animation (Animator, AnimatorStateInfo, legacy Animation, AnimationClip): they record their state and animate nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		// the state's short name, or its full path on the base layer
		public bool IsName(string name) { return state != null && (name == state || name == "Base Layer." + state); }
	}

	// No controller runs here: Play switches state at once (so there are never transitions) and parameters only are remembered.
	public class Animator : Behaviour
	{
		public string currentStateName = ""; // host: the controller's default state, and what Play set
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly HashSet<string> triggers = new HashSet<string>();

		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { currentStateName = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(currentStateName); }
		public bool IsInTransition(int layer) { return false; }

		public void SetTrigger(string name) { triggers.Add(name); }
		public void ResetTrigger(string name) { triggers.Remove(name); }
		public void SetFloat(string name, float value) { floats[name] = value; }

		internal override void EngineCloned(Component original)
		{
			var o = (Animator)original;
			foreach (var p in o.floats) floats[p.Key] = p.Value;
			triggers.UnionWith(o.triggers);
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length; // host: seconds
	}

	// Legacy Animation: Play runs the clip for its length in scaled time (forever when looping).
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		[System.NonSerialized] bool playing;
		[System.NonSerialized] float startedAt;

		public bool Play()
		{
			if (clip == null) return false;
			playing = true;
			startedAt = Time.time;
			return true;
		}
		public bool isPlaying
		{
			get { return playing && clip != null && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever || Time.time - startedAt < clip.length); }
		}
	}
}
