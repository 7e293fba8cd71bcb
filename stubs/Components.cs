// Stand-in for the Unity engine's components and assets that the scripts in src/ use: each keeps
// the state the scripts set, so that it can be read back. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component { }

	public class Collision
	{
		public Transform transform { get; internal set; }
	}

	public class Rigidbody : Component
	{
		// The host moves the object by this much a second, each physics step.
		public Vector3 velocity;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first live camera on an object tagged "MainCamera".</summary>
		public static Camera main => Engine.scene.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.camera)?.camera;

		// The ray is not traced: the host's click already names the object under the pointer.
		public Ray ScreenPointToRay(Vector3 position) => new Ray();
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
	}

	public class AudioClip : Object { }

	public class AnimationClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		/// <summary>Every clip played, in order.</summary>
		public List<AudioClip> played = new List<AudioClip>();

		public void Play() => played.Add(clip);
		public void PlayOneShot(AudioClip oneShot) => played.Add(oneShot);

		internal override Component Copy()
		{
			AudioSource copy = (AudioSource)base.Copy();
			copy.played = new List<AudioClip>();
			return copy;
		}
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : null;

		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip };

		/// <summary>A name with no clip plays nothing.</summary>
		public bool Play(string name)
		{
			if (!states.ContainsKey(name)) return false;
			playing = name;
			return true;
		}

		public void Stop(string name)
		{
			if (playing == name) playing = null;
		}

		public bool IsPlaying(string name) => playing == name;

		internal override Component Copy()
		{
			Animation copy = (Animation)base.Copy();
			copy.states = new Dictionary<string, AnimationState>(states);
			return copy;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
