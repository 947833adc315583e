/*
 * Mirrors ten ground-light status bytes from the shared DataManager onto ten sprite renderers,
 * swapping the sprite only when a byte changes between frames.
 */
using UnityEngine;

public class GroundLight : MonoBehaviour {

    public SpriteRenderer[] isOnline;
    private byte[] lightStatus;
    private DataManager m_data;
    public Sprite iconOnline;
    public Sprite iconOffline;

    void Start () {
        this.m_data = DataManager.Instance;
        // The cached copies start at 0, so Update acts only once a shared value differs from 0 or
        // later changes.
        lightStatus = new byte[10];
        for (int i = 0; i < 10; i++)
        {
            lightStatus[i] = 0;
        }

    }

    void Update()
    {
        for (int i = 0; i < 10; i++)
        {
            if(lightStatus[i] != m_data.groundLightStatus[i])
            {
                lightStatus[i] = m_data.groundLightStatus[i];
                this.CheckGroundLightOnline(i, m_data.groundLightStatus[i]);
            }
        }
    }

    /// <summary>
    /// A value of 0 shows the offline icon and 1 the online icon; any other value leaves the sprite
    /// as it is.
    /// </summary>
    private void CheckGroundLightOnline(int i, byte v)
    {
        if (v == 0){
            isOnline[i].sprite = iconOffline;
		}
		else if(v == 1){
            isOnline[i].sprite = iconOnline;
		}  
    }
}
