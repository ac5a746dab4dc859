/*
 * Follows a target with a camera rig: this object takes the target's position and rotation, and a
 * child named AnchorPoint, which holds the camera, sits distance units behind along local z. Named
 * SmoothFollowData presets live in cameraList. Switching copies a preset into nowFollowData, which
 * UpdateCamera reads and also changes at runtime through drift and wall detection. updateType
 * chooses whether Update, LateUpdate or FixedUpdate calls UpdateCamera. Update always measures
 * targetSpeed, which drives the jump tilt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
/// <summary>
/// One named camera preset; Copy gives a separate instance so runtime edits to the live data leave
/// the stored preset alone.
/// </summary>
[Serializable]
public class SmoothFollowData
{
    public string name = "Camera";
    public CameraMotionType motionType=CameraMotionType.FixAngleMode;
    /// <summary>
    /// How far AnchorPoint sits behind the rig on local -z; wall detection shortens it on the live
    /// copy.
    /// </summary>
    public float distance = 10.0f;
    public float distanceDamping = 5.0f;
    /// <summary>
    /// Per-axis rate toward the target's angle in FixAngleMode; 0 on an axis ignores the target
    /// there and eases to angleOffset alone.
    /// </summary>
    public Vector3 rotationVec3Damping = Vector3.one;
    /// <summary>
    /// Single blend rate used by AxleSingleLerpMode.
    /// </summary>
    public float singleRotationDamping = 1.0f;
    public bool usePositionDamping;
    /// <summary>
    /// Per-axis catch-up rate in target space when usePositionDamping is on; 0 snaps that axis.
    /// </summary>
    public Vector3 positionDamping = Vector3.zero;
    public float distanceScale=1;
    public Vector3 angleOffset = Vector3.zero;
    public Vector3 positionOffset;

    /// <summary>
    /// When set, a linecast from rig to AnchorPoint on cullLayer shortens distance to the hit
    /// point.
    /// </summary>
    public bool isDetectWall;
    public bool useJumpRoateEffect;
    /// <summary>
    /// Tilt is jumpRotateValue times the target's vertical speed, clamped between jumpMinAngle and
    /// jumpMaxAngle degrees.
    /// </summary>
    public float jumpRotateValue=1;
    public float jumpMaxAngle=20;
    public float jumpMinAngle=-20;

    public LayerMask cullLayer;

    public bool useShake;

    /// <summary>
    /// Adds rotateSpeed per second to angleOffset on normal updates.
    /// </summary>
    public bool useLineRotate;
    public Vector3 rotateSpeed;

    /// <summary>
    /// Adds lineMoveSpeed per second to positionOffset on normal updates.
    /// </summary>
    public bool useLineMove;
    public Vector3 lineMoveSpeed;

    /// <summary>
    /// All fields are value types or strings and each is assigned, so the copy shares nothing
    /// mutable with this one.
    /// </summary>
    public SmoothFollowData Copy()
    {
        SmoothFollowData newData = new SmoothFollowData()
        {
            name = this.name,
            motionType = this.motionType,
            distance = this.distance,
            distanceDamping = this.distanceDamping,
            rotationVec3Damping = this.rotationVec3Damping,
            singleRotationDamping = this.singleRotationDamping,
            usePositionDamping = this.usePositionDamping,
            positionDamping = this.positionDamping,
            distanceScale=this.distanceScale,
            angleOffset = this.angleOffset,
            positionOffset = this.positionOffset,
            isDetectWall=this.isDetectWall,
            cullLayer=this.cullLayer,
            useJumpRoateEffect=this.useJumpRoateEffect,
            jumpRotateValue=this.jumpRotateValue,
            jumpMaxAngle=this.jumpMaxAngle,
            jumpMinAngle=this.jumpMinAngle,
            useShake=this.useShake,

            useLineRotate=this.useLineRotate,
            rotateSpeed=this.rotateSpeed,

            useLineMove = this.useLineMove,
            lineMoveSpeed = this.lineMoveSpeed,

        };

        return newData;
    }
}
public class SmoothFollow : MonoBehaviour {
    public SmoothFollowUpdateType updateType;//更新模式
    public Transform target;//跟随目标

    public Vector3 crossWallOffset=Vector3.zero;

    public List<SmoothFollowData> cameraList=new List<SmoothFollowData>();

    /// <summary>
    /// GetCameraValue and OverrideCamera put a copy here, never the list entry itself.
    /// </summary>
    public SmoothFollowData nowFollowData;//当前摄像头的数据
    private Vector3 wantAngle;//保存需要到达的角度
    private Vector3 wantPosition;//需要到达的位置
    /// <summary>
    /// Extra pitch in degrees added on normal updates, eased toward the clamped jump tilt.
    /// </summary>
    private float jumpangleOffset;
    /// <summary>
    /// Found by child name on the first UpdateCamera call that has a target; ShakeCamera needs it
    /// already found.
    /// </summary>
    private Transform AnchorPoint;
    /// <summary>
    /// Preset picked by ChangeCameraByNameWithFade, applied when FadeChange2 fires.
    /// </summary>
    private SmoothFollowData sfdsave;
    /// <summary>
    /// Becomes the target inside the next GetCameraValue, not on the next frame.
    /// </summary>
    private Transform nextTarget;

    /// <summary>
    /// Preset distance restored when the wall linecast hits nothing.
    /// </summary>
    private float oldDistance;
    private float rayKeepTime;


    /// <summary>
    /// Callbacks receive the current target and live data; OnChangeTarget fires from
    /// ChangeTargetNow, OnChangeCamera after a successful preset switch.
    /// </summary>
    public delegate void SmoothFollowEvent(Transform starget,SmoothFollowData nowsfdata);
    public SmoothFollowEvent OnChangeTarget;
    public SmoothFollowEvent OnChangeCamera;

    private bool fixPosition = true;



    /// <summary>
    /// The target's position at the previous Update; targetSpeed is derived from it.
    /// </summary>
    private Vector3 oldTargetPosition = Vector3.zero;

    /// <summary>
    /// Target velocity in units per second, measured in Update from the change in position.
    /// </summary>
    public Vector3 targetSpeed=Vector3.zero;
    private void Start()
    {
        
        if (nowFollowData != null)
        {
            // A preset assigned in the inspector is applied without smoothing, so the first frame
            // starts in place instead of easing in from zero angles.
            GetCameraValue(nowFollowData,false);
        }
    }
    public SmoothFollowData ReturnCamera(string getCameraName)
    {
        // Returns the first preset with a matching name, or null, which GetCameraValue only logs.
        for(int a=0;a<cameraList.Count;a++)
        {
            if(cameraList[a].name==getCameraName)
            {
                return cameraList[a];
            }
        }
        return null;
    }
    public void ChangeTargetAtNext(Transform newTarget)
    {
        nextTarget = newTarget;
    }
    public void ChangeTargetNow(Transform newTarget)
    {
        target = newTarget;
        if(OnChangeTarget!=null)
        {
            OnChangeTarget(target,nowFollowData);
        }
    }
    public void FreshCameraData(string getCameraName,SmoothFollowData newData)
    {
        // Every entry with that name gets the same newData instance, not a copy; the live data is
        // left as it is.
        for (int a = 0; a < cameraList.Count; a++)
        {
            if (cameraList[a].name == getCameraName)
            {
                cameraList[a] = newData;
            }
        }
    }
    public void ChangeCameraByNameWithFade(string getCameraName,float ftime=0.5f,float keeptime=0)
    {
        // The preset is looked up now and applied without smoothing ftime seconds later through
        // FadeChange2, after FadeEffect.DoFade is called with the FadeChange method name.
        sfdsave=ReturnCamera(getCameraName);
        FadeEffect.DoFade(ftime,this.gameObject, "FadeChange",keeptime);
        Invoke("FadeChange2",ftime);
    }
    /// <summary>
    /// Stores a copy of cdata; if that preset is active, the live data becomes a copy of it, so
    /// later runtime edits leave the stored preset alone.
    /// </summary>
    public void OverrideCamera(SmoothFollowData cdata)
    {
        // Only the first matching entry is replaced; an unknown name changes nothing.
        for(int a=0;a<cameraList.Count;a++)
        {
            if(cameraList[a].name==cdata.name)
            {
                cameraList[a] = cdata.Copy();
                if (nowFollowData.name == cameraList[a].name)
                {
                    nowFollowData = cameraList[a].Copy();
                }
                Debug.Log("Override:" + cdata.name);
                return;
            }
        }
    }
    private void FadeChange()
    {

    }
    private void FadeChange2()
    {
        GetCameraValue(sfdsave,false);
    }
    /// <summary>
    /// 根据摄像头名字切换摄像头.
    /// </summary>
    /// <param name="getCameraName">Get camera name.</param>
    public void ChangeCameraByName(string getCameraName,bool smooth=true)
    {
        SmoothFollowData sdata=ReturnCamera(getCameraName);
        GetCameraValue(sdata,smooth);
    }
    /// <summary>
    /// 切换摄像头数据.
    /// </summary>
    /// <param name="data">Data.</param>
    private void GetCameraValue(SmoothFollowData data,bool smooth=true)
    {
        if (data != null)
        {
            // Working on a copy keeps drift and wall-shortened distance out of the stored preset.
            nowFollowData = data.Copy();
            // Saved before wall detection can shorten distance.
            oldDistance = nowFollowData.distance;
            if (nextTarget != null)
            {
                target = nextTarget;
                nextTarget = null;
            }
            if (smooth == false)
            {
                // Three snap passes place the rig on the target; the first may only find
                // AnchorPoint, which UpdateCamera looks up instead of placing when it is unset.
                UpdateCamera(true);
                UpdateCamera(true);
                UpdateCamera(true);

                // Syncing the eased values to the snapped pose stops later smooth updates from
                // swinging back from old values.
                wantAngle = transform.eulerAngles;
                wantPosition =transform.FindChild("AnchorPoint").transform.localPosition;
            }

            Debug.Log("changeto" + nowFollowData.name);
            if(OnChangeCamera!=null)
            {
                OnChangeCamera(target,nowFollowData);
            }
        }
        else
        {
            Debug.Log("没有这个名字的摄像头.");
        }
    }
    /// <summary>
    /// 震动
    /// </summary>
    /// <param name="duration">Duration.持续时间</param>
    /// <param name="strength">Strength.震动强度,参考值1</param>
    /// <param name="vibrato">Vibrato.震动时每次停留帧数,参考值10</param>
    /// <param name="randomness">Randomness.震动方向随机度,参考值90</param>
    /// <param name="snapping">If set to <c>true</c> snapping.</param>
    private bool isShaking;
    public void ShakeCamera(float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false)
    {
        // Skipped while a shake runs or when the preset disables shaking; the camera under
        // AnchorPoint shakes, not the rig.
        if (isShaking == false &&nowFollowData.useShake)
        {
            AnchorPoint.GetComponentInChildren<Camera>().transform.DOShakePosition(duration, strength, vibrato, randomness, snapping).OnComplete(ShakeOver);
            isShaking = true;
            Debug.Log("Shake");
        }
    }
    private void ShakeOver()
    {
        // Resets the camera to the anchor's origin, so its resting local position is zero.
        AnchorPoint.GetComponentInChildren<Camera>().transform.localPosition = Vector3.zero;
        isShaking = false;


    }
    /// <summary>
    /// 更新 摄像头位置
    /// </summary>
    public void UpdateCamera(bool ignoreTimedeltaTime=false)
    {
        // With no target nothing moves, and AnchorPoint is not looked up.
        if (!target)
        {
            return;
        }
        

        //当跟随模式为直接跟随时，根据移动的xyz轴将摄像头的xyz角度赋值
        if (nowFollowData.motionType == CameraMotionType.FixAngleMode)
        {
            if (nowFollowData.rotationVec3Damping.x != 0)
            {
                // At 60 fps a rate of 2 closes about 3% of the gap to target pitch plus offset
                // each frame.
                wantAngle.x = Mathf.LerpAngle(wantAngle.x,target.eulerAngles.x + nowFollowData.angleOffset.x,nowFollowData.rotationVec3Damping.x*Time.deltaTime);
            }
            else
            {
                // A zero rate ignores the target on this axis and eases toward the offset alone at
                // a fixed rate of 3.
                wantAngle.x = Mathf.LerpAngle(wantAngle.x, nowFollowData.angleOffset.x, 3 * Time.deltaTime);
            }
            if (nowFollowData.rotationVec3Damping.y != 0)
            {
                wantAngle.y = Mathf.LerpAngle(wantAngle.y,target.eulerAngles.y + nowFollowData.angleOffset.y,nowFollowData.rotationVec3Damping.y*Time.deltaTime);
            }
            else
            {
                wantAngle.y = Mathf.LerpAngle(wantAngle.y, nowFollowData.angleOffset.y, 3 * Time.deltaTime);
            }
            if (nowFollowData.rotationVec3Damping.z != 0)
            {
                wantAngle.z = Mathf.LerpAngle(wantAngle.z,target.eulerAngles.z + nowFollowData.angleOffset.z,nowFollowData.rotationVec3Damping.z*Time.deltaTime);
            }
            else
            {
                wantAngle.z = Mathf.LerpAngle(wantAngle.z, nowFollowData.angleOffset.z, 3 * Time.deltaTime);
            }
        }

        if(nowFollowData.useJumpRoateEffect)
        {
            // With jumpRotateValue 1 and a vertical speed of 30, the tilt goal clamps to the
            // default 20-degree maximum.
            jumpangleOffset = Mathf.Lerp(jumpangleOffset, Mathf.Clamp(nowFollowData.jumpRotateValue * targetSpeed.y, nowFollowData.jumpMinAngle, nowFollowData.jumpMaxAngle), 5 * Time.deltaTime);
        }
        else
        {
            jumpangleOffset = Mathf.Lerp(jumpangleOffset, 0, 5 * Time.deltaTime);
        }
        if (nowFollowData.motionType == CameraMotionType.AxleSingleLerpMode)
        {
            // Blends the whole orientation with one rate; multiplying by the offset applies it in
            // the target's local frame.
            wantAngle = Quaternion.Lerp(Quaternion.Euler(wantAngle), Quaternion.Euler(target.eulerAngles) * Quaternion.Euler(nowFollowData.angleOffset), nowFollowData.singleRotationDamping * Time.deltaTime).eulerAngles;
        }


        // The anchor's goal is distance behind on local z plus positionOffset: distance 10 with no
        // offset gives (0, 0, -10).
        wantPosition = Vector3.Lerp(wantPosition, new Vector3(0, 0, -nowFollowData.distance)+nowFollowData.positionOffset, nowFollowData.distanceDamping * Time.deltaTime);

        if (AnchorPoint)
        {
            if (ignoreTimedeltaTime)
            {
                // Snap passes place the anchor exactly, skipping the ease.
                AnchorPoint.localPosition = new Vector3(0, 0, -nowFollowData.distance) + nowFollowData.positionOffset;
            }
            else
            {
                AnchorPoint.localPosition = wantPosition;
            }
            
        }
        else
        {
            // This call only finds the anchor; placement starts on the next call.
            AnchorPoint = transform.FindChild("AnchorPoint").transform;
        }

        // Drift writes into the live copy and so builds up until the next preset switch.
        if(nowFollowData.useLineRotate&&ignoreTimedeltaTime==false)
        {
            nowFollowData.angleOffset.x += nowFollowData.rotateSpeed.x * Time.deltaTime;
            nowFollowData.angleOffset.y += nowFollowData.rotateSpeed.y * Time.deltaTime;
            nowFollowData.angleOffset.z += nowFollowData.rotateSpeed.z * Time.deltaTime;
        }

        if (nowFollowData.useLineMove && ignoreTimedeltaTime == false)
        {
            nowFollowData.positionOffset.x += nowFollowData.lineMoveSpeed.x * Time.deltaTime;
            nowFollowData.positionOffset.y += nowFollowData.lineMoveSpeed.y * Time.deltaTime;
            nowFollowData.positionOffset.z += nowFollowData.lineMoveSpeed.z * Time.deltaTime;
        }




        if (ignoreTimedeltaTime == false)
        {
            // Normal updates add the jump pitch and may damp position toward the target.
            transform.rotation = Quaternion.Euler(wantAngle + new Vector3(jumpangleOffset, 0, 0));
            FixPosition(target.position);
        }
        else
        {
            // Snap passes copy the target's rotation plus offset and its exact position in either
            // motion mode.
            transform.rotation = Quaternion.Euler(target.eulerAngles + nowFollowData.angleOffset);
            transform.position = target.position;
        }

        if (nowFollowData.isDetectWall)
        {
            RaycastHit hi;
            // Runs after the rig has moved; the new distance moves the anchor only from the next
            // update.
            if (Physics.Linecast(transform.position, AnchorPoint.position, out hi, nowFollowData.cullLayer))
            {
                nowFollowData.distance = Vector3.Distance(transform.position, hi.point);
            }
            else
            {
                nowFollowData.distance = oldDistance;
            }
        }
    }
    private void FixPosition(Vector3 position)
    {
        if (nowFollowData.usePositionDamping)
        {
            // Works in target space: the rig's offset from the target shrinks toward zero on each
            // axis, so an offset of 4 at rate 5 and 60 fps becomes about 3.67 this frame.
            Vector3 pos = target.InverseTransformPoint(transform.position);
            if (nowFollowData.positionDamping.x == 0)
            {
                pos.x = 0;
            }
            else
            {
                pos.x = Mathf.Lerp(pos.x, 0, nowFollowData.positionDamping.x * Time.deltaTime);
            }
            if (nowFollowData.positionDamping.y == 0)
            {
                pos.y = 0;
            }
            else
            {
                pos.y = Mathf.Lerp(pos.y, 0, nowFollowData.positionDamping.y * Time.deltaTime);
            }
            if (nowFollowData.positionDamping.z == 0)
            {
                pos.z = 0;
            }
            else
            {
                pos.z = Mathf.Lerp(pos.z, 0, nowFollowData.positionDamping.z * Time.deltaTime);
            }
            transform.position = target.TransformPoint(pos) ;
        }
        else
        {
            // Without damping the rig jumps straight onto the given position.
            transform.position = position;
        }
    }
    void LateUpdate()
    {
        // Each of the three callbacks moves the camera only when updateType names it.
        if (updateType == SmoothFollowUpdateType.LateUpdate)
        {
            UpdateCamera();
        }
    }
    void Update()
    {
        
        if (updateType == SmoothFollowUpdateType.Update)
        {
            UpdateCamera();
        }
        // Speed is measured every frame, whatever updateType is.
        if (!target)
        {
            return;
        }
        // Skips the speed update when deltaTime is zero, so there is no division by zero.
        if (Time.deltaTime != 0)
        {
            // Moving 0.5 units up in a 1/60-second frame gives targetSpeed.y of 30.
            targetSpeed = (target.position - oldTargetPosition) / Time.deltaTime;
        }

        oldTargetPosition = target.position;
    }
    void FixedUpdate()
    {
        if (updateType == SmoothFollowUpdateType.FixedUpdate)
        {
            UpdateCamera();
        }
    }

}

/// <summary>
/// Chooses which Unity callback calls UpdateCamera.
/// </summary>
public enum SmoothFollowUpdateType
{
    Update,
    LateUpdate,
    FixedUpdate
}

/// <summary>
/// FixAngleMode eases each Euler axis on its own; AxleSingleLerpMode blends the whole rotation at
/// one rate.
/// </summary>
public enum CameraMotionType
{
    FixAngleMode,
    AxleSingleLerpMode
}
