// Stand-in for the Unity engine: cameras, renderers, materials and audio keep their state only;
// there is no renderer and no sound device.
namespace UnityEngine
{
	public class Camera : Behaviour { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class MeshRenderer : Renderer
	{
		public Material[] materials = new Material[0];
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool ignoreListenerVolume;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		/// <summary>A one-shot sound; with no sound device nothing is kept of it.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}
}
