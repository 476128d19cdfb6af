/*
 * Shows the first totalShoes icons and hides the rest. For example, 3 shoes with 5 icons shows
 * indices 0 to 2; a count of zero or less hides them all.
 */
using UnityEngine;

public class UIShoePanel : MonoBehaviour
{
	public UILabel lblLeftShoes;
	public GameObject[] shoeIcon = new GameObject[5];

	public void RefreshShoes()
	{
		int cnt=PlayerInfo.GetInstance().totalShoes;

		for(int i=0;i<shoeIcon.Length;i++)
		{
			 if(i < cnt)
			{
				shoeIcon[i].SetActiveRecursively(true);
			}
			 else
			{
				shoeIcon[i].SetActiveRecursively(false);
			}
		}
	}
}
