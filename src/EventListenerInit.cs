/*
 * Holds the static InitEventListener entry point that EventListener calls from its Awake.
 */
using UnityEngine;

public class EventListenerInit : MonoBehaviour {

	public static void InitEventListener() {
	}
}
