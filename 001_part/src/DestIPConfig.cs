/*
 * Reads the login server address from a text file under StreamingAssets the first time Instance is
 * used and keeps it in DestServerIP for GameManager's connection attempts.
 */
using System;
using System.IO;
using UnityEngine;

public class DestIPConfig
{   
    public const string destIpPath = "Config/DestIPConfig.txt";
    public string DestServerIP;
    
    #region 单例模式声明

    private static DestIPConfig m_instance;
    private DestIPConfig()
    {
        LoadDestIPConfig(Path.Combine(Application.streamingAssetsPath, destIpPath));
    }

    public static DestIPConfig Instance
    {
        get
        {
            if (m_instance == null)    
            {
                m_instance = new DestIPConfig();      
            }
            return m_instance;
        }
    }

    #endregion

    private void LoadDestIPConfig(string path)
    {
        if (!File.Exists(path))
        {
            throw new Exception(path + "doese not exist");
        }

        // The whole file text is stored untrimmed, so a trailing newline becomes part of the
        // address.
        DestServerIP = File.ReadAllText(path);
    }
}
