/// <summary>
/// A notice popup as the image notice shows it: the server's popup data (image and options).
/// </summary>
public class PopupData
{
	public P_PopupData imgPopupData;
}
