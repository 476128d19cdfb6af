/*
 * Fills a fixed array of shop item panels from one of two `ShopDatas` lists, chosen by a state
 * code. It then disables every panel past the last filled one. The stored state is also handed to
 * each panel with its data.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILeftShop : MonoBehaviour
{
	public LeftShopItemPanel[] leftShopItemPanels;
	int _curState;
	
	public void RefreshLeftShop(int state)
	{
		_curState = state;

		// State 0 uses the char pack list and state 1 uses the pet list; any other value stores
		// the state but leaves the panels as they were.
		if (_curState == 0)
		{
			RefreshCharPack();
		}
		else if(_curState == 1)
		{
			RefreshShopPet();
		}
	}
	void RefreshCharPack()
	{
		int index = 0;
		List<ShopItemData> dataList = ShopDatas.GetInstance().GetCharPackList();
		foreach (ShopItemData data in dataList)
		{
			leftShopItemPanels[index].SetData(data, _curState);
			index++;
		}
		
		// `index` carries on from where the fill loop stopped, so with 3 items and 5 panels,
		// panels 3 and 4 are disabled.
		for (; index < leftShopItemPanels.Length; index++)
		{
			leftShopItemPanels[index].Disable();
		}
	}
	void RefreshShopPet()
	{
		int index = 0;
		List<ShopItemData> dataList = ShopDatas.GetInstance().GetPetItemList();
		foreach (ShopItemData data in dataList)
		{
			leftShopItemPanels[index].SetData(data, _curState);
			index++;
		}
		
		for (; index < leftShopItemPanels.Length; index++)
		{
			leftShopItemPanels[index].Disable();
		}
	}	
}
