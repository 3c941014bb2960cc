// Stand-in for Unity: animation and audio that keep time (nothing is drawn or heard), materials, textures,
// meshes, cameras, texts, WWW for local files, and the immediate-mode GUI, whose drawing is kept for the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
	}

	public class AnimationState
	{
		public string name { get; internal set; }
		public AnimationClip clip { get; internal set; }
		public float speed = 1;
		public float time;
		// true while the state plays
		public bool enabled;
	}

	// clips by name; a clip stops after its length unless it loops
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { name = newName, clip = clip });
		}

		public bool Play()
		{
			if (clip == null) return false;
			AnimationState state = states.Find(s => s.clip == clip);
			if (state == null) AddClip(clip, clip.name);
			return Play(state == null ? clip.name : state.name);
		}

		// plays the clip and stops the others; a clip already playing goes on
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState other in states)
				if (other != state) Stop(other);
			state.enabled = true;
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }

		public void Stop() { states.ForEach(Stop); }
		public void Stop(string name)
		{
			AnimationState state = this[name];
			if (state != null) Stop(state);
		}
		static void Stop(AnimationState state)
		{
			state.enabled = false;
			state.time = 0;
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.enabled;
		}
		public bool isPlaying { get { return states.Exists(s => s.enabled); } }

		public void Rewind() { states.ForEach(s => s.time = 0); }

		internal override void OnAwake()
		{
			if (playAutomatically) Play();
		}

		internal void Advance(float dt)
		{
			if (!enabled) return;
			foreach (AnimationState state in states)
			{
				if (!state.enabled) continue;
				state.time += dt * state.speed;
				float length = state.clip.length;
				if (state.time < length) continue;
				if (wrapMode != WrapMode.Loop) Stop(state);
				else if (length > 0) state.time %= length;
			}
		}

		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			base.CopyFrom(source, map);
			states = ((Animation)source).states.ConvertAll(s => new AnimationState { name = s.name, clip = s.clip, speed = s.speed });
		}
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
		public static float volume { get; set; }
	}

	// plays in unscaled time, from Play until the clip's length unless it loops
	public class AudioSource : Behaviour
	{
		float position;
		bool playing, oneShotObject;
		List<float> oneShots = new List<float>();
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public bool playOnAwake = true;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			position = 0;
		}

		public void Stop()
		{
			playing = false;
			position = 0;
		}

		// over whatever plays, without stopping it
		public void PlayOneShot(AudioClip clip)
		{
			if (clip == null) Debug.LogError("PlayOneShot was called with a null AudioClip.");
			else oneShots.Add(clip.length);
		}

		// a new object "One shot audio" plays the clip there and goes when it ends
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1.0f)
		{
			if (clip == null)
			{
				Debug.LogError("PlayClipAtPoint was called with a null AudioClip.");
				return;
			}
			var go = new GameObject("One shot audio");
			go.transform.position = position;
			var source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.oneShotObject = true;
			source.Play();
		}

		internal override void OnAwake()
		{
			if (playOnAwake) Play();
		}

		internal void Advance(float dt)
		{
			if (AudioListener.pause) return;
			dt *= pitch;
			for (int i = 0; i < oneShots.Count; i++) oneShots[i] -= dt;
			oneShots.RemoveAll(left => left <= 0);
			if (!playing) return;
			position += dt;
			if (position < clip.length) return;
			if (loop && clip.length > 0) position %= clip.length;
			else
			{
				Stop();
				if (oneShotObject) Destroy(gameObject);
			}
		}

		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			base.CopyFrom(source, map);
			oneShots = new List<float>();
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat { DXT5 = 12 }

	public class Texture2D : Texture
	{
		byte[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.DXT5, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}

		internal void Load(int width, int height, byte[] rgba)
		{
			this.width = width;
			this.height = height;
			pixels = rgba;
		}
	}

	// a file:// URL, read at once
	public class WWW
	{
		byte[] data;

		public WWW(string url)
		{
			const string scheme = "file://";
			string path = url.StartsWith(scheme) ? url.Substring(scheme.Length) : null;
			if (path != null && File.Exists(path)) data = File.ReadAllBytes(path);
			else Debug.LogError("WWW: couldn't open " + url);
		}

		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (data == null) return;
			StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			tex.Load(image.Width, image.Height, image.Data);
		}

		public void Dispose() { data = null; }
	}

	public class Material : Object
	{
		internal Renderer owner;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;

		// the renderer's own copy of its shared material, made on first use, as in Unity
		public Material material
		{
			get
			{
				if (sharedMaterial == null || sharedMaterial.owner != this)
				{
					Material shared = sharedMaterial ?? new Material();
					sharedMaterial = new Material { name = shared.name + " (Instance)", owner = this, mainTexture = shared.mainTexture, mainTextureOffset = shared.mainTextureOffset };
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Mesh : Object
	{
		Vector3[] vertexArray = new Vector3[0], normalArray = new Vector3[0];
		internal MeshFilter owner;
		internal Vector3 boundsMin, boundsMax;

		public Vector3[] vertices { get { return (Vector3[])vertexArray.Clone(); } set { vertexArray = (Vector3[])value.Clone(); } }
		public Vector3[] normals { get { return (Vector3[])normalArray.Clone(); } set { normalArray = (Vector3[])value.Clone(); } }
		public int vertexCount { get { return vertexArray.Length; } }

		public void RecalculateBounds()
		{
			boundsMin = boundsMax = vertexArray.Length > 0 ? vertexArray[0] : Vector3.zero;
			foreach (Vector3 v in vertexArray)
			{
				boundsMin = new Vector3(Math.Min(boundsMin.x, v.x), Math.Min(boundsMin.y, v.y), Math.Min(boundsMin.z, v.z));
				boundsMax = new Vector3(Math.Max(boundsMax.x, v.x), Math.Max(boundsMax.y, v.y), Math.Max(boundsMax.z, v.z));
			}
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;

		// the filter's own copy of sharedMesh, made on first use, as in Unity
		public Mesh mesh
		{
			get
			{
				if (sharedMesh != null && sharedMesh.owner != this)
					sharedMesh = new Mesh { name = sharedMesh.name + " Instance", owner = this, vertices = sharedMesh.vertices, normals = sharedMesh.normals };
				return sharedMesh;
			}
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect = (float)Screen.width / Screen.height;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	[Serializable]
	public class GUIStyle
	{
		public int fontSize { get; set; }
	}

	// nothing is rendered: what is drawn is kept in Engine.Drawn, and a click the example made turns the next
	// Button or Toggle of that text
	public static class GUI
	{
		// groups only place what they hold, and nothing is placed here
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }

		public static void Box(Rect position, string text, GUIStyle style)
		{
			if (text != "") Engine.Drawn.Add("box: " + text);
		}

		public static void Label(Rect position, string text, GUIStyle style) { Engine.Drawn.Add("label: " + text); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.Drawn.Add("button: " + text);
			return Engine.clicks.Remove(text);
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			Engine.Drawn.Add("toggle: [" + (value ? "x" : " ") + "] " + text);
			return Engine.clicks.Remove(text) ? !value : value;
		}
	}
}
