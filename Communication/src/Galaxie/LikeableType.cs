/*
 * Item kinds that can be liked, each tagged with a two-letter Description code.
 */
using System.ComponentModel;

namespace Communication.Galaxie
{
	public enum LikeableType
	{
		[Description ("AR")]		Artist,
		[Description ("CH")]		Channel,
		[Description ("TV")]		Track,
		[Description ("CC")]		Concert,
		[Description ("KS")]		KaraokeSong
	}
}
