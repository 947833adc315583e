/*
 * Environment menu: four buttons open panel prefabs through PannelManager, and one stops runes by
 * sending a RuneControl message.
 */
using UnityEngine;
using TMPro;

public class EnvWidget : MonoBehaviour {

    public ComplexBtn openSupply;
    public ComplexBtn openRune;
    public ComplexBtn openAirport;
    public ComplexBtn stopRune;
    public ComplexBtn openSafety;

	// Use this for initialization
	void Start () {
        stopRune.AddListener(OnStopRune);
        openRune.AddListener(OnOpenRunePanel);
        openSafety.AddListener(OnOpenSafetyPanel);
        openSupply.AddListener(OnOpenSupplyPanel);
        openAirport.AddListener(OnOpenAirportPanel);
	}
	
	// Update is called once per frame
	void Update () {
    
	}

    private void OnOpenSupplyPanel() {
        PannelManager.CreatePannel("Prefabs/EnvWidget/SupplyInfoWidget");
    }

    private void OnOpenRunePanel() {
        PannelManager.CreatePannel("Prefabs/EnvWidget/RunePanel");
    }

    private void OnOpenAirportPanel() {
        PannelManager.CreatePannel("Prefabs/EnvWidget/AirportPanel");
    }
    
    private void OnOpenSafetyPanel() {
        PannelManager.CreatePannel("Prefabs/EnvWidget/SafetyPanel");
    }

    /// <summary>
    /// Unlike the panel buttons this returns silently when disconnected; the same struct with
    /// controlType 0 is sent twice, for rune 1 and then rune 2.
    /// </summary>
    private void OnStopRune() {
        if (!Utility.IsConnectServer()) {
            return;
        }

        RuneControl proto = new RuneControl();
        proto.controlType = 0;
        proto.runeId = 1;
        NetManager.Instance.SendProto(ProtoDef.RuneControl, ProtoManager.StructToBytes(proto));
        proto.runeId = 2;
        NetManager.Instance.SendProto(ProtoDef.RuneControl, ProtoManager.StructToBytes(proto));
    }

}
