/*
 * Fills the three achievement rows for categories G, C and B from
 * lormevex.GAME_DATA.c_Achievement. OpenPanel first hides every row and shows every complete
 * marker. Then, for each key whose entry exists, is non-null and has complete_flag 0, it passes
 * the entry and key to that row's SetData and hides the row's marker. A missing or finished entry,
 * or a null dictionary, leaves that category showing its complete marker.
 */
using UnityEngine;

public class UIAchivementInfo : MonoBehaviour
{
    public AchievementPanel pnlAchivementGame;
    public GameObject pnlAchivementGameComplete;

    public AchievementPanel pnlAchivementCollect;
    public GameObject pnlAchivementCollectComplete;

    public AchievementPanel pnlAchivementBuy;
    public GameObject pnlAchivementBuyComplete;

    public void OpenPanel()
    {
        pnlAchivementGame.Disable();
        pnlAchivementCollect.Disable();
        pnlAchivementBuy.Disable();

        pnlAchivementGameComplete.SetActive(true);
        pnlAchivementCollectComplete.SetActive(true);
        pnlAchivementBuyComplete.SetActive(true);

        // Rows and markers are reset before this check, so a null dictionary still clears rows
        // left from a previous open.
        if (lormevex.GAME_DATA.c_Achievement == null)
        {
            return;
        }

        if (lormevex.GAME_DATA.c_Achievement.ContainsKey("G") && lormevex.GAME_DATA.c_Achievement["G"] != null && lormevex.GAME_DATA.c_Achievement["G"].complete_flag == 0)
        {
            pnlAchivementGame.SetData(lormevex.GAME_DATA.c_Achievement["G"], "G");
            pnlAchivementGameComplete.SetActive(false);
        }

        if (lormevex.GAME_DATA.c_Achievement.ContainsKey("C") && lormevex.GAME_DATA.c_Achievement["C"] != null && lormevex.GAME_DATA.c_Achievement["C"].complete_flag == 0)
        {
            pnlAchivementCollect.SetData(lormevex.GAME_DATA.c_Achievement["C"], "C");
            pnlAchivementCollectComplete.SetActive(false);
        }

        if (lormevex.GAME_DATA.c_Achievement.ContainsKey("B") && lormevex.GAME_DATA.c_Achievement["B"] != null && lormevex.GAME_DATA.c_Achievement["B"].complete_flag == 0)
        {
            pnlAchivementBuy.SetData(lormevex.GAME_DATA.c_Achievement["B"], "B");
            pnlAchivementBuyComplete.SetActive(false);
        }

    }

    public void Disable()
    {
        this.gameObject.SetActive(false);
    }







}
