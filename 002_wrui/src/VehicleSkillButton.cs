using UnityEngine;

public class VehicleSkillButton : MonoBehaviour
{
    public UILabel label;   // 텍스트가 들어갈 label
    public UISprite icon;   // 스킬 아이콘이 들어갈 sprite
    public UISprite lockSprite; // 잠겨있는 스킬임을 나타낼 자물쇠 sprite
    public UISprite check;  // 습득 완료시 뜰 체크 sprite
    public int skillNum;    // 스킬번호

    private UIButton _skillButton;                  // 스킬버튼
    private UIVehicleLevelUp _vehicleLevelupPopup;  // 상위 구성고리
    private string _vehicleCode;    // 스킬의 vehicleCode (AA01,AA02,....)
    private bool _acquire;          // 스킬의 습득 여부
    private bool _isLock;           // 스킬의 잠금 여부

    public UILabel lastSkillNum;
    public UISprite lastSkillBack;

    private void Awake()
    {
        _skillButton = GetComponent<UIButton>();
    }

    private void Start()
    {
        UIEventListener.Get(_skillButton.gameObject).onClick = OnClickSkillButton;
    }

    /// <summary>
    /// 스킬 버튼 초기화
    /// </summary>
    /// <param name="num">스킬 번호</param>
    /// <param name="vehicleLevelupPopup">상위 구성고리</param>
    /// <param name="isLock">스킬 잠금 여부</param>
    public void Set(int num, string vehicleCode, UIVehicleLevelUp vehicleLevelupPopup, bool isLock)
    {
        this.skillNum = num;
        this._vehicleLevelupPopup = vehicleLevelupPopup;
        this._isLock = isLock;
        this._vehicleCode = vehicleCode;

        if (isLock) // 스킬 잠금 상태라면 자물쇠 sprite를 active
        {
            lockSprite.gameObject.SetActive(true);
        }
        else   // 스킬 잠금 상태가 풀렸다면 자물쇠 sprite를 inactive
        {
            lockSprite.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 스킬의 습득 여부에 따른 아이콘의 밝기와 check sprite를 설정
    /// </summary>
    /// <param name="acquired">스킬의 습득 여부</param>
    public void SetAcquire(bool acquired)
    {
        this._acquire = acquired;
        // The check sprite is always hidden here, whatever acquired is.
        check.gameObject.SetActive(false);  // 기본적으로 비활성화
        // Acquired skills show at full alpha, unacquired ones dimmed to 0.3.
        icon.alpha = (acquired) ? 1 : 0.3f;       // 습득 여부에 따른 alpha값 변조
        // Skill 29 alone has the extra number label and backing sprite; other buttons leave
        // lastSkillNum and lastSkillBack untouched, so they need not be assigned.
        if (skillNum == 29)
        {
            lastSkillNum.alpha = (acquired) ? 1 : 0.3f; // 습득 여부에 따른 alpha값 변조
            lastSkillBack.alpha = (acquired) ? 1 : 0.3f; // 습득 여부에 따른 alpha값 변조
        }
    }

    /// <summary>
    /// 스킬 버튼 클릭 이벤트
    /// </summary>
    private void OnClickSkillButton(GameObject go)
    {
        // The lock state and icon name passed are the values from the last Set, not re-read from
        // the player's data.
        UIManager.GetInstance().PopupVehicle().OpenSkillUpPanel(skillNum, _vehicleCode, _isLock, icon.spriteName);
    }

    /// <summary>
    /// Only the skill 29 button shows a count, formatted with a plus sign, e.g. 3 becomes "+3".
    /// </summary>
    public void SetLastSkillNum(int num)
    {
        if (skillNum != 29)
            return;
        lastSkillNum.text = string.Format("+{0}",num);
    }
}
