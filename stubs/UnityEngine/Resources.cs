// Stand-in for the Unity engine, which can't run here: assets read for real from disk. Audio lies as
// .wav files under Assets/Resources/ of the working directory; each becomes an AudioClip named by
// its file name without the extension, its length taken from the WAV header.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		private static string Root { get { return Path.Combine(Directory.GetCurrentDirectory(), "Assets", "Resources"); } }

		/// <summary>The asset at path, without its extension; null when there is none of that type.</summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(Root, path + ".wav");
			return typeof(T).IsAssignableFrom(typeof(AudioClip)) && File.Exists(file) ? (T)(Object)ReadWav(file) : null;
		}

		public static Object[] LoadAll(string path)
		{
			return LoadAll(path, typeof(Object));
		}

		/// <summary>Every asset of the type in the folder and its subfolders; a missing folder gives none.</summary>
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(Root, path);
			if (!Directory.Exists(folder) || !systemTypeInstance.IsAssignableFrom(typeof(AudioClip))) return new Object[0];
			return Directory.GetFiles(folder, "*.wav", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
				.Select(ReadWav).Where(clip => clip != null).ToArray<Object>();
		}

		/// <summary>Loaded clips hold no sample data here, so nothing is left to free.</summary>
		public static void UnloadUnusedAssets() { }

		/// <summary>Reads a RIFF WAVE file's header: its length is the data size over the byte rate.
		/// A file that is not a WAVE file gives null.</summary>
		internal static AudioClip ReadWav(string file)
		{
			using (var reader = new BinaryReader(File.OpenRead(file)))
			{
				Stream stream = reader.BaseStream;
				if (stream.Length < 12 || Tag(reader) != "RIFF" || reader.ReadInt32() < 0 || Tag(reader) != "WAVE") return null;
				int byteRate = 0;
				while (stream.Position + 8 <= stream.Length)
				{
					string chunk = Tag(reader);
					int size = reader.ReadInt32();
					long next = stream.Position + size + (size & 1);
					if (chunk == "fmt " && size >= 12)
					{
						stream.Position += 8;
						byteRate = reader.ReadInt32();
					}
					else if (chunk == "data" && byteRate > 0)
					{
						return new AudioClip(Path.GetFileNameWithoutExtension(file), size / (float)byteRate);
					}
					stream.Position = next;
				}
				return null;
			}
		}

		private static string Tag(BinaryReader reader) { return Encoding.ASCII.GetString(reader.ReadBytes(4)); }
	}

	/// <summary>Reads a file:// URL at once, so it is done as soon as it is made.</summary>
	public class WWW : IDisposable
	{
		private readonly string FilePath;

		public WWW(string url) { FilePath = new Uri(url).LocalPath; }

		public bool isDone { get { return true; } }

		/// <summary>A .wav file is no asset bundle.</summary>
		public AssetBundle assetBundle { get { return null; } }

		public AudioClip GetAudioClip(bool threeD, bool stream)
		{
			return File.Exists(FilePath) ? Resources.ReadWav(FilePath) : null;
		}

		public void Dispose() { }
	}

	public class AssetBundle : Object
	{
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}
