/*
 * Gives this Image the sprite for its inspector-set item number from ItemController's array, once
 * at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemImage : MonoBehaviour
{
    // Inspector設定
    [SerializeField]
    int  m_ItemNo;              // アイテム番号

    private void Start()
    {
        Image img = this.gameObject.GetComponent<Image>();
        ItemController scrpt = GameObject.FindWithTag("ItemController").gameObject.GetComponent<ItemController>();
        img.sprite = scrpt.GetItemImage(m_ItemNo);
    }
}
