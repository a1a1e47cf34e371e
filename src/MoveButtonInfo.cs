/*
 * Carries ten values set once in the constructor. These are left, right and back numbers, an
 * event-back flag with two event numbers, and two flags plus a tag string and a message string for
 * going back. Nothing is checked, and the strings are stored as given, null included.
 */
using UnityEngine;

/// <summary>
/// ボタン押下情報
/// </summary>
public class MoveButtonInfo
{
    //ボタンのアクティブ番号
    public int leftNo;
    public int rightNo;
    public int backNo;

    //イベント戻りを使用するか
    public bool onEventBack;

    //イベントのアクティブ番号
    public int eventNo;
    public int eventBackNo;

    //以前の場所に戻る
    public bool onBeforeBack;
    public bool onBackSendMessage;
    public string backSendTag;
    public string backSendMessage;

    public MoveButtonInfo(int _leftNo, int _rightNo, int _backNo, bool _onEventBack, int _eventNo,
                          int _eventBackNo, bool _onBeforeBack, bool _onBackSendMessage, string _backSendTag, string _backSendMessage)
    {
        leftNo = _leftNo;
        rightNo = _rightNo;
        backNo = _backNo;
        onEventBack = _onEventBack;
        eventNo = _eventNo;
        eventBackNo = _eventBackNo;
        onBeforeBack = _onBeforeBack;
        onBackSendMessage = _onBackSendMessage;
        backSendTag = _backSendTag;
        backSendMessage = _backSendMessage;
    }

}
