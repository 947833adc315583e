/*
 * Holds no behaviour; its Start and Update bodies are empty.
 */
using UnityEngine;

/// <summary>
/// 禁用主界面操作的按钮脚本
/// </summary>
public class StudentEnvMask : MonoBehaviour
{
	void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}
}
