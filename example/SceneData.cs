/*
 * Reads Resources/SceneData.json once, on the first Apply, into a map from component type name to
 * a JSON object of field values. Each later Apply copies the listed values onto a component's
 * fields by reflection.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The values a scene carries, read from Resources/SceneData.json: keyed by component type, then field.
/// </summary>
public static class SceneData
{
	static Dictionary<string, JsonElement> data;
	static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	public static void Apply(Component c)
	{
		if (data == null)
		{
			data = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Path.Combine(Resources.Folder, "SceneData.json")));
		}
		// Components whose type has no entry are left unchanged.
		if (!data.TryGetValue(c.GetType().Name, out JsonElement fields))
		{
			return;
		}
		foreach (JsonProperty p in fields.EnumerateObject())
		{
			// Private and static fields can also be set. A static field is written with no target,
			// so its value is shared by every instance.
			FieldInfo f = c.GetType().GetField(p.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
			f.SetValue(f.IsStatic ? null : c, JsonSerializer.Deserialize(p.Value.GetRawText(), f.FieldType, options));
		}
	}
}
