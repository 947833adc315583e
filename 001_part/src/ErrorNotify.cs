/*
 * Shows this object when a GameSysUploadResultNotify message arrives with result 0, and hides it
 * at start and whenever the ClearNotify button is pressed.
 */
using UnityEngine;

public class ErrorNotify : MonoBehaviour {
	public ComplexBtn ClearNotify;

	// Use this for initialization
	void Start () {
		ThreadPool.MainLoop.RegisterMessage (ProtoDef.GameSysUploadResultNotify, OnGameSysUploadResultNotifyNotify);

		ClearNotify.AddListener (OnCloseBaseDev);

		HideNotify ();
	}

	void OnGameSysUploadResultNotifyNotify (RecvProtoEvent ev) {
		GameResultUploadToGameSys proto = ev.proto as GameResultUploadToGameSys;
		// Any nonzero result leaves the current visibility unchanged.
		if (proto.result == 0) {
			DisplayNotify ();
		}
	}

	void OnCloseBaseDev() {
		HideNotify ();
	}

	public void HideNotify() {
		this.gameObject.SetActive (false);
	}

	public void DisplayNotify() {
		this.gameObject.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
