/*
 * Watches this object's roll. Once it tips past a limit, it rotates the GvrMain_wReticle object by
 * minus this object's yaw, then waits until the roll is back inside the limit and
 * orientationTimeDelay seconds have passed before allowing another reset.
 */
using UnityEngine;

public class ResetOrientation : MonoBehaviour {

    public float zRot;
    public bool orientationIgnoreState;
    public double timeOfOrientation;
    public float eulerY;
    public float orientationTimeDelay = 2;

	void Start () {


		
	}
	
	// Update is called once per frame
	void Update () {

        zRot = transform.rotation.z;
        eulerY = transform.rotation.eulerAngles.y;



        if (orientationIgnoreState == false)
        {
            // Compares the quaternion's z component, not an angle; for a pure roll z is
            // sin(angle/2), so 0.45 is about 53 degrees.
            if (transform.rotation.z <= -0.45f | transform.rotation.z >= 0.45f)
            {
                orientationIgnoreState = true;
                FResetOrientation();
            }



        }

        if(transform.rotation.z >= -0.45 && transform.rotation.z <= 0.45f)
        {
            if (Time.time >= timeOfOrientation + orientationTimeDelay)
            {
                orientationIgnoreState = false;

            }
        }
    }

    public void FResetOrientation()
    {
        timeOfOrientation = Time.time;
        Debug.Log("Resetting Orientation");
       
        var camTrans = new Vector3(0,transform.rotation.eulerAngles.y,0);
        GameObject.Find("GvrMain_wReticle").transform.Rotate(-camTrans);
    }
}
