using UnityEngine;

/// <summary>
/// The artifact popup: the player's relics, on the kind asked for (artifactType, ARTIFACT_TYPE).
/// </summary>
public class UIPopupChangeArtifact : MonoBehaviour
{
	public int artifactType;

	public void Open()
	{
		gameObject.SetActive(true);
	}

	public void Open(int artifactType_p)
	{
		artifactType = artifactType_p;
		Open();
	}
}
