using UnityEngine;

/// <summary>
/// Relays native lifecycle messages to static events. The events are static, so subscribers outlive
/// this component and must remove themselves.
/// </summary>
public class EventListener : MonoBehaviour {

	//Action events for application life cycle
	public static event System.Action ApplicationDidBecomeActiveAfterBackgroundEvent;
	public static event System.Action ApplicationDidEnterBackgroundEvent;
	public static event System.Action ApplicationWillResignActiveEvent;
	public static event System.Action ApplicationDidBecomeActiveEvent;
	
	// Awake function from Unity's MonoBehavior
	void Awake()
	{
		EventListenerInit.InitEventListener();
	}

	// When Application goes back to foreground
	public void ApplicationDidBecomeActive(string message) {
		// Only this exact string fires the after-background event. Any other message, empty
		// included, fires the plain became-active event.
		if(message.Equals("didBecomeActiveFromBackground"))
		{
			Debug.LogError("ApplicationDidBecomeActiveAfterBackgroundEvent Fired");
			// Raising an event with no subscribers would throw, so every raise is guarded.
			if (ApplicationDidBecomeActiveAfterBackgroundEvent != null)
			{
				ApplicationDidBecomeActiveAfterBackgroundEvent();
			}
		}
		else
		{
			Debug.LogError("ApplicationDidBecomeActiveEvent Fired");
			if (ApplicationDidBecomeActiveEvent != null)
			{
				ApplicationDidBecomeActiveEvent();
			}
		}
	}
	
	//When application goes to background
	public void ApplicationDidEnterBackground(string message) {
		Debug.LogError("ApplicationDidEnterBackgroundEvent Fired");
		if (ApplicationDidEnterBackgroundEvent != null)
		{
			ApplicationDidEnterBackgroundEvent();
		}
	}
	
	// When Application is now inactive, called on every pause.
	public void ApplicationWillResignActive(string message) {
		Debug.LogError("ApplicationWillResignActiveEvent Fired");
		if (ApplicationWillResignActiveEvent != null)
		{
			ApplicationWillResignActiveEvent();
		}
	}
}
