/*
 * Draws one slot of the item bar and turns taps on it into item-state changes in the shared
 * ApplicationController tables. ItemController creates the cell and sends SetItemNo, which takes a
 * sprite from ItemController's array and a size from the RoomItemSize asset; the coin cell picks
 * its sprite by coin count. Most later messages go by name to every cell and carry an item number,
 * and a cell acts only when it matches its own m_ItemNo. Tapping moves an item from GET to SELECT
 * and then to ZOOM, demoting any other slot item already in that state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemCell : MonoBehaviour
{

    // Inspector設定
    [SerializeField]
    private Sprite      m_EmptyImage;           // 空のイラスト
    [SerializeField]
    private Image       m_ItemImage;            // ItemImageのオブジェクト
    [SerializeField]
    private GameObject  m_FrameImageObj;        // FrameImageのオブジェクト
    /// <summary>
    /// Set by SetItemNo, ChangeItemImage or ReplaceItemNo; it is both the index into itemInfo and
    /// the row for sprite and size.
    /// </summary>
    [SerializeField]
    private int         m_ItemNo;               // アイテム番号

    // ---------------
    // 初期状態で実行される
    // ---------------
    private void Start()
    {
        // Start runs after the SetItemNo message that follows Instantiate, so a new cell begins
        // with its frame off, even for an item already in SELECT.
        UnDispFrameImage();
    }

    // --------------------------
    // FrameImageOBJの点灯を消す
    // --------------------------
    private void UnDispFrameImage()
    {
        m_FrameImageObj.SetActive(false);
    }

    // ------------------
    // ItemNoの情報を設定
    // ------------------
    private void SetItemNo(int _itemNo)
    {
        m_ItemNo = _itemNo;

        // Coinは特殊処理
        if (_itemNo == Const.Item.COIN) {
            // The coin cell skips the COIN sprite and size and uses one of three coin images
            // chosen by the coin count.
            SetCoinImage();
            return;
        }

        // Limageに　読み込んだ画像を設定
        if (SetItemImage(m_ItemNo) == null) {
            // A missing sprite falls back to the empty illustration; when a sprite is found, the
            // lookup runs a second time to assign it.
            m_ItemImage.sprite = m_EmptyImage;
        } else {
            m_ItemImage.sprite = SetItemImage(m_ItemNo);
        }

        // 画像サイズを読み込み変更する
        SetItemSize(m_ItemNo);
    }

    // --------------
    // 画像を読み込む
    // --------------
    private Sprite SetItemImage(int _itemNo)
    {
        // Finds the controller by tag on every call, so an object tagged ItemController that
        // carries this component must be in the scene.
        ItemController scr = GameObject.FindWithTag("ItemController").gameObject.GetComponent<ItemController>();

        // 渡されてきたItemNoにあったItemSpriteを渡す
        return scr.GetItemImage(_itemNo);
    }


    // -----------------
    // 画像のサイズを変える
    // -----------------
    private void SetItemSize(int _itemNo)
    {
        // The asset is loaded on each call and the item number is the row index into the first
        // sheet, so every item number used needs a row.
        Entity_ItemSize sizePrm = Resources.Load("Data/RoomItemSize") as Entity_ItemSize;
        RectTransform rt = this.gameObject.transform.Find("ItemImage").GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2(
            sizePrm.sheets[0].list[_itemNo].sizex,        // 何故か0固定
            sizePrm.sheets[0].list[_itemNo].sizey         // 何故か0固定
        );
    }


    // -----------------
    // コイン画像を変更する
    // -----------------
    private void SetCoinImage() {

        // Count 1 picks sprite 33 and count 2 picks sprite 34; any other value, including 3 or 0,
        // falls through to sprite 35.
        switch(ApplicationController.coinCount) {
            case 1:
                m_ItemImage.sprite = SetItemImage(33);
                SetItemSize(33);
                break;
            case 2:
                m_ItemImage.sprite = SetItemImage(34);
                SetItemSize(34);
                break;
            default:
                m_ItemImage.sprite = SetItemImage(35);
                SetItemSize(35);
                break;
        }

    }


    // ----------------------
    // アイテムを選択/使用 処理
    // ----------------------
    public void OnItemButton()
    {
        // 初回タップは操作ロック
        if (ApplicationController.onMoveLock){
            // Either lock returns before the tap sound plays, so a locked tap is silent.
            return;
        }

        // 選択ロック中は何をしてもできない
        if (ApplicationController.onTimeLineLock) {
            return;
        }

        // SE再生
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        // -----------------
        // FrameImageObjを表示
        // 選択中アイテムに
        // -----------------
        if (ApplicationController.itemInfo[m_ItemNo] == Const.ItemInfo.GET_ITEM) {
            // アイテムスロット内の全ての ItemCell オブジェクトの
            GameObject[] GObj = GameObject.FindGameObjectsWithTag("ItemCell");
            // UnDispFrameImage 関数を呼び出し
            // 各アイテムオブジェクトの黄色い枠の表示を消す
            for (int i = 0; i < GObj.Length; i++) {
                // Every cell, this one included, hides its frame before this cell lights its own,
                // so only one frame stays lit.
                GObj[i].SendMessage("UnDispFrameImage");
            }

            // テーブルを回して選択中には未選択へ変える
            for (int i = 0; i < ApplicationController.itemTBL.Length; i++) {
                // NoItemのアイテムは無視
                if (ApplicationController.itemTBL[i] == 99) {
                    // 99 marks an empty slot and is not an item number, so it is skipped before
                    // itemInfo is indexed.
                    continue;
                }
                // 探索しているところが SELECT状態なら
                if (ApplicationController.itemInfo[ApplicationController.itemTBL[i]] == Const.ItemInfo.SELECT_ITEM) {
                    // GET状態に戻す
                    ApplicationController.itemInfo[ApplicationController.itemTBL[i]] = Const.ItemInfo.GET_ITEM;
                }
            }
            m_FrameImageObj.SetActive(true);

            ApplicationController.itemInfo[m_ItemNo] = Const.ItemInfo.SELECT_ITEM;
            ApplicationController.SaveItemInfoProc();

        // ------------------
        // ZoomItemObjを表示
        // 設置アイテムに
        // ------------------
        } else if (ApplicationController.itemInfo[m_ItemNo] == Const.ItemInfo.SELECT_ITEM) {
            // テーブルを回して選択中には未選択へ変える
            for (int i = 0; i < ApplicationController.itemTBL.Length; i++) {
                // NoItemのアイテムは無視
                if (ApplicationController.itemTBL[i] == 99) {
                    continue;
                }
                // 探索しているところが ZOOM状態なら
                if (ApplicationController.itemInfo[ApplicationController.itemTBL[i]] == Const.ItemInfo.ZOOM_ITEM) {
                    // GET状態に戻す
                    ApplicationController.itemInfo[ApplicationController.itemTBL[i]] = Const.ItemInfo.GET_ITEM;
                    ApplicationController.SaveItemInfoProc();
                }
            }

            // 自分のItemNoの情報をZOOMへ
            ApplicationController.itemInfo[m_ItemNo] = Const.ItemInfo.ZOOM_ITEM;
            // A second tap on a selected item leaves its frame lit and opens the zoom board with
            // type ZOOM_ITEM; a tap on an item in any other state only plays the sound.
            ApplicationController.SaveItemInfoProc();

            // ラッピングしたZoomItemクラスを作成して送る準備
            ZoomItemInfo info = new ZoomItemInfo(
                m_ItemNo,
                Const.ZoomItemType.ZOOM_ITEM
            );
            // アイテムスロットのItemが押されたので ZoomItemBoard表示
            GameObject.FindWithTag("UIController").SendMessage("DispZoomItemBoard", info);
        }
    }


    // ----------------------------
    // FrameImageObjのUnDisp処理
    // FrameImageObjを表示 処理
    // ----------------------------
    private void UnDispFrameImageFromZoomBoard()
    {
        // 選択中なら以降の処理を飛ばす
        if (ApplicationController.itemInfo[m_ItemNo] == Const.ItemInfo.SELECT_ITEM) {
            // A cell still in SELECT keeps its frame lit; a cell in any other state turns it off.
            return;
        }

        m_FrameImageObj.SetActive(false);
    }


    // -----------------------------
    // 送られてきたItemNoが
    // 自分のItemNoと同じなら削除
    // -----------------------------
    private void DeleteItem(int _itemNo)
    {
        // Every cell receives this message, so only the cell holding this number clears its slot
        // and destroys itself.
        if (m_ItemNo == _itemNo) {

            // itemTBLを0から回して自分のItemNoと同じところを探す
            // 見つけたら Itemテーブルから削除する
            for (int i = 0; i < ApplicationController.itemTBL.Length; i++) {
                if (ApplicationController.itemTBL[i] == m_ItemNo) {
                    // The slot becomes 99 in place without shifting the others;
                    // ItemController.SetItemTBL packs the table on the next insert.
                    ApplicationController.itemTBL[i] = 99;
                    ApplicationController.SaveItemTBLProc(i);
                    break;
                }
            }

            Destroy(this.gameObject);
        }
    }


    // -----------------------------
    // アイテムを別のアイテム番号へ
    // -----------------------------
    private void ChangeItemImage(ChangeItemInfo _info)
    {
        // 送られてきた ChangeItemInfo クラスの情報から
        // 変更前のItemNo と 変更後のItemNo を見る

        // 送られてきた before と 自分が持ってるItemNoと
        // 一致するならImage変更
        if (m_ItemNo != _info.beforeItemNo) {
            // Only the cell holding the old number switches to the new one; the other cells keep
            // their number and sprite.
            return;
        }
        m_ItemNo = _info.afterItemNo;

        // Limageに　読み込んだ画像を設定
        m_ItemImage.sprite = SetItemImage(_info.afterItemNo);

        // 画像サイズを読み込み変更する
        SetItemSize(m_ItemNo);
    }


    // -----------------------------
    // 送られてきたItemNoが
    // 自分のItemNoと同じなら削除
    // -----------------------------
    private void DeleteItemPointingAtItemNo(int _itemNo)
    {
        // Same steps as DeleteItem, reached under a second message name.
        if (m_ItemNo == _itemNo) {

            // itemTBLを0から回して自分のItemNoと同じところを探す
            // 見つけたら Itemテーブルから削除する
            for (int i = 0; i < ApplicationController.itemTBL.Length; i++) {
                if (ApplicationController.itemTBL[i] == m_ItemNo) {
                    ApplicationController.itemTBL[i] = 99;
                    ApplicationController.SaveItemTBLProc(i);
                    break;
                }
            }

            Destroy(this.gameObject);
        }
    }


    // -----------------------------
    // 持っているItemNoを変更する
    // -----------------------------
    private void ReplaceItemNo(ChangeItemInfo _info)
    {
        // GetItemのアイテムと関連するアイテムを咀嚼するときは
        if (m_ItemNo == _info.beforeItemNo) {
            // Only the number changes; the sprite and size stay as they were.
            m_ItemNo = _info.afterItemNo;
        }
    }


    // -----------------------------
    // Coin画像を変更する
    // -----------------------------
    private void ChangeCoinImage()
    {
        // ItemCellがCOINじゃなければ以降の処理を飛ばす
        if (m_ItemNo != Const.Item.COIN) {
            // Every cell receives this after a coin count change, and only the COIN cell redraws.
            return;
        }

        SetCoinImage();
    }
}
