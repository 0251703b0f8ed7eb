// Stand-in for the Unity engine: blank textures and fonts, audio clips with a length, an audio
// source that "plays" for the clip's length of game time, and Resources.Load.
namespace UnityEngine
{
	public class Texture : Object { }

	/// <summary>Blank: only a name.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	public sealed class AudioClip : Object
	{
		int samples, frequency;
		AudioClip() { }
		public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
		}
	}

	/// <summary>isPlaying is true for the clip's length of game time after Play.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		double start;
		bool spielt;
		public void Play() { start = Host.zeit; spielt = clip != null; }
		public void Stop() { spielt = false; }
		public bool isPlaying { get { return spielt && clip != null && Host.zeit < start + clip.length; } }
	}

	public static class Resources
	{
		/// <summary>A blank texture named after the last part of the path.</summary>
		public static Object Load(string path)
		{
			return new Texture2D(8, 8) { name = path.Substring(path.LastIndexOf('/') + 1) };
		}
	}
}
