using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Utils.Standard
{
	/// <summary>
	/// What a listed change did to the app.
	/// </summary>
	public enum FileState
	{
		Other,
		New,
		Changed,
		Fixed
	}

	/// <summary>
	/// One entry of the app's list of changes: the version it came in (if given), what it did and
	/// its text.
	/// </summary>
	public class Change
	{
		public string Version { get; set; }

		public FileState State { get; set; }

		public string Description { get; set; }
	}

	/// <summary>
	/// Reads the app's list of changes: a JSON array of entries, states written by name
	/// ("New", "Changed", "Fixed"). A missing stream gives no list.
	/// </summary>
	public class ChangesSerializer
	{
		public List<Change> Deserialize(Stream stream)
		{
			if (stream == null)
				return null;
			using (var reader = new StreamReader(stream))
				return JsonConvert.DeserializeObject<List<Change>>(reader.ReadToEnd(), new StringEnumConverter());
		}
	}
}
