/*
 * Deactivates this object at start when item m_ItemNo is no longer NO_ITEM.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AutoDispItemImage : MonoBehaviour
{
    public int m_ItemNo;

	void Start()
    {
		if(ApplicationController.itemInfo[m_ItemNo] != Const.ItemInfo.NO_ITEM)
        {
			gameObject.SetActive(false);
		}
	}
}
