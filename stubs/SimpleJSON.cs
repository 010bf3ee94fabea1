// Replacement for the SimpleJSON library, written from the profile's calls: a tree of JSON nodes
// read and written by key and by index. The JSON text itself (parsing, writing, escaping) is left
// to System.Text.Json.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJSON
{
	/// <summary>
	/// A key or index that isn't there gives a missing node: it equals null, reads as 0, false or
	/// null, and assigning through it creates what is missing.
	/// </summary>
	public class JSONNode
	{
		public virtual JSONNode this[string key] { get { return new JSONMissing(this, key, 0); } set { } }

		public virtual JSONNode this[int index] { get { return new JSONMissing(this, null, index); } set { } }

		public virtual int Count { get { return 0; } }

		// The text of a value; an object or array gives its JSON.
		internal virtual string Value { get { return ToString(); } }

		internal virtual void Assign(JSONValue value) { }

		internal virtual void Write(Utf8JsonWriter writer) { }

		public int AsInt
		{
			get { int result; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0; }
			set { Assign(new JSONValue(value.ToString(CultureInfo.InvariantCulture), JsonValueKind.Number)); }
		}

		public float AsFloat
		{
			get { float result; return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0; }
			set { Assign(new JSONValue(value.ToString(CultureInfo.InvariantCulture), JsonValueKind.Number)); }
		}

		public double AsDouble
		{
			get { double result; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0; }
			set { Assign(new JSONValue(value.ToString(CultureInfo.InvariantCulture), JsonValueKind.Number)); }
		}

		public bool AsBool
		{
			get { bool result; return bool.TryParse(Value, out result) && result; }
			set { Assign(new JSONValue(value ? "true" : "false", value ? JsonValueKind.True : JsonValueKind.False)); }
		}

		public static implicit operator JSONNode(string text)
		{
			return new JSONValue(text, text == null ? JsonValueKind.Null : JsonValueKind.String);
		}

		public static implicit operator string(JSONNode node)
		{
			return node == null ? null : node.Value;
		}

		public static bool operator ==(JSONNode a, object b)
		{
			if (ReferenceEquals(a, b)) return true;
			bool aMissing = ReferenceEquals(a, null) || a is JSONMissing;
			bool bMissing = b == null || b is JSONMissing;
			return aMissing && bMissing;
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return this == obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			MemoryStream stream = new MemoryStream();
			using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
			{
				Write(writer);
			}
			return Encoding.UTF8.GetString(stream.ToArray());
		}

		public static JSONNode Parse(string text)
		{
			using (JsonDocument document = JsonDocument.Parse(text))
			{
				return Read(document.RootElement);
			}
		}

		static JSONNode Read(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					JSONClass obj = new JSONClass();
					foreach (JsonProperty property in element.EnumerateObject())
					{
						obj[property.Name] = Read(property.Value);
					}
					return obj;
				case JsonValueKind.Array:
					JSONArray array = new JSONArray();
					foreach (JsonElement item in element.EnumerateArray())
					{
						array[array.Count] = Read(item);
					}
					return array;
				case JsonValueKind.String:
					return new JSONValue(element.GetString(), JsonValueKind.String);
				case JsonValueKind.Null:
					return new JSONValue(null, JsonValueKind.Null);
				default:
					return new JSONValue(element.GetRawText(), element.ValueKind);
			}
		}
	}

	/// <summary>
	/// A JSON object; its keys keep the order they were first set in.
	/// </summary>
	public class JSONClass : JSONNode
	{
		List<string> keys = new List<string>();
		List<JSONNode> values = new List<JSONNode>();

		public override JSONNode this[string key]
		{
			get
			{
				int i = keys.IndexOf(key);
				return i >= 0 ? values[i] : base[key];
			}
			set
			{
				int i = keys.IndexOf(key);
				if (i >= 0)
				{
					values[i] = value;
				}
				else
				{
					keys.Add(key);
					values.Add(value);
				}
			}
		}

		public override int Count { get { return keys.Count; } }

		internal override void Write(Utf8JsonWriter writer)
		{
			writer.WriteStartObject();
			for (int i = 0; i < keys.Count; i++)
			{
				writer.WritePropertyName(keys[i]);
				values[i].Write(writer);
			}
			writer.WriteEndObject();
		}
	}

	/// <summary>
	/// A JSON array; setting an index past the end appends.
	/// </summary>
	public class JSONArray : JSONNode
	{
		List<JSONNode> items = new List<JSONNode>();

		public override JSONNode this[int index]
		{
			get { return index >= 0 && index < items.Count ? items[index] : base[index]; }
			set
			{
				if (index >= 0 && index < items.Count) items[index] = value;
				else items.Add(value);
			}
		}

		public override int Count { get { return items.Count; } }

		internal override void Write(Utf8JsonWriter writer)
		{
			writer.WriteStartArray();
			foreach (JSONNode item in items)
			{
				item.Write(writer);
			}
			writer.WriteEndArray();
		}
	}

	/// <summary>
	/// A string, number, true, false or null, kept as its text.
	/// </summary>
	class JSONValue : JSONNode
	{
		string text;
		JsonValueKind kind;

		public JSONValue(string text, JsonValueKind kind)
		{
			this.text = text;
			this.kind = kind;
		}

		internal override string Value { get { return text; } }

		internal override void Assign(JSONValue value)
		{
			text = value.text;
			kind = value.kind;
		}

		internal override void Write(Utf8JsonWriter writer)
		{
			if (kind == JsonValueKind.String) writer.WriteStringValue(text);
			else if (kind == JsonValueKind.Null) writer.WriteNullValue();
			else writer.WriteRawValue(text);
		}
	}

	/// <summary>
	/// What a key or index that isn't there gives. The first assignment through it makes the node
	/// it stands for (an object when given a key, an array when given an index, else the value)
	/// and sets that into its parent.
	/// </summary>
	class JSONMissing : JSONNode
	{
		JSONNode parent;
		string key;
		int index;
		JSONNode made;

		public JSONMissing(JSONNode parent, string key, int index)
		{
			this.parent = parent;
			this.key = key;
			this.index = index;
		}

		public override JSONNode this[string childKey] { set { Make(new JSONClass())[childKey] = value; } }

		public override JSONNode this[int childIndex] { set { Make(new JSONArray())[childIndex] = value; } }

		internal override string Value { get { return null; } }

		internal override void Assign(JSONValue value)
		{
			if (made != null) made.Assign(value);
			else Make(value);
		}

		JSONNode Make(JSONNode node)
		{
			if (made == null)
			{
				made = node;
				if (key != null) parent[key] = node;
				else parent[index] = node;
			}
			return made;
		}
	}
}
