/*
 * Collects marbles that enter a trigger, with one slot per colour index, and when five slots are
 * filled turns their order along local Z into a code. OnEnable empties the slots. OnTriggerEnter
 * maps each object's name to a colour index and stores the object in that slot. SetAngo sorts the
 * stored marbles by local Z, writes their colour indexes into ApplicationController.potAngo, saves
 * them as a digit string to PlayerPrefs and records event 53 through
 * ApplicationController.SaveEventInfoProc.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// ビー玉の受け皿（判定）
/// </summary>
public class MarbleCheckPoint : MonoBehaviour
{
    /// <summary>
    /// 左からCHA〜AOのビー玉オブジェクトが入る配列
    /// </summary>
    private GameObject[] m_BidamaObj = new GameObject[5];

    /// <summary>
    /// ビー玉の情報が入るList
    /// </summary>
    List<BidamaInfo> m_BidamaInfo;

    /// <summary>
    /// この場所に入ってきたビー玉の数
    /// </summary>
    private int m_BidamaCount;

    /// <summary>
    /// 初期化
    /// </summary>
    private void OnEnable()
    {
        m_BidamaCount = 0;
        m_BidamaInfo = new List<BidamaInfo>();
        m_BidamaObj = new GameObject[5];
    }

    /// <summary>
    /// ビー玉が入ってきたとき
    /// </summary>
    /// <param name="other"></param>
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("IN = " + other.gameObject.name);
        // Any name not listed maps to AO, so any object that enters the trigger fills a slot.
        int bidamaColorNo = SetBidamaColor(other.gameObject.name);
        // 同じ色のビー玉が入り直しても数えない
        if (m_BidamaObj[bidamaColorNo] == null)
        {
            m_BidamaCount++;
        }
        // Even for a repeated colour the slot is overwritten, so the latest object of that colour
        // is the one whose position is read.
        m_BidamaObj[bidamaColorNo] = other.gameObject;
        // Once the count reaches 5, every later entry, re-entries included, rebuilds and saves the
        // code again.
        if (m_BidamaCount >= 5)
        {
            SetAngo();
        }
    }

    /// <summary>
    /// ビー玉の色を文字列から判断
    /// </summary>
    /// <param name="_name"></param>
    /// <returns></returns>
    private int SetBidamaColor(string _name)
    {
        if (_name == "bidamaShiro")
        {
            return Const.BidamaColor.SHIRO;
        }
        if (_name == "bidamaCha")
        {
            return Const.BidamaColor.CHA;
        }
        if (_name == "bidamaKiro")
        {
            return Const.BidamaColor.KIRO;
        }
        if (_name == "bidamaAka")
        {
            return Const.BidamaColor.AKA;
        }

        return Const.BidamaColor.AO;
    }

    /// <summary>
    /// 入ってきたビー玉の色からポットアンゴウを作る
    /// </summary>
    private void SetAngo()
    {
        // 入り直したときは作り直す
        m_BidamaInfo.Clear();
        // Index i is the colour number, because m_BidamaObj is indexed by the value SetBidamaColor
        // returned.
        for (int i = 0; i < m_BidamaObj.Length; i++)
        {
            // List内にビー玉の情報を入れていく
            m_BidamaInfo.Add(new BidamaInfo(i, m_BidamaObj[i].gameObject.transform.localPosition.z));
        }

        // zが小さい順に並び変えておく
        m_BidamaInfo.Sort((a, b) => a.posZ.CompareTo(b.posZ));

        // 並び変えたら色の情報をStatic領域のポットアンゴウに入れる
        for (int i = 0; i < ApplicationController.potAngo.Length; i++)
        {
            // zが小さい順に並んでいるので 0, 1, 2, 3, 4
            ApplicationController.potAngo[i] = m_BidamaInfo[i].colorNo;
        }

        // ポットアンゴウが入っている配列から、文字列を作る
        string ango = ApplicationController.potAngo[0].ToString();
        // For example, potAngo {2,0,4,1,3} yields "20413".
        for (int i = 1;i < ApplicationController.potAngo.Length; i++)
        {
            ango += ApplicationController.potAngo[i].ToString();
        }

        // string型のポットアンゴウをPlayerprefsに保存
        PlayerPrefs.SetString(Const.PlayerPrefsKey.PotAngo, ango);
        // Save writes PlayerPrefs to storage right away instead of at application exit.
        PlayerPrefs.Save();

        // クリアフラグを立てる
        ApplicationController.SaveEventInfoProc(53);
    }

}
