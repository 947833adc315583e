/*
 * Reads one integer flag from a text file under StreamingAssets when Instance is first used and
 * exposes it as MCFlag. NetManager uses values of 1 or more to pick the client id it logs in and
 * sends with.
 */
using System;
using System.IO;
using UnityEngine;


public class MCConfig
{
    #region 单例模式声明

    const string MC_CONFIG_PATH = "Config/McConfig.txt";

    /// <summary>
    /// Stays -1 when the file text is not an integer.
    /// </summary>
    static int m_mcflag = -1;
    private static MCConfig m_instance;
    private MCConfig()
    {
        LoadMicConfig(Path.Combine(Application.streamingAssetsPath, MC_CONFIG_PATH));
    }

    public int MCFlag { get { return m_mcflag; } }

    public static MCConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new MCConfig();
            }
            return m_instance;
        }
    }


    #endregion
    private static void LoadMicConfig(string path)
    {
        if (!File.Exists(path))
        {
            throw new Exception(path + "doese not exist");
        }

        // Trimming lets "3\n" parse as 3.
        string strMCFlag = File.ReadAllText(path).Trim();
        int iConfigFlag = 0;
        if (int.TryParse(strMCFlag, out iConfigFlag))
        {
            m_mcflag = iConfigFlag;
        }
    }

}
