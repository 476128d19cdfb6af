/// <summary>
/// What the play setting check found (PlaySettingManager.CheckPlaySetting): nothing (START), an
/// empty slot (NEED_), a slot with a better choice (SUIT_) or a ride that can learn a skill. Every
/// name but START and ABLE_RIDE_SP is PREFIX_KIND: the notice reads the kind after the '_' (CHAR,
/// RELAY, RIDE, PET, RUNE, ACC) to name it and to open its screen.
/// </summary>
public enum PS_POPUP_TYPE
{
	START,
	NEED_RIDE,
	NEED_PET,
	NEED_RUNE,
	NEED_ACC,
	SUIT_CHAR,
	SUIT_RELAY,
	SUIT_RIDE,
	SUIT_PET,
	SUIT_RUNE,
	SUIT_ACC,
	ABLE_RIDE_SP,
}
