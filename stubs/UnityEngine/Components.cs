// Stand-in for the Unity engine (UnityEngine): the built-in components and small types the
// project's scripts use. Nothing is heard or drawn; a physics engine is not rebuilt: the ground
// is the plane y = 0, and contacts are delivered by the host (Host.Contact).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Collider : Component
	{
	}

	public class CharacterController : Collider
	{
		// whether the last Move ended on the ground
		public bool isGrounded;

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0f;
			if (isGrounded) {
				p.y = 0f;
			}
			transform.position = p;
		}
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> _states = new List<AnimationState>();
		string _playing;

		// the state of a clip, added when the host first names it
		public AnimationState this[string name] {
			get {
				AnimationState state = _states.Find(s => s.name == name);
				if (state == null) {
					state = new AnimationState { name = name };
					_states.Add(state);
				}
				return state;
			}
		}

		public IEnumerator GetEnumerator() { return _states.GetEnumerator(); }
		public void Play() { _playing = _states.Count > 0 ? _states[0].name : ""; }
		public void Play(string animation) { _playing = animation; }
		public bool IsPlaying(string animation) { return _playing == animation; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame
	{
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
