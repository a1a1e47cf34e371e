/*
 * Lists the supported languages. Numbering starts at 1, so the default value zero matches no
 * member.
 */
namespace AutoLocalization
{
	public enum AvailableLanguage
	{
		English = 1,
		Japanese = 2,
		ChineseSimplified = 3,
		ChineseTraditional = 4,
		Korean = 5,
		Spanish = 6,
		German = 7,
		French = 8,
		Russian = 9,
		Italian = 10,
		Portuguese = 11
	}
}
