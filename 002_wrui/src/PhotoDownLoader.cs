using System.Collections;
using UnityEngine;

/// <summary>
/// A picture fetched from a web address: init clears it for the address, down fetches it. There is
/// no renderer, so the picture is kept as the bytes fetched.
/// </summary>
public class PhotoDownLoader : MonoBehaviour
{
	public string url = string.Empty;
	public byte[] photo;
	public int width;
	public int height;

	public void init(string url_p)
	{
		url = url_p;
		photo = null;
	}

	public void down(string url_p)
	{
		StartCoroutine(Download(url_p));
	}

	/// <summary>
	/// The size the picture is shown at.
	/// </summary>
	public void SetTextureSize(int width_p, int height_p)
	{
		width = width_p;
		height = height_p;
	}

	IEnumerator Download(string url_p)
	{
		WWW www = new WWW(url_p);
		yield return www;

		if (string.IsNullOrEmpty(www.error) && url_p == url)
		{
			photo = www.bytes;
		}
	}
}
