/*
 * Opens a YouTube channel page with the subscribe prompt query set.
 */
using UnityEngine;

public class ButtonYouTube : MonoBehaviour
{
	public void OpenUrlYouTube()
	{
		Application.OpenURL("https://www.youtube.com/channel/CHANNEL_ID_PLACEHOLDER?sub_confirmation=1");
	}
}
