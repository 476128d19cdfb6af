/*
 * Shows the player's pets on the main screen, as one main slot or as two sub slots depending on
 * PlayerInfo.totalPetSlot. RefreshPetButtons hides all three buttons through InitButtons, then
 * turns on the ones for the current layout. Each slot then shows either the pet's sprite and name
 * or its unselected panel. All three buttons open one change-pet popup, which is created on first
 * use and kept in UIManager. In the two-slot layout a delayed ResetPetAnimation sets the sprites'
 * pose again.
 */
using UnityEngine;
using lormevex;

public class UIPetSelectPanelInMain : MonoBehaviour {
	
	public UIButton btnMain;
	public UIButton btnSub1;
	public UIButton btnSub2;
	
	public tk2dAnimatedSprite spritePetMain;
	public tk2dAnimatedSprite spritePetSub1;
	public tk2dAnimatedSprite spritePetSub2;

	public UISprite pnlUnselectedMain;
	public UISprite pnlUnselectedSub1;
	public UISprite pnlUnselectedSub2;
	
	public UISprite pnlChangePet;
	
	public UILabel lblPetNameMain;
	public UILabel lblPetNameSub1;
	public UILabel lblPetNameSub2;
	
	private void Start()
	{
		// All three buttons share one handler, and the clicked object is not used.
		UIEventListener.Get (btnMain.gameObject).onClick += OnChangePet;
		UIEventListener.Get (btnSub1.gameObject).onClick += OnChangePet;
		UIEventListener.Get (btnSub2.gameObject).onClick += OnChangePet;
	}
	
	private void OnChangePet( GameObject go )
	{
		// The popup is built only once; later clicks reopen the stored component, so its language
		// atlas is applied only when it is created.
		if(UIManager.GetInstance().popupChangePet == null)
		{
			GameObject popup = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changePet", new Vector3(0, 0, 474f));
			UIManager.GetInstance().popupChangePet = popup.GetComponent<UIPopupChangePet>();
			SceneManager.GetInstance().ChangeAtlasByLanuage(popup);
		}
		UIManager.GetInstance().popupChangePet.Open();
	}

	private void InitButtons()
	{
		// Everything starts hidden and disabled, so only the branch chosen below turns anything
		// back on.
		btnMain.enabled = false;
		btnMain.gameObject.SetActiveRecursively(false);

		btnSub1.enabled = false;
		btnSub1.gameObject.SetActiveRecursively(false);

		btnSub2.enabled = false;
		btnSub2.gameObject.SetActiveRecursively(false);
	}
	
	public void RefreshPetButtons()
	{
		InitButtons();
		
		PlayerInfo playerInfo = PlayerInfo.GetInstance();
		
		// Exactly 1 selects the single main slot; any other value, including 0, uses the two sub
		// slots.
		if ( playerInfo.totalPetSlot == 1 )
		{
			btnMain.enabled = true;
			btnMain.gameObject.SetActiveRecursively(true);
			btnSub1.gameObject.SetActiveRecursively(false);
			btnSub2.gameObject.SetActiveRecursively(false);
			
			pnlChangePet.gameObject.SetActiveRecursively(false);
			lblPetNameMain.gameObject.SetActiveRecursively(true);

			// An empty pet string means no pet is chosen; petData is read only when one is set.
			if ( playerInfo.pet != string.Empty )
			{
				pnlUnselectedMain.gameObject.SetActiveRecursively(false);
				
				// Every case does the same thing: it shows the sprite and loads the pet's
				// animation from petData, so the type makes no difference.
				switch (playerInfo.petData.type )
				{
					case "L":
						spritePetMain.gameObject.SetActiveRecursively(true);
						spritePetMain.anim = ResourceManager.GetInstance().GetPetSprite(playerInfo.petData);
						break;
					case "S":
						spritePetMain.gameObject.SetActiveRecursively(true);
						spritePetMain.anim = ResourceManager.GetInstance().GetPetSprite(playerInfo.petData);
						break;
					case "R":
						spritePetMain.gameObject.SetActiveRecursively(true);
						spritePetMain.anim = ResourceManager.GetInstance().GetPetSprite(playerInfo.petData);
						break;
					default:
						spritePetMain.gameObject.SetActiveRecursively(true);
						spritePetMain.anim = ResourceManager.GetInstance().GetPetSprite(playerInfo.petData);
						break;
				}
				
				lblPetNameMain.text = playerInfo.petData.name;

				// Starts the run clip 0.1 seconds in and stops it at once, leaving a still frame
				// of the pet.
				spritePetMain.Play("run", 0.1f);
				spritePetMain.Stop();
			}
			else
			{
				// With no pet, the sprite and name are hidden and the unselected panel and
				// change-pet prompt are shown.
				spritePetMain.gameObject.SetActiveRecursively(false);
				
				pnlUnselectedMain.gameObject.SetActiveRecursively(true);
				pnlChangePet.gameObject.SetActiveRecursively(true);
				
				lblPetNameMain.gameObject.SetActiveRecursively(false);
				spritePetMain.gameObject.SetActiveRecursively(false);

				pnlUnselectedMain.gameObject.SetActiveRecursively(true);
				pnlChangePet.gameObject.SetActiveRecursively (true);
				lblPetNameMain.gameObject.SetActiveRecursively (false);
			}
		}
		else
		{
			// The two-slot layout shows pet in sub slot 1 and pet2 in sub slot 2.
			btnMain.enabled = false;
			btnMain.gameObject.SetActiveRecursively(false);
			
			btnSub1.enabled = true;
			btnSub1.gameObject.SetActiveRecursively(true);
			btnSub2.enabled = true;
			btnSub2.gameObject.SetActiveRecursively(true);
			
			// sub1
			{
				// Each sub slot is reset to fully hidden first, then shows either its unselected
				// panel or the sprite with its name.
				spritePetSub1.gameObject.SetActiveRecursively(false);

				pnlUnselectedSub1.gameObject.SetActiveRecursively(false);
				lblPetNameSub1.gameObject.SetActiveRecursively(false);

				if (playerInfo.pet == string.Empty)
				{
					pnlUnselectedSub1.gameObject.SetActiveRecursively(true);
				}
				else
				{
					spritePetSub1.gameObject.SetActiveRecursively(true);
					lblPetNameSub1.gameObject.SetActiveRecursively(true);
					lblPetNameSub1.text = playerInfo.petData.name;
					
					if ( playerInfo.pet != string.Empty )
					{
						switch ( playerInfo.petData.type )
						{
							case "L":
								spritePetSub1.anim = ResourceManager.GetInstance().GetPetSprite(playerInfo.petData);
								break;
							case "S":
								spritePetSub1.anim = ResourceManager.GetInstance().GetPetSprite(playerInfo.petData);
								break;
							case "R":
								spritePetSub1.anim = ResourceManager.GetInstance().GetPetSprite(playerInfo.petData);
								break;
							default:
								spritePetSub1.anim = ResourceManager.GetInstance().GetPetSprite(playerInfo.petData);
								break;
						}
						
						spritePetSub1.Play("run", 0.1f);
						spritePetSub1.Stop();
					}
				}
			}
			
			spritePetSub2.gameObject.SetActiveRecursively(false);
			
			pnlUnselectedSub2.gameObject.SetActiveRecursively(false);
			lblPetNameSub2.gameObject.SetActiveRecursively(false);
			// Sub slot 2 reads pet2 and petData2, not the main pet fields.
			if (playerInfo.pet2 == string.Empty)
			{
				
				pnlUnselectedSub2.gameObject.SetActiveRecursively(true);
			}
			else
			{
				spritePetSub2.gameObject.SetActiveRecursively(true);
				lblPetNameSub2.gameObject.SetActiveRecursively(true);
				lblPetNameSub2.text = playerInfo.petData2.name;

				switch (playerInfo.petData2.type )
				{
					case "L":
						spritePetSub2.anim = ResourceManager.GetInstance().GetPetSprite(playerInfo.petData2);
						break;
						case "S":
						spritePetSub2.anim = ResourceManager.GetInstance().GetPetSprite(playerInfo.petData2);
						break;
						case "R":
						spritePetSub2.anim = ResourceManager.GetInstance().GetPetSprite(playerInfo.petData2);
						break;
					default:
						spritePetSub2.anim = ResourceManager.GetInstance().GetPetSprite(playerInfo.petData2);
						break;
				}
				
				spritePetSub2.Play("run", 0.1f);
				spritePetSub2.Stop();
			}
			
			// The 0.01-second delay runs ResetPetAnimation on a later frame; only the two-slot
			// branch schedules it.
			Invoke("ResetPetAnimation", 0.01f);
		}
	}
	
	/// <summary>
	/// Only sprites whose GameObject is active are touched, so hidden slots stay as they are.
	/// </summary>
	private void ResetPetAnimation()
	{
		if ( spritePetMain.gameObject.active == true )
		{
			spritePetMain.Play("run", 0.1f);
			spritePetMain.Stop();
		}
		
		if ( spritePetSub1.gameObject.active == true )
		{
			spritePetSub1.Play("run", 0.1f);
			spritePetSub1.Stop();
		}
		
		if ( spritePetSub2.gameObject.active == true )
		{
			spritePetSub2.Play("run", 0.1f);
			spritePetSub2.Stop();
		}
	}
}
