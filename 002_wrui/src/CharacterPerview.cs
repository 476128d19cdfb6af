using UnityEngine;

/// <summary>
/// A preview of a runner on its ride with its pets: Init says what to show, the SetPosition calls
/// where the runner and the ride stand, SetDisplayCharacterMotion which motion the runner plays.
/// There is no renderer, so the preview keeps what it was given and RefreshDisplay has nothing to
/// redraw.
/// </summary>
public class CharacterPerview : MonoBehaviour
{
	public string characterSprite;
	public string vehicle;
	public int decoLevel;
	public int evolutionLevel;
	public PetData pet;
	public PetData pet2;
	public PetLevelData petLevel;
	public PetLevelData petLevel2;

	public Vector3 playerPosition;
	public Vector3 vehiclePosition;

	public string motion;
	public int motionFps;

	public void Init(string characterSprite_p, string vehicle_p, int decoLevel_p, int evolutionLevel_p, PetData pet_p = null, PetData pet2_p = null)
	{
		characterSprite = characterSprite_p;
		vehicle = vehicle_p;
		decoLevel = decoLevel_p;
		evolutionLevel = evolutionLevel_p;
		pet = pet_p;
		pet2 = pet2_p;
	}

	/// <summary>
	/// Another player's runner, whose pets are known only by their kinds' level data.
	/// </summary>
	public void Init(string characterSprite_p, string vehicle_p, int decoLevel_p, int evolutionLevel_p, PetLevelData petLevel_p, PetLevelData petLevel2_p)
	{
		Init(characterSprite_p, vehicle_p, decoLevel_p, evolutionLevel_p);
		petLevel = petLevel_p;
		petLevel2 = petLevel2_p;
	}

	public void SetPositionPlayer(int x, int y, int z)
	{
		playerPosition = new Vector3(x, y, z);
	}

	public void SetPositionVehicle(int x, int y, int z)
	{
		vehiclePosition = new Vector3(x, y, z);
	}

	public void RefreshDisplay()
	{
	}

	public void SetDisplayCharacterMotion(string motion_p, int fps)
	{
		motion = motion_p;
		motionFps = fps;
	}
}
