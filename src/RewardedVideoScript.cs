/*
 * Shows the rewarded-video button only while AdsManager reports a video as available. It mutes
 * audio while a video plays and restores the saved volume afterwards.
 */
using UnityEngine;

public class RewardedVideoScript : MonoBehaviour {
	
	public GameObject videoButton;
	private AdsManager adsManager;

	private void OnEnable()
	{
		adsManager = GameObject.FindGameObjectWithTag("AdsManager").GetComponent<AdsManager>();
		videoButton.SetActive(adsManager.IsRewardedVideoAvailable());
		// Subscribed on every enable and removed again in OnDisable, so the handlers are not added
		// twice.
		AdsManager.RewardedVideoFinishedEvent += VideoFinished;
		AdsManager.RewardedVideoStartedEvent += VideoStarted;
		
	}
	private void OnDisable()
	{
		AdsManager.RewardedVideoFinishedEvent -= VideoFinished;
		AdsManager.RewardedVideoStartedEvent -= VideoStarted;
	}
	public void ButtonClicked() {
		adsManager.ShowRewardedVideo();
	}
	
	private void VideoFinished(bool finished)
	{
		// Falls back to the current volume, which VideoStarted set to 0, when no SoundOn value has
		// been saved.
		AudioListener.volume = SecurePlayerPrefs.GetFloat("SoundOn", AudioListener.volume, "SECRET_KEY");
		AndroidMessage.Create("Balls & Holes", "Video finish status: " + finished);
	}
	
	private void VideoStarted(bool started)
	{
		AudioListener.volume = 0;
	}
}
