// Stand-in for the engine's Resources: reads the game's Resources folder copied beside the build. Text and
// .bytes files load as TextAsset, PNG images as Texture2D (their size), sound files as AudioClip; what is
// missing loads as null, as in Unity.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine {
	public sealed class TextAsset : Object {
		public byte[] bytes { get; internal set; }
		public string text { get { return new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF'); } }
	}

	public class AsyncOperation : YieldInstruction {
		public bool isDone { get { return true; } }
	}
	public sealed class ResourceRequest : AsyncOperation {
		public Object asset { get; internal set; }
	}

	public static class Resources {
		static readonly string[] textFiles = { ".txt", ".csv", ".json", ".xml", ".bytes" }, images = { ".png" }, sounds = { ".wav", ".ogg", ".mp3" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return new ResourceRequest { asset = Load(path, typeof(T)) }; }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

		static Object Load(string path, Type type) {
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			foreach (var file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f, StringComparer.Ordinal)) {
				var ext = Path.GetExtension(file).ToLowerInvariant();
				Object asset = null;
				if (textFiles.Contains(ext)) asset = new TextAsset { bytes = File.ReadAllBytes(file) };
				else if (images.Contains(ext)) {
					var b = File.ReadAllBytes(file);
					asset = new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
				}
				else if (sounds.Contains(ext)) asset = new AudioClip();
				if (asset != null && type.IsInstanceOfType(asset)) { asset.name = Path.GetFileName(path); return asset; }
			}
			return null;
		}
	}
}
