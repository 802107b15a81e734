// A plain stand-in of the Unity engine, not Unity itself: the components that the game's scripts use.
// Nothing is drawn and no sound is played; a played sound is only logged.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public static Camera main => Engine.objects
			.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) => Debug.Log("sound: " + (clip == null ? "none" : clip.name));
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
		internal override void Cloned() => material = new Material { color = material.color };
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public enum QueueMode { CompleteOthers = 0, PlayNow = 4 }

	public class AnimationState {
		public string name;
		public float speed = 1, length = 1;
		public WrapMode wrapMode;
		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	// One clip plays at a time; a cross-fade is a plain switch, but as the engine's blends in over time,
	// it leaves a clip that Play started in the same frame. A clip that does not loop stops after its
	// length, and a clip queued behind it then starts.
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState current, queued;
		float time;
		int playFrame = -1;

		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue(name, out AnimationState state)) {
					states[name] = state = new AnimationState { name = name };
				}
				return state;
			}
		}
		public bool isPlaying => current != null;
		public bool IsPlaying(string name) => current != null && current.name == name;

		public void Play(string animation) {
			Switch(animation);
			playFrame = Engine.frame;
		}
		public void CrossFade(string animation) {
			if (playFrame != Engine.frame) Switch(animation);
		}
		void Switch(string animation) {
			AnimationState state = this[animation];
			if (state != current) {
				time = 0;
			}
			current = state;
			queued = null;
		}
		public AnimationState PlayQueued(string animation, QueueMode queue) {
			if (queue == QueueMode.PlayNow || current == null) {
				Play(animation);
			} else {
				queued = this[animation];
			}
			return this[animation];
		}
		public void Stop() => current = queued = null;

		internal void Advance(float deltaTime) {
			if (current == null) return;
			time += deltaTime * Math.Abs(current.speed);
			if (current.wrapMode != WrapMode.Loop && time >= current.length) {
				AnimationState next = queued;
				Stop();
				if (next != null) Play(next.name);
			}
		}
		internal override void Cloned() => states = states.ToDictionary(s => s.Key, s => s.Value.Copy());
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public bool useGravity = true, isKinematic;
		public Vector3 velocity;
		public void AddForce(Vector3 force) => velocity = velocity + force / mass * Time.deltaTime;
	}

	// Boxes aligned with the world axes: centre and size times the object's scale.
	public class Collider : Component {
		public bool enabled = true, isTrigger;
		public Vector3 center, size = new Vector3(1, 1, 1);
	}

	public class BoxCollider : Collider { }

	public class MeshCollider : Collider { }

	public class CharacterController : Collider {
		float fallSpeed;
		public CharacterController() { size = new Vector3(1, 2, 1); }
		public void Move(Vector3 motion) {
			Vector3 p = transform.position + motion;
			transform.position = new Vector3(p.x, Math.Max(p.y, 0), p.z);
		}
		public void SimpleMove(Vector3 speed) {
			fallSpeed = transform.position.y > 0 ? fallSpeed - 9.81f * Time.deltaTime : 0;
			Move(new Vector3(speed.x, fallSpeed, speed.z) * Time.deltaTime);
		}
	}
}
