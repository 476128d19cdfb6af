/*
 * Shows a paged grid of artifacts for one of three categories (0, 1 and 2), chosen by tab toggles.
 * OpenArtifactList fetches the category's list from ArtifactAbilityData, goes back to the first
 * page and computes the last page index. RefreshArtifactList then fills the panels from the
 * current page's slice, writes a category description and shows or hides the page buttons. Tab
 * clicks reopen the list for their category, and the page buttons move one page and refresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIArtifactList : MonoBehaviour
{
	public UIToggle cbxTabRune;
	public UIToggle cbxTabAcc;
	public UIToggle cbxTabMagic;

	public List<ArtifactPanel> artifactPanelList;

	public UIButton btnPrevPage;
	public UIButton btnNextPage;

	public UILabel lblListDesc;

	/// <summary>
	/// Category index, matched by the tabs as 0, 1 and 2. It keeps its value between calls, so
	/// OpenArtifactList without a category reopens the last tab.
	/// </summary>
	private int _curType = 0;
	private int _curPage = 0;
	private int _pageMax = 1;
	
	private ARTIFACT_LIST_TYPE _type;
	private List<ArtifactData> _keepedArtifactList = new List<ArtifactData>();

	private void Awake()
	{
		if (cbxTabRune != null)
		{
			// Each handler is removed before it is added, so this component's handler is
			// registered at most once on each listener.
			UIEventListener.Get(cbxTabRune.gameObject).onClick -= OnClickTabRune;
		}
		if (cbxTabRune != null)
		{
			UIEventListener.Get(cbxTabRune.gameObject).onClick += OnClickTabRune;
		}
		if (cbxTabAcc != null)
		{
			UIEventListener.Get(cbxTabAcc.gameObject).onClick -= OnClickTabAcc;
		}
		if (cbxTabAcc != null)
		{
			UIEventListener.Get(cbxTabAcc.gameObject).onClick += OnClickTabAcc;
		}
		if (cbxTabMagic != null)
		{
			UIEventListener.Get(cbxTabMagic.gameObject).onClick -= OnClickTabMgic;
		}
		if (cbxTabMagic != null)
		{
			UIEventListener.Get(cbxTabMagic.gameObject).onClick += OnClickTabMgic;
		}

		// Unlike the tabs, the page buttons are not null-checked, so both must be assigned.
		UIEventListener.Get(btnPrevPage.gameObject).onClick -= OnClickPrevPage;
		UIEventListener.Get(btnPrevPage.gameObject).onClick += OnClickPrevPage;

		UIEventListener.Get(btnNextPage.gameObject).onClick -= OnClickNextPage;
		UIEventListener.Get(btnNextPage.gameObject).onClick += OnClickNextPage;
	}

	public void OpenArtifactList(int type_p = -1, ARTIFACT_LIST_TYPE type = ARTIFACT_LIST_TYPE.DEFAULT)
	{
		if (_keepedArtifactList != null)
		{
			_keepedArtifactList.Clear ();
		}
		else
		{
			_keepedArtifactList = new List<ArtifactData> ();
		}

		// A negative value, such as the default -1, keeps the current category.
		if (type_p >= 0)
		{
			_curType = type_p;
		}
		
		_type = type;
		
		_keepedArtifactList = ArtifactAbilityData.GetInstance().GetArtifactList(_curType, 0);
		
		// On a null list the method returns before the tabs, page or panels change, so the old
		// display stays on screen.
		if (_keepedArtifactList == null)
		{
			return;
		}

		RefreshCheckBoxState();

		_curPage = 0;
		// _pageMax is the zero-based index of the last page, not a page count. For example, 13
		// items over 6 panels gives Ceil(2.17) = 3, minus 1 = 2, so the pages are 0 to 2. An empty
		// category has the one page 0, with every slot disabled.
		_pageMax = Mathf.Max(0, (int)Mathf.Ceil((float)_keepedArtifactList.Count / (float)artifactPanelList.Count) - 1);

		RefreshArtifactList();
	}

	private void RefreshCheckBoxState()
	{
		if (cbxTabRune != null)
		{
			cbxTabRune.isChecked = _curType == 0;
		}

		if (cbxTabAcc != null)
		{
			cbxTabAcc.isChecked = _curType == 1;
		}

		if (cbxTabMagic != null)
		{
			cbxTabMagic.isChecked = _curType == 2;
		}
	}

	public void RefreshArtifactList()
	{
		if (_keepedArtifactList == null)
		{
			return;
		}

		// Panel slot i shows item baseIndex + i. With 6 panels and 13 items, page 2 starts at 12.
		// Slot 0 gets item 12 and slots 1 to 5 are disabled.
		int baseIndex = _curPage * artifactPanelList.Count;

		for (int i=0; i<artifactPanelList.Count; i++)
		{
			if (baseIndex + i < _keepedArtifactList.Count)
			{
				if (_type == ARTIFACT_LIST_TYPE.STAGE_SETTING)
				{
					artifactPanelList[i].SetData(_keepedArtifactList[baseIndex+i], false, true, false);
				}
				else
				{
					artifactPanelList[i].SetData(_keepedArtifactList[baseIndex+i], false, false, false);
				}
			}
			else
			{
				artifactPanelList[i].Disable();
			}
		}

		if (lblListDesc != null)
		{
			// Categories 0 and 1 show owned/total counts and a number that is 2 when the matching
			// unlock flag is set and 1 otherwise. Category 2 uses a fixed string, and any other
			// value leaves the label unchanged.
			switch (_curType)
			{
			case 0:
				int runeCount = 0;
				int runeTotalCount = 0;
				ArtifactAbilityData.GetInstance().GetArtifactListCount((int)ARTIFACT_TYPE.RUNE, out runeCount, out runeTotalCount);
				lblListDesc.text = string.Format(TextDatas.GetInstance().GetString("LABEL_ARTIFACT_LIST_DESC_RUNE"), runeCount+"/"+runeTotalCount, PlayerInfo.GetInstance().isUnlockArtifactRune == true ? 2 : 1);
				break;
			case 1:
				int accCount = 0;
				int accTotalCount = 0;
				ArtifactAbilityData.GetInstance().GetArtifactListCount((int)ARTIFACT_TYPE.ACC, out accCount, out accTotalCount);
				lblListDesc.text = string.Format(TextDatas.GetInstance().GetString("LABEL_ARTIFACT_LIST_DESC_ACC"), accCount+"/"+accTotalCount, PlayerInfo.GetInstance().isUnlockArtifactAcc == true ? 2 : 1);
				break;
			case 2:
				lblListDesc.text = TextDatas.GetInstance ().GetString ("LABEL_ARTIFACT_LIST_DESC_MAIGC");
				break;
			}
		}
		
		// A single page hides both buttons. Otherwise the first page hides Previous and the last
		// page hides Next.
		if (_pageMax == 0)
		{
			btnPrevPage.gameObject.SetActive(false);
			btnNextPage.gameObject.SetActive(false);
		}
		else
		{
			if (_curPage == 0)
			{
				btnPrevPage.gameObject.SetActive(false);
				btnNextPage.gameObject.SetActive(true);
			}
			else if (_curPage == _pageMax)
			{
				btnPrevPage.gameObject.SetActive(true);
				btnNextPage.gameObject.SetActive(false);
			}
			else
			{
				btnPrevPage.gameObject.SetActive(true);
				btnNextPage.gameObject.SetActive(true);
			}
		}
	}
	
	private void OnClickTabRune(GameObject go)
	{
		OpenArtifactList(0);
	}
	
	private void OnClickTabAcc(GameObject go)
	{
		OpenArtifactList(1);
	}

	private void OnClickTabMgic(GameObject go)
	{
		OpenArtifactList(2);
	}
	
	private void OnClickPrevPage(GameObject go)
	{
		// The bounds checks keep _curPage within 0 to _pageMax, so a click at either end does
		// nothing.
		if (_curPage > 0)
		{
			_curPage--;
			RefreshArtifactList();
		}
	}
	
	private void OnClickNextPage(GameObject go)
	{
		if (_curPage < _pageMax)
		{
			_curPage++;
			RefreshArtifactList();
		}
	}
}

/// <summary>
/// Who shows the list: the artifact screen (DEFAULT) or the stage setting, where an artifact is picked.
/// </summary>
public enum ARTIFACT_LIST_TYPE
{
	DEFAULT,
	/// <summary>
	/// With this value, RefreshArtifactList passes true as the third SetData argument for every
	/// shown panel.
	/// </summary>
	STAGE_SETTING,
}
