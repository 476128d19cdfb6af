/*
 * Shows the pet shop list in a smaller popup with no buy counts or layout changes. Its button
 * closes it and opens the pet change popup, which is created and cached on UIManager on first use.
 */
using UnityEngine;

public class UIPopupShopItemSmall : UIPopupBase
{
    public UIButton btnMoving;
    public LeftShopItemPanel[] leftShopItemPanels;

    //Unity
    private void Start()
    {
        UIEventListener.Get(btnMoving.gameObject).onClick -= OnClickMoving;
        UIEventListener.Get(btnMoving.gameObject).onClick += OnClickMoving;
    }

    //public
    public void Open()
    {
        UIManager.GetInstance().CloseAllPopups();
        base.Open();

        gameObject.SetActive(true);

        int i = 0;
        var items = ShopDatas.GetInstance().GetPetItemList();
        foreach (var item in items)
        {
            // Items beyond the number of panels are skipped rather than shown.
            if (leftShopItemPanels.Length > i)
            {
                // State 1 matches the pet type in the larger popup, and the buy count is always
                // 0 here.
                leftShopItemPanels[i].SetData(item,1,0);
                ++i;
            }
        }

        // Panels left over after the last item are disabled.
        for (; i < leftShopItemPanels.Length; i++)
        {
            leftShopItemPanels[i].Disable();
        }
    }

    private void OnClickMoving(GameObject go)
    {
        Close();

        // The pet change popup is built once and then reused, as in the larger popup's pet branch.
        if (UIManager.GetInstance().popupChangePet == null)
        {
            GameObject obj = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changePet", new Vector3(0, 0, 474));
            UIManager.GetInstance().popupChangePet = obj.GetComponent<UIPopupChangePet>();
            SceneManager.GetInstance().ChangeAtlasByLanuage(obj);
        }

        UIManager.GetInstance().popupChangePet.Open();
    }
}
