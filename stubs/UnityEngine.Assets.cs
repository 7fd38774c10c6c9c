// Stand-in for Unity's assets (UnityEngine): Resources.Load over the game's Resources folder, and
// the text, texture, sprite and material assets that it gives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, Object> handedOver = new Dictionary<string, Object> ();

		// The host hands over assets that are built in memory, such as prefabs; they leave the scene.
		public static void Add (string path, GameObject prefab)
		{
			prefab.RemoveFromScene ();
			handedOver [path] = prefab;
		}

		public static Object Load (string path) { return Load (path, typeof (Object)); }

		// The asset whose path without extension matches, if it is of the type asked; else null.
		public static Object Load (string path, Type type)
		{
			Object asset;
			if (!handedOver.TryGetValue (path, out asset))
				asset = Files (Path.GetDirectoryName (path), Path.GetFileName (path)).Select (Read).FirstOrDefault ();
			return type.IsInstanceOfType (asset) ? asset : null;
		}

		// Every asset in the folder that is of the type asked, as a plain Object[].
		public static Object[] LoadAll (string path, Type type)
		{
			return Files (path, "*").Select (Read).Where (type.IsInstanceOfType).ToArray ();
		}

		static IEnumerable<string> Files (string folder, string name)
		{
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources", folder);
			return Directory.Exists (dir) ? Directory.GetFiles (dir, name + ".*") : new string[0];
		}

		static Object Read (string file)
		{
			string name = Path.GetFileNameWithoutExtension (file);
			switch (Path.GetExtension (file)) {
			case ".png":
				// A PNG's size stands in its header, big-endian, at bytes 16 and 20.
				byte[] png = File.ReadAllBytes (file);
				return new Texture2D { name = name, width = BigEndian (png, 16), height = BigEndian (png, 20) };
			case ".mat":
				return new Material { name = name };
			default:
				return new TextAsset { name = name, text = File.ReadAllText (file) };
			}
		}

		static int BigEndian (byte[] data, int at)
		{
			return data [at] << 24 | data [at + 1] << 16 | data [at + 2] << 8 | data [at + 3];
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, name = texture.name };
		}
	}
}
