/*
 * Fills one achievement row from a P_Achievement entry and its category key, and makes its action
 * button either claim the reward or jump to another screen. SetData hides the row for null data, a
 * complete_flag of 1 or an empty category. Otherwise it keeps the entry and category, fills the
 * progress bar, labels and reward icon, and picks a button sprite. OnClickAction reads the same
 * kept entry when clicked and repeats the progress test, so the sprite shown and the action it
 * triggers agree.
 */
using UnityEngine;

/// <summary>
/// Achievement 팝업에 넣은 스크립트까진 아니고 goto widget 과 자동으로 세팅해주는 부분의 스크립트다 그리고 쓰는 곳은 UIAchievementInfo 이다.
/// 
/// </summary>
public class AchievementPanel : MonoBehaviour
{
    public UISlider sldProgess;
    public UILabel lblProgessCount;
    public UILabel lblDesc;
    public UILabel lblName;
    public RewardIcon rewardIcon;
    public UISprite spBtnAction;
    public UIButton btnAction;

    public bool isRankingUI;

    /// <summary>
    /// Only x is rewritten for each reward. The y of 28 and the z of -10 stay fixed, and the same
    /// vector is reused across SetData calls.
    /// </summary>
    Vector3 rewardIconPos = new Vector3(0, 28f, -10f);

    /// <summary>
    /// Set only by a successful SetData and read by OnClickAction, which does nothing until both
    /// this and the category are set.
    /// </summary>
    P_Achievement _keepedData;
    string _keepedCategory;

    public void Disable()
    {
        gameObject.SetActive(false);
    }

    public void SetData(P_Achievement data_p, string achievementCategory_p)
    {
        if (data_p == null || data_p.complete_flag == 1 || string.IsNullOrEmpty(achievementCategory_p))
        {
            Disable();
            return;
        }
        gameObject.SetActive(true);

        _keepedData = data_p;
        _keepedCategory = achievementCategory_p;

        // Clamped to 1 so progress past the goal still just fills the bar. For example, 30 of 120
        // gives 0.25 and 150 of 100 gives 1.
        sldProgess.sliderValue = Mathf.Min(1.0f, (float)_keepedData.progress / (float)_keepedData.max_progress);

        if (!string.IsNullOrEmpty(_keepedData.unit))
        {
            lblProgessCount.text = string.Format("{0}/{1} {2}", UIManager.GetCommaScore(_keepedData.progress), UIManager.GetCommaScore(_keepedData.max_progress), _keepedData.unit);
        }
        else
        {
            lblProgessCount.text = string.Format("{0}/{1}", UIManager.GetCommaScore(_keepedData.progress), UIManager.GetCommaScore(_keepedData.max_progress));
        }

        if (!string.IsNullOrEmpty(_keepedData.desc))
        {
            lblDesc.text = _keepedData.desc;
        }
        else
        {
            lblDesc.text = string.Empty;
        }

        if (!string.IsNullOrEmpty(_keepedData.name))
        {
            lblName.text = _keepedData.name;
        }
        else
        {
            lblName.text = string.Empty;
        }

        bool rewardValid = false;

        if (!string.IsNullOrEmpty(_keepedData.reward))
        {
            // The reward must split on ':' into exactly two non-empty parts. Both parts go to
            // SetIcon, and the second is also parsed as a count. Any other shape hides the icon.
            string[] rewardStr = _keepedData.reward.Split(':');
            if (rewardStr.Length == 2 && !string.IsNullOrEmpty(rewardStr[0]) && !string.IsNullOrEmpty(rewardStr[1]))
            {
                rewardIcon.gameObject.SetActive(true);
                rewardIcon.SetIcon(rewardStr[0], rewardStr[1]);

                int rewardCount = 0;
                // A non-numeric count leaves rewardCount at 0, which falls in the first bracket.
                // Example: "X:2500" parses to 2500, which is under 10000, so x becomes 100.
                int.TryParse(rewardStr[1], out rewardCount);

                //숫자가 길어질수록 왼쪽으로 땡김
                if (rewardCount < 10)
                {
                    rewardIconPos.x = 115f;
                }
                else if (rewardCount < 100)
                {
                    rewardIconPos.x = 110f;
                }
                else if (rewardCount < 1000)
                {
                    rewardIconPos.x = 105f;
                }
                else if (rewardCount < 10000)
                {
                    rewardIconPos.x = 100f;
                }
                else if (rewardCount < 100000)
                {
                    rewardIconPos.x = 95f;
                }
                else
                {
                    rewardIconPos.x = 85f;
                }

                //위치도 갱신

                rewardIcon.transform.localPosition = rewardIconPos;


                rewardValid = true;
            }
        }

        if (!rewardValid)
        {
            rewardIcon.gameObject.SetActive(false);
        }
        //btn setting

        string btnSpName = string.Empty;

        // Reaching max_progress takes priority over any btn setting, so a finished entry gets the
        // claim sprite. Otherwise btn must be RUN or GO with a non-empty btn_goto. Any other value
        // leaves no sprite name.
        if (_keepedData.progress >= _keepedData.max_progress)
        {
            btnSpName = "btn_result_claim";
        }
        else if (!string.IsNullOrEmpty(_keepedData.btn) && !string.IsNullOrEmpty(_keepedData.btn_goto))
        {
            if (_keepedData.btn == "RUN")
            {
                btnSpName = "btn_result_run";
            }
            else if (_keepedData.btn == "GO")
            {
                btnSpName = "btn_result_go";
            }
        }

        if (!string.IsNullOrEmpty(btnSpName))
        {
            spBtnAction.spriteName = btnSpName;
            // Removing before adding keeps exactly one OnClickAction subscription across repeated
            // SetData calls. With no sprite name the handler is only removed, and the sprite keeps
            // its previous name.
            UIEventListener.Get(btnAction.gameObject).onClick -= OnClickAction;
            UIEventListener.Get(btnAction.gameObject).onClick += OnClickAction;
        }
        else
        {
            UIEventListener.Get(btnAction.gameObject).onClick -= OnClickAction;
        }
    }

    void OnClickAction(GameObject go)
    {
        if (_keepedData == null || string.IsNullOrEmpty(_keepedCategory))
        {
            return;
        }

        // Claiming sends only the category key in the reward request. The goto branch opens the
        // popup named by btn_goto, then closes the achievement popup if it is open.
        if (_keepedData.progress >= _keepedData.max_progress)
        {
            NetworkManager.GetInstance().SendGetAchievementReward(_keepedCategory);
        }
        else if (!string.IsNullOrEmpty(_keepedData.btn) && !string.IsNullOrEmpty(_keepedData.btn_goto))
        {
            Main.GetInstance().SetActionPopup(_keepedData.btn_goto, null, null, null);

            if (UIManager.GetInstance().popupAchievement != null && UIManager.GetInstance().popupAchievement.gameObject.activeSelf)
            {
                UIManager.GetInstance().popupAchievement.Close();
            }
        }


    }
}
