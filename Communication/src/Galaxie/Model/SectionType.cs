/*
 * Kinds of page section, with Provider as the zero default and a separate Unknown member.
 */
namespace Communication.Galaxie.Model
{
	public enum SectionType
	{
		Provider,
		HeroBanner,
		Channel,
		Link,
		Unknown,
		KaraokeSong
	}
}
