// Stands in for the Unity engine, which can't run here, and for the webcam, a device: the
// components that the scripts use, done plainly. Nothing is drawn.
using System;
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera");

		/// <summary>
		/// A camera looking along z with 60 degrees of view on a 640 x 480 screen; z is the distance.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float h = p.z * (float)Math.Tan(Math.PI / 6);
			return transform.position + new Vector3((p.x / 320 - 1) * h * 4 / 3, (p.y / 240 - 1) * h, p.z);
		}
	}

	public class Texture {
	}

	public sealed class WebCamTexture : Texture {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Engine.Log("webcam started");
		}

		public void Stop() {
			isPlaying = false;
			Engine.Log("webcam stopped");
		}
	}

	public sealed class Material {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Collider : Component {
	}

	public sealed class RectTransform : Component {
		public Vector2 offsetMin;
	}

	public sealed class ParticleSystem : Component {
		public float startSize = 1;
		public int particleCount { get; private set; }

		public void Emit(int count) {
			particleCount += count;
		}
	}
}

namespace UnityEngine.UI {
	public class Button : Behaviour {
		public bool interactable = true;
	}
}
