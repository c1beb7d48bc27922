/*
 * Ties CameraDrag to this moving object. On enable it marks the kingdom camera as following,
 * resets CameraDrag's offsets, and derives the camera's initial position from this transform. Each
 * frame it shifts that initial position by the transform's movement since the last frame.
 */
using UnityEngine;

/// <summary>
/// 用于留存镜头初始移动状态下的参数保存
/// </summary>
public class CameraFollow:MonoBehaviour
{
    float m_pre_X;
    float m_pre_Z;
    void OnEnable()
    {
        KindomSceneMgr.Instance.KingdomCamera_Following = true;
        KindomSceneMgr.Instance.m_CameraDrag.Init_Camera();
        float ss = 90 - KindomSceneMgr.Instance.m_CameraDrag.cameraOffSet;//每次跳转回来重新赋予镜头坐标初始值
        KindomSceneMgr.Instance.m_CameraDrag.useMove = true;
        KindomSceneMgr.Instance.m_CameraInitPositionX = transform.position.x;
        // Mathf.Tan takes radians; Z is pulled back by 127 / Mathf.Tan(ss) plus 52.
        KindomSceneMgr.Instance.m_cameraInitPositionZ = transform.position.z - 127 / Mathf.Tan(ss) - 52;

        m_pre_X = transform.position.x;
        m_pre_Z = transform.position.z;
    }

    void OnDisable()
    {
        KindomSceneMgr.Instance.KingdomCamera_Following = false;
    }

    void Update()
    {
        // Adding only the per-frame change keeps the camera's original offset from the target.
        KindomSceneMgr.Instance.m_CameraInitPositionX += transform.position.x - m_pre_X;
        KindomSceneMgr.Instance.m_cameraInitPositionZ += transform.position.z - m_pre_Z;
        m_pre_X = transform.position.x;
        m_pre_Z = transform.position.z;
    }
}
