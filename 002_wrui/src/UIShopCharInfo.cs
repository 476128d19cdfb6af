/*
 * Shows the current player's character card, ride and pets, the ride's level-up cost and the
 * per-item stat bars, and plays short item-effect previews on a display player. `RefreshMyLevel`
 * pulls everything from `PlayerInfo`, `ShopDatas` and `LevelDatas` and picks which ride button is
 * visible. `SetPrevItemEffect` starts particles and sets `_isDash` and an expiry time. Each
 * `Update` then bobs the player and ride while dashing and calls `ResetPrevItemEffect` once that
 * time passes. Rest height comes from the player's y captured in `Start`, so the bob and reset
 * positions depend on `Start` having run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIShopCharInfo : MonoBehaviour 
{
    /// <summary>
    /// Chosen in `RefreshMyLevel`: the Japanese scale is used for the level label when the current
    /// language is Japanese, and the English scale otherwise.
    /// </summary>
    private Vector3 levelInfoLocalScale_jpn = new Vector3(16, 16, 1);
    private Vector3 levelInfoLocalScale_eng = new Vector3(19, 19, 1);
    public UILabel lblNowLevel;
	public UILabel lblVehicleCostNextLevel;
	public UILabel lblVehicleInfo;
	public UILabel lblVehicleNextLevel;
    public CharacterPerview charPreview;
    public UIButton btnVehicleLevelUp;
    public UIButton btnEvolution;
    public UIButton btnBuyVehicle;
    public UISprite pnlVehicleLevelUpEnough;
    public UILabel lblMagnet;
    public UILabel lblBridge;
    public UILabel lblWingCoin;
    public UILabel lblBig;
    public UILabel lblBooster;
    public UISlider sldMagnet;
    public UISlider sldBridge;
    public UISlider sldWingCoin;
    public UISlider sldBig;
    public UISlider sldBooster;
    public UISprite spChaSellTypeIcon;
    public UISprite spRideSellTypeIcon;
    public UISprite spPetSellTypeIcon;
    public FieldObject particleDash;
    public FieldObject particleDashPetSky;
    public FieldObject particleDashPetLand;
    public FieldObject particleDashLast;
    public FieldObject particleShield;
    public Player displayPlayer;
    public Vehicle displayVehicle;
    public PetLand displayPetLand;
    public PetSky displayPetSky;
    /// <summary>
    /// Phase passed to `MathDatas.Sin`; it is never reset, so each dash resumes the bob from
    /// wherever the last one left off.
    /// </summary>
    int _dashFrameCount;
    bool _isDash;
    float _basePlayerY;
    /// <summary>
    /// Time at which the running preview ends, with -1 meaning none. It starts at 0, so the first
    /// `Update` after time passes 0 runs `ResetPrevItemEffect` once, which sets it to -1.
    /// </summary>
    float _effectPreViewTime;
    float dy_Update;

    private static Dictionary<string, int>  em;
    private static Dictionary<string, int>  en;
    void Start()
	{
		// Rest height for the player, the ride and the dash particles in every bob and reset.
		_basePlayerY = displayPlayer.y;
		UIEventListener.Get(btnBuyVehicle.gameObject).onClick -= OnClickBuyVehicle;
		UIEventListener.Get(btnBuyVehicle.gameObject).onClick += OnClickBuyVehicle;

		UIEventListener.Get(btnVehicleLevelUp.gameObject).onClick -= OnClickVehicleLevelUp;
		UIEventListener.Get(btnVehicleLevelUp.gameObject).onClick += OnClickVehicleLevelUp;
		
		UIEventListener.Get(btnEvolution.gameObject).onClick -= OnClickVehicleEvolution;
		UIEventListener.Get(btnEvolution.gameObject).onClick += OnClickVehicleEvolution;
	}
	
	void Update()
	{
		// The ride offset is only refreshed while a ride is equipped.
		if (PlayerInfo.GetInstance().vehicle != string.Empty)
            displayPlayer.UpdateVehicleMarginPos();

		if (_isDash)
		{
			// Example: a smoothed delta of 0.016 adds (int)12.8 = 12 per frame, and the sine moves
			// the player and ride up to 25 units either side of rest height.
			_dashFrameCount += (int)(800 * Main.globalSmoothDeltaTime);
			dy_Update = MathDatas.Sin(_dashFrameCount) * 25;
			
			displayPlayer.y = _basePlayerY + dy_Update;
			displayPlayer.RenderPosition();
			
			displayVehicle.y = _basePlayerY + dy_Update;
			displayVehicle.RenderPosition();
			
			// Both dash particles trail 25 units below the bobbing player.
			particleDash.y = displayPlayer.y - 25;
			particleDash.RenderPosition();
			
			particleDashLast.y = displayPlayer.y - 25;
			particleDashLast.RenderPosition();
		}
		
		if (_effectPreViewTime > -1 && Time.time > _effectPreViewTime)
		{
			ResetPrevItemEffect();
		}
	}
	
    void OnClickBuyVehicle(GameObject go)
    {
        // The ride-change popup is created and cached on the first click only, then reopened on
        // later clicks.
        if (UIManager.GetInstance().popupChangeVehicle == null)
        {
            GameObject popup = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changeVehicle", new Vector3(0, 0, 800f));
            UIManager.GetInstance().popupChangeVehicle = popup.GetComponent<UIPopupChangeVehicle>();
            SceneManager.GetInstance().ChangeAtlasByLanuage(popup);
        }
        UIManager.GetInstance().popupChangeVehicle.Open();
    }

    void OnClickVehicleLevelUp(GameObject go)
    {
        // This only sends the request; no label or button here changes from this click.
        NetworkManager.GetInstance().SendVehicleLevelUp();
    }

    void OnClickVehicleEvolution(GameObject go)
    {
		UIManager.GetInstance().popupEvolution.Open(PlayerInfo.GetInstance().vehicle);
    }
	
	public void RefreshMyLevel()
    {
        PlayerInfo p = PlayerInfo.GetInstance();

        // Colour-tagged text of the card display name and character name, with the ride's level
        // and name appended when a ride is equipped.
        string nowLevel = p.GetCharacterCardDisplayName(p.charCardType, "[41E5CC]", "[FFFFFF]") + " [FFEF33]" + TextDatas.CHAR_NAMES[p.GetCharacterCardTypeName(p.charCardType)];

        if (p.vehicle != string.Empty)
        {
            nowLevel += (" [41E5CC]Lv." + p.GetVehicleLevel() + " [FFEF33]" + TextDatas.CHAR_NAMES[p.vehicle]);
        }

        // Japanese uses scale 20 for the three ride labels, and other languages use 26.
        if (LineManager.instance.currentLanguage == SystemLanguage.Japanese)
        {
            lblNowLevel.transform.localScale = levelInfoLocalScale_jpn;
            Vector3 tempLocalSacle = new Vector3(20, 20, 1);
            lblVehicleCostNextLevel.transform.localScale = tempLocalSacle;
            lblVehicleInfo.transform.localScale = tempLocalSacle;
            lblVehicleNextLevel.transform.localScale = tempLocalSacle;
        }
        else
        {
            lblNowLevel.transform.localScale = levelInfoLocalScale_eng;
            Vector3 tempLocalSacle = new Vector3(26, 26, 1);
            lblVehicleCostNextLevel.transform.localScale = tempLocalSacle;
            lblVehicleInfo.transform.localScale = tempLocalSacle;
            lblVehicleNextLevel.transform.localScale = tempLocalSacle;
        }

        // The format fills in the name text and the rounded bonus money percent.
        lblNowLevel.text = string.Format(TextDatas.SHOP_MYINFO_NAME2, nowLevel, p.GetSelectLevelBonusMoneyPercentUseRound().ToString());
      
        // The preview is rebuilt from the current card, ride, deco and evolution levels and both
        // pets before it is positioned and redrawn.
        charPreview.Init(p.GetCharacterCardSpriteName(p.charCardType), p.vehicle, p.GetDecoVehicleLevel(), p.GetEvolutionVehicleLevel(), p.petData, p.petData2);
        charPreview.SetPositionPlayer(116, 106, 0);
        charPreview.SetPositionVehicle(116, 106, 5);
        charPreview.RefreshDisplay();
        
        // Without a ride, only the buy button shows. With a ride, the level-up button shows if
        // `LevelDatas` allows it. Otherwise the evolution button shows if evolution level is below
        // 1 and an evolution price exists. Failing both, the panel `pnlVehicleLevelUpEnough`
        // shows.
        if (p.vehicle == string.Empty)
        {
            btnVehicleLevelUp.isEnabled = false;
            btnVehicleLevelUp.gameObject.SetActiveRecursively(false);
            pnlVehicleLevelUpEnough.gameObject.SetActiveRecursively(false);

			btnEvolution.isEnabled = false;
			btnEvolution.gameObject.SetActiveRecursively(false);
            
            btnBuyVehicle.gameObject.SetActiveRecursively(true);
        }
        else
        {
            btnBuyVehicle.gameObject.SetActiveRecursively(false);

			lormevex.ItemPrice data = ShopDatas.GetInstance().GetVehicleEvPrice(p.vehicle);

			if (LevelDatas.GetInstance().CanLevelUpVehicle())
            {
                btnVehicleLevelUp.isEnabled = true;
                btnVehicleLevelUp.gameObject.SetActiveRecursively(true);
                int levelupPrice = ShopDatas.GetInstance().GetLevelUpPrice(p.vehicle, p.GetVehicleLevel(), p.GetEvolutionVehicleLevel());
                lblVehicleCostNextLevel.text = UIManager.GetCommaScore(levelupPrice);

                // The cost is dark brown when the player's money covers it and red when it does
                // not.
                if ((Xint)levelupPrice <= p.money)
                    lblVehicleCostNextLevel.color = new Color(0.2862745f, 0.1764706f, 0.05882353f, 1.0f);
                else
                    lblVehicleCostNextLevel.color = new Color(1.0f, 0.1764706f, 0.05882353f, 1.0f);

                // The next level shown is the current ride level plus one, so Lv.4 reads 5.
                lblVehicleNextLevel.text = string.Format(TextDatas.SHOP_MYINFO_NAME, p.GetVehicleLevel() + 1);
                lblVehicleInfo.text = TextDatas.CHAR_NAMES[p.vehicle];
                pnlVehicleLevelUpEnough.gameObject.SetActiveRecursively(false);

				btnEvolution.isEnabled = false;
				btnEvolution.gameObject.SetActiveRecursively(false);
            }
			else if(p.GetEvolutionVehicleLevel() < 1 && data != null)
			{
				btnVehicleLevelUp.isEnabled = false;
				btnVehicleLevelUp.gameObject.SetActiveRecursively(false);
				pnlVehicleLevelUpEnough.gameObject.SetActiveRecursively(false);
				
				btnEvolution.isEnabled = true;
				btnEvolution.gameObject.SetActiveRecursively(true);
			}
            else
            {
                btnVehicleLevelUp.isEnabled = false;
                btnVehicleLevelUp.gameObject.SetActiveRecursively(false);
                pnlVehicleLevelUpEnough.gameObject.SetActiveRecursively(true);

				btnEvolution.isEnabled = false;
				btnEvolution.gameObject.SetActiveRecursively(false);
            }
        }

        // Level info is recomputed before it is read, so the bars match the current card and ride.
        p.UpdateLevelInfo();
        LevelInfo levelInfo = p.levelInfo;

        lblMagnet.text = string.Format(TextDatas.INFO_LEVEL_MAGNET, levelInfo.timeMagnet.ToShortString(1));
        lblBridge.text = string.Format(TextDatas.INFO_LEVEL_BRIDGE, levelInfo.timeBridge.ToShortString(0));
        lblWingCoin.text = string.Format(TextDatas.INFO_LEVEL_WINGCOIN_PERCENT, levelInfo.rateWingCoin.ToShortString(1));
        lblBig.text = string.Format(TextDatas.INFO_LEVEL_BOMB, levelInfo.timeBig.ToShortString(1));
        lblBooster.text = string.Format(TextDatas.INFO_LEVEL_BOOSTER, levelInfo.timeBooster.ToShortString(1));
        // Each step is out of 6: step 3 gives a half-filled slider, and step 6 fills it.
        sldMagnet.sliderValue = levelInfo.stepMagnet / 6f;
        sldBridge.sliderValue = levelInfo.stepBridge / 6f;
        sldWingCoin.sliderValue = levelInfo.stepWingCoin / 6f;
        sldBig.sliderValue = levelInfo.stepBig / 6f;
        sldBooster.sliderValue = levelInfo.stepBooster / 6f;
    }

	public void RefreshSellTypeIcon()
	{
		setSellITypeIcon (spChaSellTypeIcon, ShopDatas.GetInstance().GetSellType(lormevex.PRODUCT_TYPE.CHAR));
		setSellITypeIcon (spRideSellTypeIcon, ShopDatas.GetInstance().GetSellType(lormevex.PRODUCT_TYPE.RIDE));
		setSellITypeIcon (spPetSellTypeIcon, ShopDatas.GetInstance().GetSellType(lormevex.PRODUCT_TYPE.PET));
	}

	void setSellITypeIcon(UISprite sp, string sellType)
	{
		// A null or unrecognised sell type hides the icon; only SALE, HOT and NEW show a sprite.
		if (sellType == null)
		{
			sp.gameObject.SetActiveRecursively(false);
			return;
		}
		switch(sellType)
		{
		case "SALE":
			sp.gameObject.SetActiveRecursively(true);
			sp.spriteName = "font_sale";
			break;
		case "HOT":
			sp.gameObject.SetActiveRecursively(true);
			sp.spriteName = "font_hot";
			break;
		case "NEW":
			sp.gameObject.SetActiveRecursively(true);
			sp.spriteName = "font_new";
			break;
		default:
			sp.gameObject.SetActiveRecursively(false);
			break;
		}
	}

	public void RefreshShopCharInfo()
	{
		RefreshMyLevel();
	}
	
	public void SetPrevItemEffect(string itemId)
	{
		// Preview requests are ignored while this object is inactive.
		if (!gameObject.active)
			return;
		
		PlayerInfo pi = PlayerInfo.GetInstance();
		
		// All five particles are stopped first, so only the chosen item's effects play.
		particleDash.particle.Stop();
		particleDashPetSky.particle.Stop();
		particleDashPetLand.particle.Stop();
		particleShield.particle.Stop();
		particleDashLast.particle.Stop();
		
		PetData petData1 = pi.GetPetData(pi.pet);
		PetData petData2 = pi.GetPetData(pi.pet2);
		switch(itemId)
		{
		case "ITM1":
			particleDash.particle.Play();
			// Each pet present adds the sky or land dash particle by its kind; two pets of the
			// same kind play the same particle twice.
			if (petData1 != null) { if (petData1.isSky) particleDashPetSky.particle.Play(); else particleDashPetLand.particle.Play(); }
			if (petData2 != null) { if (petData2.isSky) particleDashPetSky.particle.Play(); else particleDashPetLand.particle.Play(); }
			_isDash = true;
			charPreview.SetDisplayCharacterMotion("dash", 20);
			// Each preview lasts 3 seconds before `Update` resets it.
			_effectPreViewTime = Time.time + 3;
			break;
		case "ITM2":
			// The shield preview doesn't bob, so the player and ride drop straight back to rest height.
			displayPlayer.y = _basePlayerY;
			displayPlayer.RenderPosition();
			displayVehicle.y = _basePlayerY;
			displayVehicle.RenderPosition();
			particleShield.particle.Play();
			_isDash = false;
			charPreview.SetDisplayCharacterMotion("run", 20);
			_effectPreViewTime = Time.time + 3;
			break;
		case "ITM3":
			particleDashLast.particle.Play();
			_isDash = true;
			charPreview.SetDisplayCharacterMotion("dash", 20);
			_effectPreViewTime = Time.time + 3;
			break;
		// This id, like any unlisted id, leaves the particles stopped but keeps `_isDash` and the
		// expiry time as they were.
		case "ITM4":
			break;
		}
	}
	
	/// <summary>
	/// Stops all previews, clears the expiry, ends the dash bob, puts the player and ride back at
	/// rest height and returns the preview character to running.
	/// </summary>
	public void ResetPrevItemEffect()
	{
		particleDash.particle.Stop();
		particleDashPetSky.particle.Stop();
		particleDashPetLand.particle.Stop();
		particleShield.particle.Stop();
		particleDashLast.particle.Stop();
		
		_effectPreViewTime = -1;
		
		_isDash = false;
		displayPlayer.y = _basePlayerY;
		displayPlayer.RenderPosition();
		displayVehicle.y = _basePlayerY;
		displayVehicle.RenderPosition();
		
		charPreview.SetDisplayCharacterMotion("run", 20);
	}
}
