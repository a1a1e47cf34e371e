/*
 * Groups shared constants into nested static classes of readonly fields. These are string keys for
 * stored values, int codes for sound, save data, reward type, items, events, languages, zoom
 * kinds, item states, the lever, coffee and BidamaColor, one theme colour, and string literals for
 * tags and object names. Other shown code reads Language.ARABIC, the ItemInfo states and the Lever
 * values. Most two-state groups use 0 and 1, and RewardedVideoType starts at 1.
 */
using UnityEngine;

/// <summary>
/// 定数
/// </summary>
public static class Const 
{
    /// <summary>
    /// Each gameplay key from EventInfo to PotAngo has a Save-prefixed twin. VersionNo, SoundOn,
    /// the two volume keys, SaveGameOn and Language have none. Item1 to Item12 and their Save twins
    /// number from 1, not 0.
    /// </summary>
    public static class PlayerPrefsKey
    {
        public static readonly string VersionNo = "VersionNo";                 //バージョン番号

        public static readonly string SoundOn = "SoundOn";                     //BGM、効果音のON、OFF
        public static readonly string MusicVolume = "MusicVolume";             //音楽の音量
        public static readonly string EffectVolume = "EffectVolume";           //効果音の音量
        public static readonly string SaveGameOn = "SaveGameOn";               //セーブゲームの有無

        public static readonly string EventInfo = "EventInfo";                 //イベント情報
        public static readonly string ItemInfo = "ItemInfo";                   //アイテム情報
        public static readonly string Item1 = "Item1";
        public static readonly string Item2 = "Item2";
        public static readonly string Item3 = "Item3";
        public static readonly string Item4 = "Item4";
        public static readonly string Item5 = "Item5";
        public static readonly string Item6 = "Item6";
        public static readonly string Item7 = "Item7";
        public static readonly string Item8 = "Item8";
        public static readonly string Item9 = "Item9";
        public static readonly string Item10 = "Item10";
        public static readonly string Item11 = "Item11";
        public static readonly string Item12 = "Item12";

        public static readonly string Language = "Language";                    //言語
        public static readonly string SaveEventInfo = "SaveEventInfo";          //セーブイベント情報
        public static readonly string SaveItemInfo = "SaveItemInfo";            //セーブアイテム情報
        public static readonly string SaveItem1 = "SaveItem1";
        public static readonly string SaveItem2 = "SaveItem2";
        public static readonly string SaveItem3 = "SaveItem3";
        public static readonly string SaveItem4 = "SaveItem4";
        public static readonly string SaveItem5 = "SaveItem5";
        public static readonly string SaveItem6 = "SaveItem6";
        public static readonly string SaveItem7 = "SaveItem7";
        public static readonly string SaveItem8 = "SaveItem8";
        public static readonly string SaveItem9 = "SaveItem9";
        public static readonly string SaveItem10 = "SaveItem10";
        public static readonly string SaveItem11 = "SaveItem11";
        public static readonly string SaveItem12 = "SaveItem12";

        public static readonly string SlidePicLever = "SlidePicLever";          //スライド画像のレバー
        public static readonly string SaveSlidePicLever = "SaveSlidePicLever";  //スライド画像レバーのセーブ

        public static readonly string CheckCoffee = "CheckCoffee";              //研究机上のコーヒー
        public static readonly string SaveCheckCoffee = "SaveCheckCoffee";      //研究机上のコーヒーのセーブ

        public static readonly string CoinCount = "CoinCount";                  //キャラクラのコイン数
        public static readonly string SaveCoinCount = "SaveCoinCount";          //キャラクタのコイン数のセーブ

        public static readonly string TenbinCoinCount = "TenbinCoinCount";              //天秤のコイン数
        public static readonly string SaveTenbinCoinCount = "SaveTenbinCoinCount";      //天秤のコイン数のセーブ

        public static readonly string PotAngo = "PotAngo";                      //ポットの暗号
        public static readonly string SavePotAngo = "SavePotAngo";              //ポットの暗号のセーブ
    }

    public static class ThemeColor
    {
        /// <summary>
        /// Alpha 255 makes the colour fully opaque; Color32 takes byte channels from 0 to 255, not
        /// floats from 0 to 1.
        /// </summary>
        public static readonly Color32 COLOR = new Color32(174, 74, 0, 255);       //テーマカラー
    }

    //サウンド
    public static class Sound
    {
        /// <summary>
        /// The setting is an int, so any value other than 0 or 1 matches neither constant.
        /// </summary>
        public static readonly int SOUND_OFF = 0;       //SoundがOFF
        public static readonly int SOUND_ON = 1;        //SoundがON
    }

    //セーブゲーム
    public static class SaveGame
    {
        /// <summary>
        /// Same 0/1 int layout as Sound.
        /// </summary>
        public static readonly int DATA_NASHI = 0;      //データなし
        public static readonly int DATA_ARI = 1;        //データあり
    }

    //リワード広告タイプ
    public static class RewardedVideoType
    {
        /// <summary>
        /// Types start at 1, so a value of 0 matches no reward type.
        /// </summary>
        public static readonly int HINT = 1;            //ヒント
        public static readonly int ANSWER = 2;          //回答
    }

    public static class Item
    {
        /// <summary>
        /// LAST_KEY takes 0, the value an unset int field also holds, so a default item number
        /// compares equal to LAST_KEY.
        /// </summary>
        public static readonly int LAST_KEY = 0;

        //玄関
        public static readonly int KI_PARTS1 = 1;          //木パーツ①
        public static readonly int KI_PARTS2 = 2;          //木パーツ②
        public static readonly int KI_PARTS = 3;           //木パーツ
        public static readonly int FUNE_OMOCHA = 4;        //船のおもちゃ
        public static readonly int KEY1 = 5;               //かぎ①
        public static readonly int KEY2 = 6;               //かぎ②

        //寝室
        public static readonly int BOOK = 7;               //本
        public static readonly int BOOK_UNLOCK = 8;        //本・かぎ無
        public static readonly int BOOK_KEY = 9;           //本・かぎ有

        //展示室
        public static readonly int HAGURUMA = 10;          //からくり部屋用歯車
        public static readonly int COFFEE_MAME = 11;       //コーヒー豆

        //研究机上
        public static readonly int COFFEE1 = 12;           //コーヒー（濃い）
        public static readonly int COFFEE2 = 13;           //コーヒー（薄い）
        public static readonly int COFFEE3 = 14;           //コーヒー（コインあり　濃い）
        public static readonly int COFFEE4 = 15;           //コーヒー（コインあり　薄い）

        //研究机横
        public static readonly int COIN1 = 16;             //６枚のコイン（アイテムを持っているとき）
        public static readonly int COIN2 = 17;             //５枚のコイン
        public static readonly int COIN3 = 18;             //４枚のコイン

        //研究机下
        public static readonly int KUNAI = 19;              //クナイ
        public static readonly int IC_CARD = 20;            //ICカード

        //窓際
        public static readonly int BIDAMA = 21;             //ビー玉
        public static readonly int HAMMER = 22;             //キリ、金づち

        //どこ
        public static readonly int SABOTEN_PARTS1 = 23;      //サボテン部品１
        public static readonly int SABOTEN_PARTS2 = 24;      //サボテン部品２
        public static readonly int SABOTEN_PARTS3 = 25;      //サボテン部品３

        //お菓子の家
        public static readonly int GACHA_HANDLE = 26;       //ガチャハンドル
        public static readonly int CAPSULE = 27;            //カプセル

        public static readonly int CAPSURE_OPEN = 28;       //カプセルの中のアイテム

        public static readonly int MEMO = 29;                //メモ紙（ロリポップのヒント）

        public static readonly int COFFEE_MAME_OPEN = 30;  //コーヒー豆（空きびんの）
        public static readonly int COFFEE_4KO = 31;        //コーヒー豆４箇
        public static readonly int COIN = 32;             //コイン

        /// <summary>
        /// MEMO_OPEN and BOOK_KAKUDAI continue at 36 and 37, leaving 33 to 35 without a name in
        /// this class.
        /// </summary>
        public static readonly int MEMO_OPEN = 36;            //穴あきの絵＆メモ紙

        public static readonly int BOOK_KAKUDAI = 37;            //拡大された本

        public static readonly int ICECREAM_DISH = 1;        //アイスクリームの皿
        public static readonly int NEJIMAKI = 2;             //ねじ巻き
        public static readonly int JIGSAW_PARTS = 3;         //ジグソーパズルのパーツ
        public static readonly int JIGSAW_KEY1 = 4;          //ジグソーのかぎ①
        public static readonly int JIGSAW_KEY2 = 5;          //ジグソーのかぎ②
        public static readonly int LAST_KEY_PARTS1 = 6;      //最後のかぎのパーツ①
        public static readonly int LAST_KEY_PARTS2 = 7;      //最後のかぎのパーツ②
        public static readonly int KINE = 8;                 //杵
        public static readonly int MOCHI = 9;                //餅
        public static readonly int MATCH = 10;               //マッチ
        public static readonly int DORAYAKI = 11;            //どら焼き
    }

    public static class Event
    {
        /// <summary>
        /// DOOR, at 0, is the only event code defined here.
        /// </summary>
        public static readonly int DOOR = 0;           //ドア
    }

    /// <summary>
    /// Const.EventInfo, Const.ItemInfo, Const.Language and Const.CheckCoffee share names with
    /// string keys in PlayerPrefsKey, so inside PlayerPrefsKey the bare names refer to the strings.
    /// </summary>
    public static class EventInfo
    {
        public static readonly int OFF = 0;            //イベントを起こしていない
        public static readonly int ON = 1;             //イベントを起こした
    }

    public static class Language
    {
        /// <summary>
        /// Codes run from 0 to 11 without gaps; ClearObj compares the current language against
        /// ARABIC (11) to pick its text object.
        /// </summary>
        public static readonly int ENGLISH = 0;             //英語
        public static readonly int JAPANESE = 1;            //日本語
        public static readonly int CHINESE_SIMPLIFIED = 2;  //中国語（簡体字）
        public static readonly int CHINESE_TRADITIONAL = 3; //中国語（繁体字）
        public static readonly int KOREAN = 4;              //韓国語
        public static readonly int SPANISH = 5;             //スペイン語
        public static readonly int GERMAN = 6;              //ドイツ語
        public static readonly int FRENCH = 7;              //フランス語
        public static readonly int RUSSIAN = 8;             //ロシア語
        public static readonly int ITALIAN = 9;             //イタリア語
        public static readonly int PORTUGUESE = 10;         //ポルトガル語
        public static readonly int ARABIC = 11;             //アラビア語
    }

    public static class ZoomItemType
    {
        /// <summary>
        /// The two zoom kinds, 0 and 1, are separate from the ItemInfo state ZOOM_ITEM, which is 4
        /// despite the shared name.
        /// </summary>
        public static readonly int GET_ITEM = 0;        //アイテム獲得でのズーム
        public static readonly int ZOOM_ITEM = 1;       //アイテムの拡大
    }

    public static class ItemInfo
    {
        /// <summary>
        /// States skip 5 to 8, so DELETE_ITEM is 9. GameplayController.GameStart turns SELECT_ITEM
        /// (2) and ZOOM_ITEM (4) back into GET_ITEM (1) before saving and leaves 0, 3 and 9
        /// untouched.
        /// </summary>
        public static readonly int NO_ITEM = 0;         //未
        public static readonly int GET_ITEM = 1;        //拾った状態
        public static readonly int SELECT_ITEM = 2;     //選択中
        public static readonly int PUT_ITEM = 3;        //使用した状態
        public static readonly int ZOOM_ITEM = 4;       //拡大中
        public static readonly int DELETE_ITEM = 9;     //削除
    }

    public static class Lever
    {
        /// <summary>
        /// Hint58 forces the lever to HINT_PACKN (1) and sends HINT_FUNE (0) back on restore only
        /// when that is the saved lever value.
        /// </summary>
        public static readonly int HINT_FUNE = 0;       //船のヒント
        public static readonly int HINT_PACKN = 1;      //パックンのヒント
    }

    public static class CheckCoffee
    {
        /// <summary>
        /// NG is 0 and OK is 1, the same layout as Sound and SaveGame.
        /// </summary>
        public static readonly int NG = 0;              //NG
        public static readonly int OK = 1;              //OK
    }

    public static class BidamaColor
    {
        /// <summary>
        /// Colour codes run from 0 to 4 without gaps.
        /// </summary>
        public static readonly int SHIRO = 0;           //白
        public static readonly int CHA = 1;             //茶
        public static readonly int KIRO = 2;            //黄
        public static readonly int AO = 3;              //青
        public static readonly int AKA = 4;             //赤
    }

    //文字列リテラル(タグ名、オブジェクト名、メッセージ名)
    public static class StringLiteral
    {
        //タグ
        public static readonly string AudioMixerControllerTag = "AudioMixerController";
        /// <summary>
        /// ClearButtonObj and the hint classes write these tag strings out as literals, so renaming
        /// a tag here does not change those calls.
        /// </summary>
        public static readonly string UIControllerTag = "UIController";
        public static readonly string ItemControllerTag = "ItemController";
        public static readonly string RoomControllerTag = "RoomController";

        //ヒントボードのオブジェクト名
        public static readonly string HintRightButton = "HintRightButton";
        /// <summary>
        /// Object names of the hint board controls; none of them contains a slash, so each is a
        /// single name rather than a child path.
        /// </summary>
        public static readonly string HintLeftButton = "HintLeftButton";
        public static readonly string HintAnswerButton = "HintAnswerButton";
        public static readonly string HintCloseButton = "HintCloseButton";
        public static readonly string CloseImage = "CloseImage";
        public static readonly string HintItemBG = "HintItemBG";

        //ヒントページへのメッセージ
        public static readonly string SetHintPage = "SetHintPage";

        //引き出しのタグ
        public static readonly string Hikidashi1 = "Hikidashi1";
        /// <summary>
        /// Hikidashi1 to Hikidashi4 and Hiraki1 to Hiraki5 number from 1.
        /// </summary>
        public static readonly string Hikidashi2 = "Hikidashi2";
        public static readonly string Hikidashi3 = "Hikidashi3";
        public static readonly string Hikidashi4 = "Hikidashi4";

        //開き(扉)のタグ
        public static readonly string Hiraki1 = "Hiraki1";
        public static readonly string Hiraki2 = "Hiraki2";
        public static readonly string Hiraki3 = "Hiraki3";
        public static readonly string Hiraki4 = "Hiraki4";
        public static readonly string Hiraki5 = "Hiraki5";

        //部屋のオブジェクト名
        public static readonly string darkLight_shomeiSwitch = "darkLight_shomeiSwitch";
        /// <summary>
        /// Hint46 and Hint85 find these two objects under the RoomController with their own
        /// literals: darkLight_shomeiSwitch directly, and yo_hintDenkiStand under Yoshitsu.
        /// </summary>
        public static readonly string yo_hintDenkiStand = "yo_hintDenkiStand";
    }
}
