// Stand-in for LINE's HSP game-platform SDK (no device, no LINE account): the signed-in user's
// profile, taken from HSPSettings when it is asked for.
public class HSPMyProfile
{
	public interface HSPLoadMyProfileCB
	{
		void OnMyProfileLoad(HSPMyProfile myProfile, HSPResult result);
	}

	long _memberNo;
	string _nickname;
	string _photoUrl;

	HSPMyProfile(long memberNo, string nickname, string photoUrl)
	{
		_memberNo = memberNo;
		_nickname = nickname;
		_photoUrl = photoUrl;
	}

	public static void LoadMyProfile(HSPLoadMyProfileCB cb)
	{
		HSPMyProfile profile = new HSPMyProfile(HSPSettings.memberNo, HSPSettings.nickname, HSPSettings.photoUrl);
		UnityEngine.Host.Post(() => cb.OnMyProfileLoad(profile, new HSPResult(0, "SUCCESS")));
	}

	public long GetMemberNo()
	{
		return _memberNo;
	}

	public string GetNickname()
	{
		return _nickname;
	}

	public string GetProfileImageURL(bool small)
	{
		return _photoUrl;
	}
}
