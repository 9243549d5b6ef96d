/*
 * Mirrors the fields of a Node.js package.json file so it can be read or written with
 * Newtonsoft.Json; the lowercase property names match the JSON keys directly.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace QuizFaber.LocalServer
{
	public class PackageNodeJs
	{
		public string name { get; set; }
		public string version { get; set; }
		public string description { get; set; }
		public string main { get; set; }
		public string author { get; set; }
		public Scripts scripts { get; set; }
		public Repository repository { get; set; }
		public string license { get; set; }
		public Bugs bugs { get; set; }
		public string homepage { get; set; }
		public Dependencies dependencies { get; set; }
		public DevDependencies devDependencies { get; set; }
		public List<object> keywords { get; set; }
	}

	public class Scripts
	{
		public string test { get; set; }
		public string start { get; set; }
	}

	public class Bugs
	{
		public string url { get; set; }
	}

	public class Dependencies
	{
		/// <summary>
		/// Hyphenated keys are not valid C# identifiers, so JsonProperty maps them onto PascalCase
		/// properties.
		/// </summary>
		[JsonProperty("csv-parser")]
		public string CsvParser { get; set; }
		
		[JsonProperty("date-fns")]
		public string DateFns { get; set; }

		public string dotenv { get; set; }

		public string express { get; set; }

		[JsonProperty("express-fileupload")]
		public string ExpressFileupload { get; set; }

		public string jsonwebtoken { get; set; }

		public string mariadb { get; set; }
	}

	/// <summary>
	/// Has no members, so entries under devDependencies are dropped on deserialization and the
	/// class serializes as an empty object.
	/// </summary>
	public class DevDependencies
	{
	}
}
