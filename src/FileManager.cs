using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

/// <summary>
/// Keeps each saved object in its own JSON file under the persistent data path, with every
/// instance field written (private ones and auto-property backing fields too) and no properties.
/// </summary>
public static class FileManager {

	static readonly JsonSerializerSettings settings = new JsonSerializerSettings {
		ContractResolver = new FieldsResolver(),
		ObjectCreationHandling = ObjectCreationHandling.Replace,
		Formatting = Formatting.Indented,
	};

	/// <summary>
	/// Returns default(T) when nothing is saved under key.
	/// </summary>
	public static T Load<T>(string key) {
		string path = FilePath(key);
		if (!File.Exists(path)) return default(T);
		return JsonConvert.DeserializeObject<T>(File.ReadAllText(path), settings);
	}

	public static void Save(string key, object obj) {
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(FilePath(key), JsonConvert.SerializeObject(obj, settings));
	}

	static string FilePath(string key) {
		return Path.Combine(Application.persistentDataPath, key + ".json");
	}

	class FieldsResolver : DefaultContractResolver {
		protected override List<MemberInfo> GetSerializableMembers(Type objectType) {
			var members = new List<MemberInfo>();
			for (Type t = objectType; t != null && t != typeof(object); t = t.BaseType) {
				members.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			}
			return members;
		}

		protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization) {
			JsonProperty property = base.CreateProperty(member, memberSerialization);
			property.Readable = true;
			property.Writable = true;
			return property;
		}
	}
}
