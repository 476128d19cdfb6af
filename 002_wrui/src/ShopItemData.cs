/*
 * Holds one shop item's data as public fields, plus a helper that adds an offline adjustment to
 * the base quantity.
 */
using UnityEngine;
using JsonFx.Json;

public class ShopItemData
{
    public string id;
    public string name;
    public string info;
    public int cost_money;
    public int cost_gold;
    public int cost_cp;
    public int quentity;
    public int quentityOfflineGab;
    public string cash;
    public string dc;
    public string icon = string.Empty;
    public int op; // 구매 가능 횟수
    public bool isSelect;
    public ShopItemData()
    {
    }

    /// <summary>
    /// 행사품목을 제외한 인터넷 로드 후 수량
    /// </summary>
    public int GetQuentityWithOfflineGab()
    {
        // Example: quentity 5 and quentityOfflineGab -2 give 3.
        return (quentity + quentityOfflineGab);
    }
}
