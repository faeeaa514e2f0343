/*
 * Adapts a SectionItem to ISKListItem, adding ID, name, gradient, images and a click action; the
 * interface's Type reads and writes the base Type.
 */
using System;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.UI.Core.API
{
	public class CustomListItem : SectionItem, ISKListItem
	{
		//ISKListItem
		public string ID { get; set; }
		public string Name { get; set; }
		public GradientInfo Gradient { get; set; }
		SKItemType ISKItem.Type
		{
			get { return base.Type; }
			set { base.Type = value; }
		}
		public string HeaderImage { get; set; }
		public string HomeImage { get; set; }
		public Action ClickAction { get; set; }
	}
}
