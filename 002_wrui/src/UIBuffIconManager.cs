/*
 * Lays out one buff icon per BUFF_TYPE in a grid under this transform, seven per row and 50 units
 * apart, with rows going downward. AddData creates or updates an icon and re-lays the whole list.
 * EndBuffIcon only starts an icon's end animation; the icon keeps its slot until
 * SetPositionAfterEnd removes and destroys it and closes the gap. Init destroys every icon.
 */
using UnityEngine;
using System.Collections.Generic;


//---------------------------------------------
// 버프 아이콘 출력 매니징
//---------------------------------------------

public class UIBuffIconManager: MonoBehaviour
{	
	private const int INTERVAL_X = 50;
	private const int INTERVAL_Y = 50;
	private const int HORIZONTAL_MAX_NUM = 7;
	
	
	public UIBuffIcon preUibuff;
	
	public List<UIBuffIcon> uiBuffIconList = new List<UIBuffIcon>();
	
	private UIBuffIcon buffIcon;
	/// <summary>
	/// Shared by the lookup and layout loops; each resets it before use.
	/// </summary>
	private int _i;
	private int _tmpX;
	private int _tmpY;
	private Vector3 _pos;

	public void Init()
	{
		_i = 0;
		while (_i < uiBuffIconList.Count)
		{
			Destroy(uiBuffIconList[_i].gameObject);
			++_i;
		}
		
		uiBuffIconList.Clear();		
	}
	
	public void AddData(BUFF_TYPE buffType, int count)
	{
		buffIcon = GetBuffIcon(buffType);
		
		if (buffIcon == null)
		{		
			buffIcon = Instantiate(preUibuff) as UIBuffIcon;	
			uiBuffIconList.Add(buffIcon);
			buffIcon.transform.parent = transform;
			SceneManager.GetInstance().ChangeAtlasByLanuage(buffIcon.gameObject);
		}
		
		// The layout runs even when an existing icon was only updated, so icons sit in list order
		// after every add.
		buffIcon.SetData(buffType, count);
		
		SetPositionBuffIconList();
	}
	
	private UIBuffIcon GetBuffIcon(BUFF_TYPE buffType)
	{
		_i = 0;
		while (_i < uiBuffIconList.Count)
		{			
			if (uiBuffIconList[_i].type == buffType)
			{				
				return uiBuffIconList[_i];
			}
			++_i;
		}
		
		return null;
	}
	
	public void EndBuffIcon(BUFF_TYPE buffType)
	{		
		buffIcon = GetBuffIcon(buffType);
		if (buffIcon != null)
		{			
			buffIcon.SetEndAnimation();			
		}
	}
	
	public void UpdateBuffIconSlider(BUFF_TYPE buffType, float amount)
	{		
		buffIcon = GetBuffIcon(buffType);
		
		if (buffIcon != null)
		{
			buffIcon.SetSlider(amount);
		}
	}
	
	public void SetUsingAnimation(BUFF_TYPE buffType)
	{
		buffIcon = GetBuffIcon(buffType);
		
		if (buffIcon != null)
		{			
			buffIcon.SetUsingAnimation();
		}
	}
	
	public void SetPositionAfterEnd(BUFF_TYPE buffType)
	{		
		buffIcon = GetBuffIcon(buffType);

		if (buffIcon != null)
		{
			uiBuffIconList.Remove(buffIcon);
			Destroy(buffIcon.gameObject);
			SetPositionBuffIconList();
		}
	}
	
	private void SetPositionBuffIconList()
	{		
		_i = 0;
		while (_i < uiBuffIconList.Count)
		{		
			// Icons 0 to 6 fill the first row at x 0 to 300 with y 0.
			_tmpX = _i;
			_tmpY = 0;
			if (_i >= HORIZONTAL_MAX_NUM)
			{
				// Index 9 goes to column 2 of row 1 (x = 100, y = -50), index 14 to column 0 of row 2.
				_tmpX = _i % HORIZONTAL_MAX_NUM;
				_tmpY = _i / HORIZONTAL_MAX_NUM;
			}
			
			_pos = new Vector3(_tmpX * INTERVAL_X, _tmpY * -INTERVAL_Y, 0);
			uiBuffIconList[_i].transform.localPosition = _pos;

			++_i;
		}
	}
}
