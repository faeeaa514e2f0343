/*
 * A section item that also serves as a list item, carrying a name, an ID, header and home images,
 * a gradient and a click callback.
 */
#region Usings

using System;

using Cyrodor.UI.Core.API.Graphic;
using Communication.Galaxie;
using Communication.Galaxie.Model;

#endregion

namespace SyviRen.Core.Model
{
	public class CustomListItem : SectionItem, ISKListItem
	{
		public GradientInfo Gradient { get; set; }
		public string HeaderImage { get; set; }
		public string HomeImage { get; set; }
		public string ID { get; set; }
		public string Name { get; set; }
		public Action ClickAction { get; set; }

		/// <summary>
		/// This explicit implementation forwards ISKItem.Type to SectionItem's Type, so both views
		/// read and write one value.
		/// </summary>
		SKItemType ISKItem.Type { get { return base.Type; } set { base.Type = value; } }
	}
}
