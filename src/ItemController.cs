/*
 * Keeps the item bar in step with two shared tables in ApplicationController: itemTBL lists the
 * item number in each slot, with 99 as empty, and itemInfo holds each item's state. Pickups, drops
 * and swaps update itemInfo first, then add or clear slots. They create ItemCell prefabs under the
 * content object and broadcast named messages to every object tagged ItemCell, and each cell acts
 * only on a matching item number. Slot contents go to PlayerPrefs through SaveItemField and states
 * go through ApplicationController's save calls. After slots are added or removed, SetDispArrow
 * shows the scroll arrows only when the items exceed the visible count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemController : MonoBehaviour
{

    // Inspector設定
    [SerializeField]
    private GameObject  m_GrpItemSlotObj;       // GrpItemSlotObjOBJ
    [SerializeField]
    private GameObject  m_ArrowObj;             // ArrowObj
    [SerializeField]
    private GameObject  m_ItemCellPrefab;       // ItemCell
    [SerializeField]
    private GameObject  m_ItemCellContentObj;   // ItemCellContentObj
    [SerializeField]
    private RectTransform m_ItemScrollViewRT;   // ItemScrollViewRT
    /// <summary>
    /// GetItemImage indexes this directly by item number with no bounds check, so it must cover
    /// every item number used, including the coin sprites 33 to 35.
    /// </summary>
    [SerializeField]
    private Sprite[]    m_ItemSprite = new Sprite[40];       // ItemSprite配列

    /// <summary>
    /// Plays the pickup sound in GetItem.
    /// </summary>
    AudioSource         m_AudioSource;                      // AudioSource


    void Awake()
    {
        // ObjSetActive(true)で初期化();
        m_GrpItemSlotObj.SetActive(true);

        m_AudioSource = this.gameObject.GetComponent<AudioSource>();
    }

    // --------------------
    // 初期化処理
    // --------------------
    private void InitItemProc()
    {
        // アイテム表示ウィンドウの初期化
        m_GrpItemSlotObj.SetActive(true);

        // ScrollViewの解像度対応
        GameObject arrowRObj = m_ArrowObj.transform.Find("Robj").gameObject;
        GameObject arrowLObj = m_ArrowObj.transform.Find("Lobj").gameObject;

        // With onAspect34 the view is 800 units wide with arrows at ±410; otherwise it is 600 wide
        // with arrows at ±305.
        if (ApplicationController.onAspect34) {
            m_ItemScrollViewRT.sizeDelta = new Vector2(800f, 100f);

            // ItemArrow
            arrowRObj.transform.localPosition = new Vector3(410f, 0f, 0f);
            arrowLObj.transform.localPosition = new Vector3(-410f, 0f, 0f);

        } else {
            m_ItemScrollViewRT.sizeDelta = new Vector2(600f, 100f);

            // ItemArrow
            arrowRObj.transform.localPosition = new Vector3(305f, 0f, 0f);
            arrowLObj.transform.localPosition = new Vector3(-305f, 0f, 0f);
        }

        // アイテムスロットのItemCellをすべて削除
        foreach (Transform child in m_ItemCellContentObj.transform) {
            // Destroy is deferred to the end of the frame, so the loop can walk the children while
            // destroying them, and the old cells still exist when the new ones are added.
            GameObject.Destroy(child.gameObject);
        }
        
        // ItemArrowOBJ を消す
        SetActiveArrowObj(false);

        // アプリを閉じる前に
        // 保持したアイテムTBLを回して
        for (int i = 0; i < ApplicationController.itemTBL.Length; i++) {
            // 99じゃなかったら
            if (ApplicationController.itemTBL[i] != 99) {

                // ItemCellを作ってContentにセットし
                GameObject itemCell = Instantiate(m_ItemCellPrefab, m_ItemCellContentObj.transform);
                // ItemCellにアイテムのNoを送り
                itemCell.SendMessage("SetItemNo", ApplicationController.itemTBL[i]);
            }
        }

        // ItemArrow表示切替処理
        SetDispArrow();
    }


    // --------------------
    // ItemArrow表示切替処理
    // --------------------
    private void SetDispArrow()
    {
        // アイテム配列の数を調べる
        int itemCount = 0;
        // Counts filled slots; arrows appear from 9 items with onAspect34 and from 7 otherwise, so
        // 7 items show arrows only in the narrower layout.
        for (int i = 0; i < ApplicationController.itemTBL.Length; i++) {
            // 99じゃなかったらカウント
            if (ApplicationController.itemTBL[i] != 99) {
                itemCount++;
            }
        }
        if (ApplicationController.onAspect34) {
            SetActiveArrowObj(itemCount > 8);
        } else {
            SetActiveArrowObj(itemCount > 6);
        }
    }


    // -----------------
    // アイテム取得処理
    // -----------------
    private void GetItem(int _itemNo)
    {
        // Item SE 再生
        m_AudioSource.Play();

        // ItemObjを非表示にする
        GameObject.FindWithTag("RoomController").SendMessage("UnDispGetItemObj", _itemNo);

        // The item is registered after the sound starts and the room object is hidden, and before
        // the zoom board opens with type GET_ITEM.
        GetItemProc(_itemNo);

        // ラッピングしたZoomItemInfoクラスを作成して送るだめの準備
        ZoomItemInfo info = new ZoomItemInfo(
            _itemNo,
            Const.ZoomItemType.GET_ITEM
        );

        // アイテムスロットにアイテムを入れるときに
        // ItemCell画像 とウインドウ表示
        GameObject.FindWithTag("UIController").SendMessage("DispZoomItemBoard", info);
    }


    // --------------------
    // アイテム取得のみ処理
    // --------------------
    private void GetItemProc(int _itemNo)
    {
        // COFFEE_4KO expands into four separate slot items, the four coin numbers share one COIN
        // slot, and any other number gets its own slot.
        if (_itemNo == Const.Item.COFFEE_4KO) {
            // 取得した状態にして配列に入る最初に
            GetItemCoffee();

        } else if (_itemNo == Const.Item.COIN1 || _itemNo == Const.Item.COIN2 || _itemNo == Const.Item.COIN3 || _itemNo == Const.Item.COIN) {
            // 取得した状態にして配列に入る最初に
            GetItemCoin(_itemNo);

        } else {

            // 他のアイテムなら
            // アイテムを取得した状態にして配列に入る最初に
            ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.GET_ITEM;
            // Saved before the slot insert, so the state stays GET_ITEM even when the bar is full
            // and no cell is made.
            ApplicationController.SaveItemInfoProc();
            
            // スロット表示配列の0から回して、99の場所を探してそこに入れる　操作箇所
            SetItemTBL(_itemNo);

            // ItemArrow表示切替処理
            SetDispArrow();
        }
    }

    // -------------
    // アイテム取得
    // （コーヒー）
    // -------------
    private void GetItemCoffee()
    {
        // セットするアイテムまとめる
        ApplicationController.itemInfo[Const.Item.COFFEE_4KO]   = Const.ItemInfo.GET_ITEM;
        // The bundle itself is marked as got but never enters a slot; only COFFEE1 to COFFEE4 do,
        // each through its own insert and cell.
        ApplicationController.itemInfo[Const.Item.COFFEE1]      = Const.ItemInfo.GET_ITEM;
        ApplicationController.itemInfo[Const.Item.COFFEE2]      = Const.ItemInfo.GET_ITEM;
        ApplicationController.itemInfo[Const.Item.COFFEE3]      = Const.ItemInfo.GET_ITEM;
        ApplicationController.itemInfo[Const.Item.COFFEE4]      = Const.ItemInfo.GET_ITEM;
        ApplicationController.SaveItemInfoProc();

        SetItemTBL(Const.Item.COFFEE1);
        SetItemTBL(Const.Item.COFFEE2);
        SetItemTBL(Const.Item.COFFEE3);
        SetItemTBL(Const.Item.COFFEE4);

        // ItemArrow表示切替処理
        SetDispArrow();
    }


    // -------------
    // アイテム取得
    // （コイン）
    // -------------
    private void GetItemCoin(int _itemNo)
    {
        // The count is raised and saved before any COIN slot is made, so the new cell's
        // SetCoinImage already sees it; the first coin gives count 1 and sprite 33.
        ApplicationController.coinCount++;
        PlayerPrefs.SetInt( Const.PlayerPrefsKey.CoinCount, ApplicationController.coinCount );
        PlayerPrefs.Save();

        // Picking up COIN itself re-adds the slot only from DELETE_ITEM, the state PutItemCoin
        // sets when the count reaches zero.
        if (_itemNo == Const.Item.COIN) {

            // COINだったら
            if (ApplicationController.itemInfo[Const.Item.COIN] == Const.ItemInfo.DELETE_ITEM) {
                    ApplicationController.itemInfo[Const.Item.COIN] = Const.ItemInfo.GET_ITEM;
                SetItemTBL(Const.Item.COIN);
            }

        } else {

            // COINじゃなかったら
            ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.GET_ITEM;
            
            // COIN情報が
            // NO_ITEMか DELETE_ITEM なら 
            if (ApplicationController.itemInfo[Const.Item.COIN] == Const.ItemInfo.NO_ITEM ||
                ApplicationController.itemInfo[Const.Item.COIN] == Const.ItemInfo.DELETE_ITEM ) {

                    // The first coin (state NO_ITEM), or a coin after the slot was deleted,
                    // creates the single COIN slot; in any other COIN state, more coins only raise
                    // the count.
                    ApplicationController.itemInfo[Const.Item.COIN] = Const.ItemInfo.GET_ITEM;

                    //>>>もし削除アイテムなら、> 再度アイテムスロットにセットする
                    SetItemTBL(Const.Item.COIN);
            }
        }
        ApplicationController.SaveItemInfoProc();

        // ファインドしてすべてのItemCellにCoin画像に差し替えの関数を送る
        GameObject[] GObj = GameObject.FindGameObjectsWithTag("ItemCell");
        for (int i = 0; i < GObj.Length; i++) {
            // The existing coin cell redraws for the new count, for example from sprite 33 to 34
            // on the second coin.
            GObj[i].SendMessage("ChangeCoinImage");
        }

        // ItemArrow表示切替処理
        SetDispArrow();

    }


    // --------------------------------------
    // アイテムスロットにアイテムを入れる処理
    // --------------------------------------
    private void SetItemTBL(int _itemNo)
    {

        // -------------------------
        // 空いてるテーブルを前に詰める
        // -------------------------
        int tblNo = 0;
        // The first pass packs filled slots to the front in order, so [5,99,7,99] becomes
        // [5,7,99,99], closing holes left by the cells' DeleteItem.
        for (int i = 0; i < ApplicationController.itemTBL.Length; i++) {
            if (ApplicationController.itemTBL[i] != 99) {
                ApplicationController.itemTBL[tblNo] = ApplicationController.itemTBL[i];
                tblNo++;
            }
            // ItemCell フィールドの Destroy で無駄になった99も処理
            // まだ使われていないテーブルを再度 Noitemにする
        } for (int i = tblNo; i < ApplicationController.itemTBL.Length; i++) {
            // Every slot past the packed items is reset to 99, so no stale number stays duplicated
            // at the tail.
            ApplicationController.itemTBL[i] =  99;
        }



        // 99 also serves as the not-found marker for the search below.
        int tableNo = 99;

        // ---------------------------------------
        // アイテム表示スロットの配列の0から回す
        // ---------------------------------------
        for (int i = 0; i < ApplicationController.itemTBL.Length; i++) {

            // アイテムスロットに空いているフィールドを見つけたら
            if (ApplicationController.itemTBL[i] == 99) {

                // 取ったアイテムをスロットへ差し込みます
                // アプリを閉じるボタンでアプリ中断時にこれを保持して
                // 再度アプリを起動した時にこのループを回して表示する
                ApplicationController.itemTBL[i] = _itemNo;

                // 設置番号を更新
                tableNo = i;

                break;
            }
        }

        // ------------------------------
        // もしアイテムスロットが満員なら
        // ------------------------------
        if (tableNo == 99) {
            // With no 99 left, the item gets no slot and no cell, and the packed table is not
            // saved on this path.
            Debug.Log("*** ERROR -> ITEM OVER ***");
            return;
        }

        // アイテムスロットを表示する処理
        SetItemField(tableNo);

    }


    // -------------------
    // アイテムフィールド表示処理
    // -------------------
    private void SetItemField(int _TBLNo)
    {
        // ItemCellのアイテムパネルを作ってItemCellContentに置き、
        // 最後の空いているテーブルに入っているアイテム番号をセット
        GameObject itemCell = Instantiate(m_ItemCellPrefab, m_ItemCellContentObj.transform);
        // The cell is appended as the last child, and packing keeps the table order, so the child
        // order matches the slots.
        itemCell.SendMessage("SetItemNo", ApplicationController.itemTBL[_TBLNo]);

        // 配列の情報を保持
        SaveItemField(_TBLNo);
    }

    // -------------------
    // ItemArrow表示処理
    // -------------------
    private void SetActiveArrowObj(bool _active)
    {
        m_ArrowObj.SetActive(_active);
    }


    // -------------------
    // 配列の情報を保持する処理
    // -------------------
    private void SaveItemField(int _TBLNo)
    {
        // 配列の情報保持する操作
        // _TBLNoはつけておいたフィールド配列の番号
        PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item1, ApplicationController.itemTBL[0] );
        // Writes slots 0 to 11 into Item1 to Item12 on every call whatever _TBLNo is, so itemTBL
        // must hold at least 12 entries.
        PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item2, ApplicationController.itemTBL[1] );
        PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item3, ApplicationController.itemTBL[2] );
        PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item4, ApplicationController.itemTBL[3] );
        PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item5, ApplicationController.itemTBL[4] );
        PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item6, ApplicationController.itemTBL[5] );
        PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item7, ApplicationController.itemTBL[6] );
        PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item8, ApplicationController.itemTBL[7] );
        PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item9, ApplicationController.itemTBL[8] );
        PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item10,ApplicationController.itemTBL[9] );
        PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item11,ApplicationController.itemTBL[10] );
        PlayerPrefs.SetInt( Const.PlayerPrefsKey.Item12,ApplicationController.itemTBL[11] );
        PlayerPrefs.Save();
    }

    // -----------------
    // アイテムの再取得処理
    // -----------------
    private void GetAgainItem(int _itemNo)
    {
        // Same registration as a first pickup, without the sound, the room-object message or the
        // zoom board.
        GetItemProc(_itemNo);
    }


    // -----------------
    // アイテムを捨てる処理
    // -----------------
    private void PutItem(int _itemNo)
    {

        // Dropping a coin lowers the count instead of clearing the slot; any other item goes to
        // PUT_ITEM and its cell is removed.
        if (_itemNo == Const.Item.COIN) {
            PutItemCoin();
        } else {

            // 捨てた状態に変える
            ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.PUT_ITEM;
            ApplicationController.SaveItemInfoProc();

            DeleteItemField(_itemNo);
        }
    }

    // --------------------
    // コインを捨てる処理
    // --------------------
    private void PutItemCoin()
    {
        // コイン数を減らす
        ApplicationController.coinCount--;
        PlayerPrefs.SetInt( Const.PlayerPrefsKey.CoinCount, ApplicationController.coinCount );
        PlayerPrefs.Save();

        // コイン数が0になったら
        if(ApplicationController.coinCount == 0) {
            // At zero the COIN slot goes to DELETE_ITEM, which lets a later coin pickup create the
            // slot again.
            DeleteItem(Const.Item.COIN);

        } else {
            // ファインドしてすべてのItemCellに
            // Coin画像を変更するようにメッセージを送る
            GameObject[] GObj = GameObject.FindGameObjectsWithTag("ItemCell");
            for (int i = 0; i < GObj.Length; i++) {
                // Otherwise the coin cell redraws; for example, going from count 2 to 1 moves it
                // from sprite 34 to 33.
                GObj[i].SendMessage("ChangeCoinImage");
            }
        }

    }


    // -----------------
    // アイテムを捨てる処理
    // -----------------
    private void DeleteItem(int _itemNo)
    {
        // 捨てた状態に変える
        ApplicationController.itemInfo[_itemNo] = Const.ItemInfo.DELETE_ITEM;
        // DELETE_ITEM differs from the PUT_ITEM that PutItem sets, and GetItemCoin checks for
        // DELETE_ITEM when re-adding the coin.
        ApplicationController.SaveItemInfoProc();

        DeleteItemField(_itemNo);

    }


    // -----------------
    // アイテムを別のアイテムに変える処理
    // -----------------
    private void ChangeItem(ChangeItemInfo _info)
    {
        // 変更前は削除した状態に、変更後は取得した状態に変える
        ApplicationController.itemInfo[_info.beforeItemNo] = Const.ItemInfo.DELETE_ITEM;
        // The old item becomes DELETE_ITEM and the new one GET_ITEM; only the first slot holding
        // the old number is renamed, and the whole table is then saved.
        ApplicationController.itemInfo[_info.afterItemNo] = Const.ItemInfo.GET_ITEM;
        ApplicationController.SaveItemInfoProc();

        // アイテムTBLの変更前のところを変更後に差し替えて保持
        for (int i = 0; i < ApplicationController.itemTBL.Length; i++) {
            if (ApplicationController.itemTBL[i] == _info.beforeItemNo) {
                ApplicationController.itemTBL[i] = _info.afterItemNo;
                SaveItemField(i);
                break;
            }
        }

        // ファインドしてすべてのItemCellに画像の差し替えと黄色い枠の消灯を送る
        GameObject[] GObj = GameObject.FindGameObjectsWithTag("ItemCell");
        for (int i = 0; i < GObj.Length; i++) {
            GObj[i].SendMessage("ChangeItemImage", _info);
            // All frames go off, since the new item starts in GET_ITEM rather than keeping a
            // selection.
            GObj[i].SendMessage("UnDispFrameImage");
        }
    }


    // ---------------------
    // アイテムフィールド削除
    // ---------------------
    private void DeleteItemField(int _itemNo)
    {
        // ファインドしてItemNoを渡す処理をする 自分はすべての ItemCellが送られてきたItemNoと同じかどうか
        GameObject[] GObj = GameObject.FindGameObjectsWithTag("ItemCell");
        for (int i = 0; i < GObj.Length; i++) {
            // SendMessage runs each cell's DeleteItem at once, so the matching slot is already 99
            // when SetDispArrow counts below.
            GObj[i].SendMessage("DeleteItem", _itemNo);
        }

        // ItemArrow表示切替処理
        SetDispArrow();
    }


    // ---------------
    // ItemObjの操作制限
    // ---------------
    private void SetActiveItemSlot(bool _active)
    {
        m_GrpItemSlotObj.SetActive(_active);
    }

    // -------------
    // 送られてきたItemNoのSprite情報を保持するClassが送ってくる
    // -------------
    public Sprite GetItemImage(int _itemNo)
    {
        // 渡されたSpriteを返却
        return m_ItemSprite[_itemNo];
    }

}
