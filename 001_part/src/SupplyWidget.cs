/*
 * Displays one supply station's live status from DataManager and sends clear or reload requests
 * for it. Init picks the station by an ID from 1 to 4 and sets its title, and Update does nothing
 * until such an ID is set. Each frame checks the connection first, and only when the station is
 * online refreshes the counters, the state text and the error text, in that order. When it is
 * offline the counters are zeroed and the rest stays as last shown. The button handlers send a
 * command only while logged in.
 */
using System;
using UnityEngine;

public class SupplyWidget : MonoBehaviour {
	/// <summary>
	/// Station ID used as the index into supplyStatus; it stays 0 until Init, which keeps Update
	/// inert.
	/// </summary>
	private byte m_userid;
	public TMPro.TextMeshPro title;
	public TMPro.TextMeshPro connect;
	public TMPro.TextMeshPro state;

	public TMPro.TextMeshPro usableBox;
	public TMPro.TextMeshPro studentUsableBulletsNum;
	public TMPro.TextMeshPro usedBox;
	public TMPro.TextMeshPro usedBulletsNum;
	public TMPro.TextMeshPro bulletsLeakNum;
	public TMPro.TextMeshPro nextAddBulletsNum;
	public TMPro.TextMeshPro makeFreedNum;
	public TMPro.TextMeshPro curFreedNum;
	public TMPro.TextMeshPro error;

	public ComplexBtn clearBullets;
	public ComplexBtn reloadBullets;

	private DataManager m_data;
	private Byte m_connect;
	private Byte m_state;
	private Byte m_errortype;
	private Byte m_usableBox;
	private int m_studentUsableNum;
	private Byte m_usedBox;
	private int m_studentUsedNum;
	private UInt32 m_leakNum;
	private int m_nextAddNum;
	private int m_makeFreedBox;
	private int m_curFreedBox;
	private string m_errorTitle = string.Empty;

	/// <summary>
	/// 设置补给站ID
	/// </summary>
	/// <param name="userid">补给站ID</param>
	public void Init(byte userid) {
		// IDs 1 and 2 get the red titles and 3 and 4 the blue ones; any other ID leaves the title
		// as it was and Update then skips this widget.
		m_userid = userid;
		if (m_userid == 1) {
			title.text = "红方1号补给站";
		}
		if (m_userid == 2) {
			title.text = "红方2号补给站";
		}
		if (m_userid == 3) {
			title.text = "蓝方1号补给站";
		}
		if (m_userid == 4) {
			title.text = "蓝方2号补给站";
		}
	}

	// Use this for initialization
	void Start () {
		m_data = DataManager.Instance;

		clearBullets.AddListener (OnClearBullets);
		reloadBullets.AddListener (OnReloadBullets);
	}
	
	// Update is called once per frame
	void Update () {
		if (!((m_userid == 1 ) || (m_userid == 2) || 
			(m_userid == 3 ) || (m_userid == 4)))
			return;

		//1. 更新是否连接
		if (!UpdateConnection ())
			return;
		//2. 更新 可用弹丸数量 弹丸数量 补给口状态		弹丸泄漏量 下次补弹量 待生成下次补弹弹丸弹丸数量 下次补弹弹丸弹丸数量
		UpdateInfos ();
		//3. 更新 补给口状态
		UpdateState ();
		//4. 异常状态及错误队列 更新
		UpdateErrorState ();
	}

	bool UpdateConnection() {
		if (m_connect != m_data.supplyStatus [m_userid].connect) {
			m_connect = m_data.supplyStatus [m_userid].connect;
		}

		// A connect value of exactly 1 means online; any other value clears the counters and
		// returns false, so Update stops for this frame.
		if (m_connect == 1) {
			connect.text = "在线";
			return true;
		} else {
			connect.text = "离线";

			ClearUIData();

			return false;
		}
	}

	void UpdateInfos() {
		
		if (m_usableBox != m_data.supplyStatus [m_userid].usableBox) {
			m_usableBox = m_data.supplyStatus [m_userid].usableBox;
		}
		if (m_studentUsableNum != m_data.supplyStatus [m_userid].usableBullets) {
			m_studentUsableNum = m_data.supplyStatus [m_userid].usableBullets;
		}
		if (m_usedBox != m_data.supplyStatus [m_userid].usedBox) {
			m_usedBox = m_data.supplyStatus [m_userid].usedBox;
		}
		if (m_studentUsedNum != m_data.supplyStatus [m_userid].usedBullets) {
			m_studentUsedNum = m_data.supplyStatus [m_userid].usedBullets;
		}
		if (m_leakNum != m_data.supplyStatus [m_userid].bulletLeakNum) {
			m_leakNum = m_data.supplyStatus [m_userid].bulletLeakNum;
		}
		if (m_nextAddNum != m_data.supplyStatus [m_userid].nextaddBullets) {
			m_nextAddNum = m_data.supplyStatus [m_userid].nextaddBullets;
		}
		if (m_makeFreedBox != m_data.supplyStatus [m_userid].makeFreedBox) {
			m_makeFreedBox = m_data.supplyStatus [m_userid].makeFreedBox;
		}
		if (m_curFreedBox != m_data.supplyStatus [m_userid].curFreedBox) {
			m_curFreedBox = m_data.supplyStatus [m_userid].curFreedBox;
		}

		// Box counts are shown multiplied by 50, for example a usableBox of 3 displays 150; the
		// other counters are shown as read.
		usableBox.text = m_usableBox * 50 + string.Empty;
		studentUsableBulletsNum.text = m_studentUsableNum + string.Empty;
		usedBox.text = m_usedBox * 50 + string.Empty;
		usedBulletsNum.text = m_studentUsedNum + string.Empty;
		bulletsLeakNum.text = m_leakNum + string.Empty;
		nextAddBulletsNum.text = m_nextAddNum + string.Empty;
		makeFreedNum.text = m_makeFreedBox + string.Empty;
		curFreedNum.text = m_curFreedBox + string.Empty;
	}

	void UpdateState() {
		// The label is rewritten only when the state changes; values outside 0 to 5 still update
		// m_state but keep the previous text.
		if (m_state != (byte)m_data.supplyStatus [m_userid].state) {
			m_state = (byte)m_data.supplyStatus [m_userid].state;
			switch (m_state) {
			case 0:
				state.text = "空闲";
				break;
			case 1:
				state.text = "装填中";
				break;
			case 2:
				state.text = "清空中";
				break;
			case 3:
				state.text = "释放中";
				break;
			case 4:
				state.text = "开挡板";
				break;
			case 5:
				state.text = "关挡板";
				break;
			default:
				break;
			}
		}
	}

	void UpdateErrorState() {
		// The title prefix is chosen only on the frame the error type changes; on a change to 0
		// the text is cleared and the code list is not built that frame.
		if (m_errortype != m_data.supplyStatus [m_userid].errortype) {
			m_errortype = m_data.supplyStatus [m_userid].errortype;

			if (m_errortype == 0x00) {//正常
				error.text = "无";
				error.text = string.Empty;
				m_errorTitle = string.Empty;
				return;
			} else if(m_errortype == 0x01) {//错误
				error.text = "错误：";
				m_errorTitle = "错误：";
			} else if(m_errortype == 0x02) {//致命错误
				error.text = "致命错误：";
				m_errorTitle = "致命错误：";
			}
		}

		// On every other frame the text is rebuilt from the stored prefix plus one label per known
		// code in errorCodeArr, each followed by a space; unknown codes add nothing.
		System.Text.StringBuilder sb = new System.Text.StringBuilder ();
		foreach (var item in m_data.supplyStatus [m_userid].errorCodeArr) {
			
			if(item == 0x01) {
				sb.Append("无初始化 ");	
			}
			if(item == 0x03) {
				sb.Append("已停机 ");
			}
			if(item == 0x05) {
				sb.Append("拨弹轮0号故障 ");
			}
			if(item == 0x06) {
				sb.Append("拨弹轮1号故障 ");
			}
			if(item == 0x07) {
				sb.Append("拨弹轮通道选择器0号故障 ");
			}
			if(item == 0x08) {
				sb.Append("供弹盒0号故障 ");
			}
			if(item == 0x09) {
				sb.Append("供弹盒1号故障 ");
			}
			if(item == 0x0a) {
				sb.Append("供弹盒2号故障 ");
			}
			if(item == 0x0b) {
				sb.Append("挡板故障 ");
			}
			if(item == 0x0c) {
				sb.Append("子弹称故障 ");
			}
			
		}

		error.text = m_errorTitle + sb;
	}

	/// <summary>
	/// Only the eight counter labels are reset; the state and error text keep their last values.
	/// </summary>
	private void ClearUIData() {

		usableBox.text = "0";
		studentUsableBulletsNum.text = "0";
		usedBox.text = "0";
		usedBulletsNum.text = "0";
		bulletsLeakNum.text = "0";
		nextAddBulletsNum.text = "0";
		makeFreedNum.text = "0";
		curFreedNum.text = "0";
	}

	void OnClearBullets () {
		// LoginStatus must equal 1; otherwise a message box is shown and nothing is sent.
		if (m_data.LoginStatus != 1) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}

		// The request carries command 1 and this station's ID, serialized by
		// ProtoManager.StructToBytes before sending.
		SupplyControl_ClearBullets sendproto = new SupplyControl_ClearBullets ();
		sendproto.command = 1;
		sendproto.supplyId = m_userid;
		NetManager.Instance.SendProto (ProtoDef.SupplyControl_ClearBullets, ProtoManager.StructToBytes (sendproto));

		// The message box confirms that the request was sent, not that the station carried it out.
		UIWidgetFactory.ShowMessageBox ("已请求清空{0}", title.text);
	}

	void OnReloadBullets () {
		if (m_data.LoginStatus != 1) {
			UIWidgetFactory.ShowMessageBox ("未连接服务器");
			return;
		}

		// Same shape as the clear request, sent under the reload message ID.
		SupplyControl_ReloadBullets sendproto = new SupplyControl_ReloadBullets ();
		sendproto.command = 1;
		sendproto.supplyId = m_userid;
		NetManager.Instance.SendProto (ProtoDef.SupplyControl_ReloadBullets, ProtoManager.StructToBytes (sendproto));

		UIWidgetFactory.ShowMessageBox ("已请求填充{0}", title.text);
	}
}
