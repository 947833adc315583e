/*
 * Summarises the recorded damage list: team and per-robot totals for attack hits, and, for one
 * robot, hp changes grouped by cause up to its latest death. Both public methods read
 * m_recordMgr.m_recordData.dmgSrcList directly and keep no state of their own.
 */
using System;
using System.Collections.Generic;

public class DataAnalysis
{
	RecordManager m_recordMgr = null;
	public DataAnalysis(RecordManager _mgr)
	{
		m_recordMgr = _mgr;
	}


	/// <summary>
	/// Returns null when there is no record data; otherwise packs both team totals and the
	/// per-robot array into one event.
	/// </summary>
	public RobotsHitValAckEvent GetRobotsHisVal()
	{
		if (m_recordMgr.m_recordData == null) return null;

		float redHits;
		float blueHits;
		float[] eachOneVal = GetAllRobotsHitsVal(out redHits, out blueHits);

		RobotsHitValAckEvent ev = new RobotsHitValAckEvent((ushort)HttpRequestFinishEvent.EVENT_ID.RobotHisVal);
		ev.RedHits = redHits;
		ev.BlueHits = blueHits;
		ev.EachOneBeHitedVals = eachOneVal;
		return ev;
	}

    private float[] GetAllRobotsHitsVal(out float _redHits, out float _blueHits)
    {
		_redHits = 0;
		_blueHits = 0;

		// Slots are indexed directly by userId, so 20 slots cover ids 0 to 19.
		float[] tmpArr = new float[20];
		List<DamageSrcData> lstDamageData = m_recordMgr.m_recordData.dmgSrcList;

		for (int i = 0; i < lstDamageData.Count; i++)
		{
			// Only bullet, golf and gun hp changes count as hits; every other cause is skipped.
			if (lstDamageData[i].hpChangeType != (byte)ENUM_HP_CHANGE_TYPE.BY_BULLET
				&& lstDamageData[i].hpChangeType != (byte)ENUM_HP_CHANGE_TYPE.BY_GOLF
				&& lstDamageData[i].hpChangeType != (byte)ENUM_HP_CHANGE_TYPE.BY_GUN)
			{
				continue;
			}

			// Ids 1–8 feed the blue total and 11–18 the red. Because of Math.Abs, changes of -10
			// and 10 both add 10.
			if(lstDamageData[i].userId >= 1 && lstDamageData[i].userId <= 8)
			{
				_blueHits += Math.Abs(lstDamageData[i].hpChange);
			}
			if (lstDamageData[i].userId >= 11 && lstDamageData[i].userId <= 18)
			{
				_redHits += Math.Abs(lstDamageData[i].hpChange);
			}

			tmpArr[lstDamageData[i].userId] += Math.Abs(lstDamageData[i].hpChange);
		}

		return tmpArr;
    }

	//获取战车受伤原因细节
	public hp_change_detail_pct GetInjuryRatio(int robotId)
	{
		hp_change_detail_pct detail = new hp_change_detail_pct();

		int cnt = m_recordMgr.m_recordData.dmgSrcList.Count;
		if(cnt > 0)
		{
			// If the newest record is not fatal, the caller gets an all-zero detail. Otherwise
			// that fatal record is counted first, whatever its userId.
			if (m_recordMgr.m_recordData.dmgSrcList[cnt - 1].bFatal == false)
			{
				return detail;
			}
			else
			{
				SetInjuryDetailVal(ref detail, m_recordMgr.m_recordData.dmgSrcList[cnt - 1]);
			}

			// Walks back from the second-newest record over this robot's entries, adding each one,
			// and stops after the previous fatal entry, which is itself included.
			for (int i = m_recordMgr.m_recordData.dmgSrcList.Count - 2; i >= 0; i--)
			{
				if (m_recordMgr.m_recordData.dmgSrcList[i].userId != robotId)
					continue;

				SetInjuryDetailVal(ref detail, m_recordMgr.m_recordData.dmgSrcList[i]);

				if (m_recordMgr.m_recordData.dmgSrcList[i].bFatal == true)
					break;
			}
		}


		//归一化 
		float total = detail.byattack + detail.bycrash + detail.bykill + detail.bymoduleoffline
			+ detail.byoverfreq + detail.byoverheat + detail.byoverpower + detail.byoverspeed
			+ detail.bypunish + detail.bywifioffline;
		// Only a negative sum is divided out, turning each field into its share. For example, -30
		// by attack and -10 by crash give a total of -40 and ratios of 0.75 and 0.25; otherwise
		// the raw sums are returned.
		if (total < 0)
		{
			detail.byattack /= total;
			detail.bycrash /= total;
			detail.bykill /= total;
			detail.bymoduleoffline /= total;
			detail.byoverfreq /= total;
			detail.byoverheat /= total;
			detail.byoverpower /= total;
			detail.byoverspeed /= total;
			detail.bypunish /= total;
			detail.bywifioffline /= total;
		}

		return detail;
	}

	/// <summary>
	/// Adds hpChange, keeping its sign, to the field for its cause; types with no case change
	/// nothing.
	/// </summary>
	void SetInjuryDetailVal(ref hp_change_detail_pct detail, DamageSrcData dmgData)
	{
		switch (dmgData.hpChangeType)
		{
			case (byte)ENUM_HP_CHANGE_TYPE.BY_BULLET:
			case (byte)ENUM_HP_CHANGE_TYPE.BY_GOLF:
			case (byte)ENUM_HP_CHANGE_TYPE.BY_GUN:
				detail.byattack += dmgData.hpChange;
				break;
			case (byte)ENUM_HP_CHANGE_TYPE.BY_CRASH:
				detail.bycrash += dmgData.hpChange;
				break;

			case (byte)ENUM_HP_CHANGE_TYPE.BY_MODULE_OFFLINE:
				detail.bymoduleoffline += dmgData.hpChange;
				break;
			case (byte)ENUM_HP_CHANGE_TYPE.BY_OVERFREQ:
				detail.byoverfreq += dmgData.hpChange;
				break;
			case (byte)ENUM_HP_CHANGE_TYPE.BY_OVERHEAT:
				detail.byoverheat += dmgData.hpChange;
				break;
			case (byte)ENUM_HP_CHANGE_TYPE.BY_OVERPOWER:
				detail.byoverpower += dmgData.hpChange;
				break;
			case (byte)ENUM_HP_CHANGE_TYPE.BY_OVERSPEED:
				detail.byoverspeed += dmgData.hpChange;
				break;
			case (byte)ENUM_HP_CHANGE_TYPE.BY_SERVER_KILL:
				detail.bykill += dmgData.hpChange;
				break;
			case (byte)ENUM_HP_CHANGE_TYPE.BY_PUNISH:
				detail.bypunish += dmgData.hpChange;
				break;
			case (byte)ENUM_HP_CHANGE_TYPE.BY_WIFI_OFFLINE:
				detail.bywifioffline += dmgData.hpChange;
				break;
		}
	}
}
