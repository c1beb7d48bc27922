/*
 * Defines a MonoBehaviour whose Start and Update methods do nothing.
 */
using UnityEngine;

public class CameraManage : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    } 
}
