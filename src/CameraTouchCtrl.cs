/*
 * Orbits the camera from the TX and TY touch axes, easing the shown angle toward a target angle
 * with pitch held between 2 and 89 degrees; a ResetCamera notification restores the angle captured
 * at Start.
 */
using UnityEngine;

public class CameraTouchCtrl : MonoBehaviour
{

    public Vector3 angle=Vector3.zero;
    Vector3 nowAngle;
    public float speed=0.5f;

    public bool autoRoto = true;
    private Vector3 oldAngle;
    float scale;
    void Start()
    {

        oldAngle = angle;
        NotificationCenter.DefaultCenter.AddObserver(this, "ResetCamera");
        // Speed is scaled against a 1280-pixel-wide screen: at 640 wide, 0.5 becomes 1.
        speed = 1280.0f / Screen.width * speed;
	}
    private void ResetCamera(NotificationCenter.Notification note)
    {
        nowAngle.y -= (int)(nowAngle.y / 360) * 360;
        angle = oldAngle;
        // Setting nowAngle too makes the reset snap rather than ease.
        nowAngle = angle;
       
    }
    void Update ()
    {

        if (autoRoto)
        {
            // Yaw input applies only with autoRoto on, and then yaw also drifts 3 degrees per
            // second in the negative direction.
            angle.y += ETCInput.GetAxis("TX") * speed * Time.deltaTime-3 * Time.deltaTime;
        }
        angle.x -= ETCInput.GetAxis("TY") * speed * Time.deltaTime;
        
		if(angle.x>89)
        {
            angle.x = 89;
        }
        if (angle.x < 2)
        {
            angle.x = 2;
        }
        // Eases about 5 times deltaTime of the gap each frame.
        nowAngle = Vector3.Lerp(nowAngle, angle, 5 * Time.deltaTime);
        transform.eulerAngles = nowAngle;
    }
}
