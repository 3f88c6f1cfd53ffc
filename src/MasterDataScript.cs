using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Ralsafen.Data.Model.Master;

/// <summary>
/// Loads the master tables from Resources/CSV: one file per table, a header row of field names,
/// then one comma-separated row per entry ("\n" in a cell is a line break).
/// </summary>
public static class MasterDataScript {

	public static bool isLoaded;

	public static void LoadCSV() {
		Load<Music>("music");
		Load<Shop>("shop");
		Load<Kinsho>("kinsho");
		Load<Kankyo>("kankyo");
		Load<Eiyo>("eiyo");
		Load<Shimeji>("shimeji");
		isLoaded = true;
	}

	static void Load<T>(string name) where T : MasterTable<T>, new() {
		var lines = Resources.Load<TextAsset>("CSV/" + name).text.Replace("\r", string.Empty).Split('\n');
		var fields = lines[0].Split(',').Select(f => typeof(T).GetField(f)).ToArray();
		var rows = new List<T>();
		foreach (var line in lines.Skip(1).Where(l => l != string.Empty)) {
			var cells = line.Split(',');
			var row = new T();
			for (int i = 0; i < fields.Length; i++) {
				fields[i].SetValue(row, Parse(fields[i].FieldType, cells[i]));
			}
			rows.Add(row);
		}
		MasterTable<T>.rows = rows;
	}

	static object Parse(Type type, string cell) {
		if (type == typeof(int)) return int.Parse(cell);
		if (type == typeof(bool)) return cell == "true" || cell == "1";
		return cell.Replace("\\n", "\n");
	}
}
