/*
 * Image model that pairs a DataOption id, which tells image variants apart, with the image URI.
 */
using System;
namespace SyviRen.Communication.API.Model
{
	public class Image : DataModel
	{
		public DataOption Id { get; set; }
		public Uri Uri { get; set; }
	}
}
