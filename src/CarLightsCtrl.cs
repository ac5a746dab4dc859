/*
 * Mirrors driver input onto light objects each frame. A turn signal is on while steering that way
 * with nonzero throttle or reverse input. Brake lights follow the Jump button. A reverse sound
 * repeats once a second while reverse is held and the car moves backwards faster than 2 units per
 * second.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// 汽车的车灯控制脚本
/// 原生功能，不要修改
/// </summary>

public class CarLightsCtrl : MonoBehaviour
{
    public GameObject[] breakLight;
    public GameObject[] rightLight;
    public GameObject[] leftLight;
    bool isBackPlaying;

    void Start () {
	
	}
	
	void Update () {
        // Steering with no Vertical input leaves the signals off.
        if(CrossPlatformInputManager.GetAxis("Horizontal")>0 && CrossPlatformInputManager.GetAxis("Vertical")!=0)
        {
            SetLightsOn(rightLight, true);
        }
        else
        {
            SetLightsOn(rightLight, false);
        }

        if (CrossPlatformInputManager.GetAxis("Horizontal") < 0 && CrossPlatformInputManager.GetAxis("Vertical") != 0)
        {
            SetLightsOn(leftLight, true);
        }
        else
        {
            SetLightsOn(leftLight, false);
        }

        if (CrossPlatformInputManager.GetButton("Jump"))
        {
            SetLightsOn(breakLight, true);
        }
        else
        {
            SetLightsOn(breakLight, false);
        }

        // InverseTransformVector gives velocity along the car's own axes, so z below -2 means
        // actually rolling backwards, not just pressing reverse.
        if ((CrossPlatformInputManager.GetAxis("Vertical")<0)&&(transform.InverseTransformVector(GetComponent<Rigidbody>().velocity).z < -2))
        {
            // The flag keeps InvokeRepeating from being scheduled again every frame; the first
            // sound comes after 0.1 seconds.
            if (!isBackPlaying)
            {
                isBackPlaying = true;
                InvokeRepeating("PlayBackSound",0.1f, 1);
            }
        }
        else
        {
            if (isBackPlaying)
            {
                isBackPlaying = false;
                CancelInvoke("PlayBackSound");
            }
        }
        
    }

    void PlayBackSound()
    {
        MasterAudio.PlaySound3DAtVector3("CarBackSound", transform.position);
    }


    /// <summary>
    /// 设置车灯是否打开
    /// </summary>
    public void SetLightsOn(GameObject[] array,bool isOn=true)
    {
        // Every element must be non-null; an empty array does nothing.
        for(int a=0;a<array.Length;a++)
        {
            array[a].SetActive(isOn);
        }

    }
}
