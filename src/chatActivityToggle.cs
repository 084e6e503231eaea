/*
 * Each BlockRaycast call flips toggleState. When it turns on, the canvas group blocks raycasts and
 * a closed chat panel opens if OnkoYhteys is true. When it turns off, raycasts pass through and
 * the panel closes.
 */
using UnityEngine;

public class chatActivityToggle : MonoBehaviour {

	public bool toggleState = false;
	public GameObject ChatBox;

	public void BlockRaycast () {
		toggleState = !toggleState;
		if (toggleState) {
			GetComponent<CanvasGroup>().blocksRaycasts = true;
			if (!ChatBox.GetComponent<PhotonChatUI.ChatPanelUI>().IsOpened && GetComponent<PhotonChatUI.ChatUI>().OnkoYhteys) {
				ChatBox.GetComponent<PhotonChatUI.ChatPanelUI>().Open();
			}
		}
		else {
			GetComponent<CanvasGroup>().blocksRaycasts = false;
			ChatBox.GetComponent<PhotonChatUI.ChatPanelUI>().Close();
		}
	}
}
