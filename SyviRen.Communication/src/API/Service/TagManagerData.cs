/*
 * Holds a version number and a tag dictionary, both get-only; a null dictionary is replaced by an
 * empty one, so Tags is never null.
 */
using System;
using System.Collections.Generic;
namespace SyviRen.Communication.API.Service
{
	public class TagManagerData
	{
		public TagManagerData (int version, Dictionary<string, string> tags)
		{
			Version = version;
			Tags = tags ?? new Dictionary<String, String> ();
		}

		public Dictionary<String, String> Tags { get; }
		public int Version { get; }

	}
}
