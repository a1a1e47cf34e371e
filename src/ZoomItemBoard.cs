/*
 * Shows one inventory item enlarged and lets a tap change it. DispItem stores the item number and
 * sets the sprite and size. OnItemButton opens items, combines the two KI parts or unlocks the
 * book; it writes each change to ApplicationController.itemInfo and itemTBL, saves them and tells
 * ItemCell objects to redraw. Closing returns the zoomed item to the got state and restores the
 * menu button that Start hid.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;



public class ZoomItemBoard : MonoBehaviour {

	[ SerializeField ]
	private Image m_ItemImage;
	[ SerializeField ]
	private GameObject m_CloseImageObj;

	/// <summary>
	/// The item currently shown; ChangeItemProc updates it, so later checks in OnItemButton see the
	/// new item.
	/// </summary>
	private int m_ItemNo;
	private bool m_OnButton = false;



	private void Start() {
		GameObject.FindWithTag ( "UIController" ).SendMessage ( "UnDispMenuButtonForZoomBoard" );
	}

	private void DispItem ( ZoomItemInfo _info ) {
		m_ItemNo = _info.itemNo;

		// Coins have no single image; SetCoinImage picks one by the coin count.
		if ( _info.itemNo == Const.Item.COIN ) {
			SetCoinImage();
		}
		else {
			m_ItemImage.sprite = SetItemImage ( _info.itemNo );
			SetItemSize ( _info.itemNo );
		}
	}

	/// <summary>
	/// Despite its name, this only returns the sprite from ItemController, and callers assign it.
	/// </summary>
	private Sprite SetItemImage(int _itemNo) {
		ItemController itemController = GameObject.FindWithTag ( "ItemController" ).gameObject.GetComponent<ItemController>();
		return itemController.GetItemImage ( _itemNo );
	}

	private void SetItemSize(int _itemNo) {
		// スプレッドシートから引っ張ってくる
		Entity_ItemSize entity_itemSize = Resources.Load ( "Data/RoomItemSize" ) as Entity_ItemSize;
		RectTransform rectTransform = this.gameObject.transform.Find ( "ItemImage" ).GetComponent<RectTransform>();
		rectTransform.sizeDelta = new Vector2 ( entity_itemSize.sheets[0].list[_itemNo].zoomsizex, entity_itemSize.sheets[0].list[_itemNo].zoomsizey );
	}

	private void SetCoinImage() {
		// A count of 1 uses item 33's image and size, 2 uses 34, and every other count, including
		// 0, uses 35.
		switch ( ApplicationController.coinCount ) {
		case 1:
			m_ItemImage.sprite = SetItemImage ( 33 );
			SetItemSize ( 33 );
			break;
		case 2:
			m_ItemImage.sprite = SetItemImage ( 34 );
			SetItemSize ( 34 );
			break;
		default:
			m_ItemImage.sprite = SetItemImage ( 35 );
			SetItemSize ( 35 );
			break;
		}
	}

	public void OnItemButton() {
		// The checks run in order on one tap. ChangeItemProc swaps m_ItemNo, so once the coffee
		// beans open, the later m_ItemNo tests see COFFEE_MAME_OPEN.
		if ( m_ItemNo == Const.Item.COFFEE_MAME ) {
			ApplicationController.SaveEventInfoProc ( 87 );
			GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlayGetItemSound" );
			ChangeItemProc ( new ChangeItemInfo ( Const.Item.COFFEE_MAME, Const.Item.COFFEE_MAME_OPEN ) );
		}

		if ( m_ItemNo == Const.Item.MEMO ) {
			ApplicationController.SaveEventInfoProc ( 93 );
			GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlayGetItemSound" );
			ChangeItemProc ( new ChangeItemInfo ( Const.Item.MEMO, Const.Item.MEMO_OPEN ) );
		}

		// If one part is zoomed while the other is selected, the two are combined; the next check
		// covers the reverse case.
		if ( ApplicationController.itemInfo[Const.Item.KI_PARTS1] == Const.ItemInfo.ZOOM_ITEM && ApplicationController.itemInfo[Const.Item.KI_PARTS2] == Const.ItemInfo.SELECT_ITEM ) {
			CombineProc();
		}

		if ( ApplicationController.itemInfo[Const.Item.KI_PARTS2] == Const.ItemInfo.ZOOM_ITEM && ApplicationController.itemInfo[Const.Item.KI_PARTS1] == Const.ItemInfo.SELECT_ITEM ) {
			CombineProc();
		}

		if ( ApplicationController.itemInfo[Const.Item.BOOK] == Const.ItemInfo.ZOOM_ITEM && ApplicationController.itemInfo[Const.Item.BOOK_KEY] == Const.ItemInfo.SELECT_ITEM ) {
			OpenBookProc();
		}

		if ( m_ItemNo == Const.Item.CAPSULE ) {
			// Unlike ChangeItemProc, this sets the capsule's replacement to GET_ITEM rather than
			// ZOOM_ITEM, leaves m_ItemNo and the sprite as they were, and hides the frame on every
			// cell.
			ApplicationController.SaveEventInfoProc ( 82 );

			ApplicationController.itemInfo[Const.Item.CAPSULE] = Const.ItemInfo.DELETE_ITEM;
			ApplicationController.itemInfo[Const.Item.CAPSURE_OPEN] = Const.ItemInfo.GET_ITEM;
			ApplicationController.SaveItemInfoProc();

			for ( int i = 0; i < ApplicationController.itemTBL.Length; i++ ) {
				// 選択していたアイテムを見つけ、アイテムデータ、アイテムテーブルを更新
				if ( ApplicationController.itemTBL[i] == Const.Item.CAPSULE ) {

					ApplicationController.itemTBL[i] = Const.Item.CAPSURE_OPEN;
					ApplicationController.SaveItemTBLProc ( i );
					ChangeItemInfo changeItemInfo = new ChangeItemInfo ( Const.Item.CAPSULE, Const.Item.CAPSURE_OPEN );

					GameObject[] itemCellObjs = GameObject.FindGameObjectsWithTag ( "ItemCell" );
					for ( int j = 0; j < itemCellObjs.Length; j++ ) {
						itemCellObjs[j].SendMessage ( "ChangeItemImage", changeItemInfo );
						itemCellObjs[j].SendMessage ( "UnDispFrameImage" );
					}
					break;
				}
			}

			GameObject.FindWithTag ( "ItemController" ).SendMessage ( "GetItem", Const.Item.MEMO );
		}

		// On the tap that starts CoOpenBook, BOOK_UNLOCK becomes ZOOM_ITEM only after the
		// one-second wait, so this swap shows on a later tap.
		if ( ApplicationController.itemInfo[Const.Item.BOOK_UNLOCK] == Const.ItemInfo.ZOOM_ITEM ) {
			m_ItemImage.sprite = SetItemImage ( Const.Item.BOOK_KAKUDAI );
		}
	}

	/// <summary>
	/// For example, BOOK to BOOK_UNLOCK marks BOOK deleted and BOOK_UNLOCK zoomed, saves, shows the
	/// new sprite, rewrites only the first itemTBL slot holding BOOK and notifies each ItemCell;
	/// the size from the previous item is kept.
	/// </summary>
	private void ChangeItemProc ( ChangeItemInfo _info ) {
		m_ItemNo = _info.afterItemNo;

		ApplicationController.itemInfo[_info.beforeItemNo] = Const.ItemInfo.DELETE_ITEM;
		ApplicationController.itemInfo[_info.afterItemNo] = Const.ItemInfo.ZOOM_ITEM;
		ApplicationController.SaveItemInfoProc();

		m_ItemImage.sprite = SetItemImage ( _info.afterItemNo );

		for ( int i = 0; i < ApplicationController.itemTBL.Length; i++ ) {
			// 選択していたアイテムを見つけ、アイテムデータ、アイテムテーブルを更新
			if ( ApplicationController.itemTBL[i] == _info.beforeItemNo ) {

				ApplicationController.itemTBL[i] = _info.afterItemNo;
				ApplicationController.SaveItemTBLProc ( i );

				GameObject[] itemCellObjs = GameObject.FindGameObjectsWithTag ( "ItemCell" );
				for ( int j = 0; j < itemCellObjs.Length; j++ ) {
					itemCellObjs[j].SendMessage ( "ChangeItemImage", _info );
				}
				break;
			}
		}
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so the remaining checks in OnItemButton still
	/// run after this call.
	/// </summary>
	private void CombineProc() {
		GameObject.FindWithTag ( "ItemController" ).SendMessage ( "DeleteItem", Const.Item.KI_PARTS1 );
		GameObject.FindWithTag ( "ItemController" ).SendMessage ( "DeleteItem", Const.Item.KI_PARTS2 );

		GameObject.FindWithTag ( "ItemController" ).SendMessage ( "GetItem", Const.Item.KI_PARTS );

		ApplicationController.SaveEventInfoProc ( 3 );
		Destroy ( this.gameObject );
	}

	private void OpenBookProc() {
		StartCoroutine ( CoOpenBook() );
	}

	private IEnumerator CoOpenBook() {
		// Holding m_OnButton blocks the close button during the one-second wait; the key is
		// removed at once and the book changes after the wait.
		m_OnButton = true;
		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlayUnlockKeySound" );

		GameObject.FindWithTag ( "ItemController" ).SendMessage ( "DeleteItem", Const.Item.BOOK_KEY );

		yield return new WaitForSeconds ( 1f );	// 効果音待ち

		ApplicationController.SaveEventInfoProc ( 20, 21 );

		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlayBookTurnPageSound" );
		ChangeItemProc ( new ChangeItemInfo ( Const.Item.BOOK, Const.Item.BOOK_UNLOCK ) );
		m_OnButton = false;
	}

	public void OnCloseButton() {
		if ( m_OnButton ) {
			return;
		}
		GameObject.FindWithTag ( "AudioMixerController" ).SendMessage ( "PlaySystemButtonTapSound" );
		m_OnButton = true;

		m_CloseImageObj.transform.DOPunchScale ( 
				new Vector3(0.5f, 0.5f, 0.5f),  // 振動の強さ＆方向
				0.2f,  // 振動が続く秒数
				1,  // 1秒あたりの振動回数
				0f  // ランダムだとバウンドする感じ???
			)
			.OnComplete ( 
				() => {
					// selectアイテムをzoomから見つけ、getに戻す
					for ( int i = 0; i < ApplicationController.itemInfo.Length; i++ ) {
						// Only the first zoomed item found is reset; then the save runs and the
						// loop stops.
						if ( ApplicationController.itemInfo[i] == Const.ItemInfo.ZOOM_ITEM ) {
							ApplicationController.itemInfo[i] = Const.ItemInfo.GET_ITEM;
							ApplicationController.SaveItemInfoProc();
							break;
						}
					}

					GameObject[] itemCellObjs = GameObject.FindGameObjectsWithTag ( "ItemCell" );
					for ( int i = 0; i < itemCellObjs.Length; i++ ) {
						itemCellObjs[i].SendMessage ( "UnDispFrameImageFromZoomBoard" );
					}

					GameObject.FindWithTag ( "UIController" ).SendMessage ( "DispMenuButtonForZoomBoard" );
					Destroy ( this.gameObject );
				}
			);
	}
}
