/*
 * Follows the target with a smoothed yaw at a fixed height, and moves closer when something on
 * lineOfSightMask blocks the view behind it. Every five seconds CamView picks a random counter
 * from 0 to 4. LateUpdate turns that counter into one of the static view flags, and the flags pick
 * a yaw offset that is added to the target's local z angle. The flags are static, so any script
 * can read or set them, and the camera moves only while follow is true.
 */
using UnityEngine;

public class camFollow : MonoBehaviour
{

    public Transform target;
    public Transform player;
    public static bool follow;
    public static bool leftView;
    public static bool RightView;
    public static bool FrontView;
    public static bool sideView;
    public float smooth = 0.3f;
    public float distance = 5.0f;
    public float height = 5.0f;
    float yVelocity;
    float backAngle;

    int counter;

    public LayerMask lineOfSightMask = 0;

    // Use this for initialization
    void Start()
    {
        leftView = RightView = FrontView = sideView = false;
        follow = true;

        // The first pick comes after one second. Until then counter stays 0, which is the side
        // view.
        InvokeRepeating("CamView", 1, 5);
    }

    // Update is called once per frame
    void LateUpdate()
    {

        if (follow)
        {

            if (sideView)
                backAngle = 5;
            else if (leftView)
                backAngle = 335;
            else if (RightView)
                backAngle = 270;
            else if (FrontView)
            {
                backAngle = 180;
            }
            else
            {
                backAngle = 0;
            }

            // Example: a target z angle of 90 with the left view aims for yaw 425, and
            // SmoothDampAngle takes the shortest arc to 65.
            float rotationY = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.localEulerAngles.z + backAngle,
                                                    ref yVelocity, smooth);

            transform.eulerAngles = new Vector3(0, rotationY, 0);
            Vector3 targetDirection = transform.rotation * -Vector3.forward;
            // The ray starts at the raised pivot and points back along the camera's facing, so
            // distance is the farthest the camera can sit.
            float correctDistance = AdjustLineOfSight(target.position + new Vector3(0, height, 0), targetDirection);
            transform.position = target.position + new Vector3(0, height, 0) + targetDirection * correctDistance;

            // These flags take effect on the next frame, because backAngle has already been chosen
            // above.
            if (counter == 0)
            {
                sideView = true;
                FrontView = false;
                RightView = false;
                leftView = false;
            }

            if (counter == 1)
            {
                leftView = true;
                FrontView = false;
                RightView = false;
                sideView = false;

            }
            else if (counter == 2)
            {
                RightView = true;
                sideView = false;
                leftView = false;
                FrontView = false;
            }
            else if (counter == 3)
            {

                FrontView = true;
                RightView = false;
                leftView = false;
                sideView = false;
            }
            else if (counter == 4)
            {
                FrontView = false;
                RightView = false;
                leftView = false;
                sideView = false;
            }
        }

    }

    public void CamView()
    {
        // Integer Random.Range leaves out the upper bound, so counter is 0 to 4.
        counter = Random.Range(0, 5);
    }


    float AdjustLineOfSight(Vector3 target, Vector3 direction)
    {
        RaycastHit hit;

        if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value))
        {
            return hit.distance;
        }
        else
            return distance;
    }
}
