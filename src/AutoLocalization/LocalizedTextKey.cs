/*
 * Keys naming each translatable UI string. Values follow declaration order from zero, so inserting
 * a key shifts every later value.
 */
using UnityEngine;

namespace AutoLocalization
{
	public enum LocalizedTextKey
	{
		BtnPlayStart,
		BtnLoadGame,
		BtnHowToPlay,
		Menu,

		Language,
		HelpTitle1,
		HelpTips1,
		HelpTitle2,
		HelpTips2,
		HelpTitle3,
		HelpTips3,
		HelpTitle4,
		HelpTips4,
		HelpTitle5,
		HelpTips5,


		WatchAds,
		Congrats,
		EscapeSuccess,
		LostData,

		WantToProceed,
		EscapeGame,
		Title,
		Answer,
		AdsError,
		TryAgain,
		Music,
		Sound,
		AdsInternet
	}

}
