// Stand-in for LINE's HSP game-platform SDK (no device, no LINE account): LINE account, friends,
// messages, timeline and stickers. Friends are those listed in HSPSettings.friends; sending
// answers success and goes nowhere.
using System.Collections.Generic;

public static class HSPLine
{
	public class HSPLineProfile
	{
		long _memberNo;
		string _mid;
		string _displayName;
		string _photoUrl;

		internal HSPLineProfile(long memberNo, string mid, string displayName, string photoUrl)
		{
			_memberNo = memberNo;
			_mid = mid;
			_displayName = displayName;
			_photoUrl = photoUrl;
		}

		public long GetMemberNo()
		{
			return _memberNo;
		}

		public string GetMid()
		{
			return _mid;
		}

		public string GetDisplayName()
		{
			return _displayName;
		}

		public string GetPhotoUrl(bool small)
		{
			return _photoUrl;
		}
	}

	public interface HSPQueryLineFriendsCB
	{
		void OnFriendsReceive(List<HSPLineProfile> lineFriends, int totalLineFriendCount, HSPResult result);
	}

	public interface HSPSendAppLinkMessageCB
	{
		void OnMessageSend(HSPResult result);
	}

	public interface HSPRegisterLineTimelineActivityCB
	{
		void OnLineTimelineActivityRegistered(HSPResult result);
	}

	public interface HSPRequestMissionStickerCB
	{
		void OnMissionStickerRequest(HSPResult result);
	}

	public static bool IsAccountAuthorized()
	{
		return true;
	}

	// Answers friends [start, start + count) of HSPSettings.friends and the total count.
	public static void QueryLineFriends(int start, int count, HSPQueryLineFriendsCB cb)
	{
		List<HSPSettings.Friend> all = HSPSettings.friends;
		List<HSPLineProfile> page = new List<HSPLineProfile>();
		for (int i = start; i < all.Count && i < start + count; i++)
		{
			HSPSettings.Friend f = all[i];
			page.Add(new HSPLineProfile(f.memberNo, f.mid, f.nickname, f.photoUrl));
		}
		int total = all.Count;
		UnityEngine.Host.Post(() => cb.OnFriendsReceive(page, total, new HSPResult(0, "SUCCESS")));
	}

	public static void SendAppLinkMessageWithMemberNo(List<long> receiverMemberNos, string text, string s2,
		string s3, string altText, string s5, string s6, string s7,
		HSPSendAppLinkMessageCB cb)
	{
		UnityEngine.Host.Post(() => cb.OnMessageSend(new HSPResult(0, "SUCCESS")));
	}

	public static void SendAppLinkMessageWithMid(List<string> receiverMids, string text, string s2,
		string s3, string altText, string s5, string s6, string s7,
		HSPSendAppLinkMessageCB cb)
	{
		UnityEngine.Host.Post(() => cb.OnMessageSend(new HSPResult(0, "SUCCESS")));
	}

	public static void RegisterLineTimelineActivity(long templateId, List<long> objIds, Dictionary<string, string> dynamObj,
		string title, string text, string subText, string s4, string s5, string s6, string s7, string thumbUrl,
		int n1, int n2, HSPRegisterLineTimelineActivityCB cb)
	{
		UnityEngine.Host.Post(() => cb.OnLineTimelineActivityRegistered(new HSPResult(0, "SUCCESS")));
	}

	public static void RequestMissionSticker(string packageId, HSPRequestMissionStickerCB cb)
	{
		UnityEngine.Host.Post(() => cb.OnMissionStickerRequest(new HSPResult(0, "SUCCESS")));
	}

	// There is no LINE app to open.
	public static void LaunchLineShop(string packageId)
	{
	}
}
