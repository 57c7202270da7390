using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Follows the target in FixedUpdate, keeps the view inside border_left and border_right, and adds
/// shake while shakeDuration is above zero.
/// </summary>
public class Awesome2DCamera : MonoBehaviour
{
    [HideInInspector]
    public float shakeDuration;
    [HideInInspector]
    public float shakeAmount = 10f;

    public float rychlost_svengu = 1;
    [HideInInspector]
    public float rychlost_svengu_zaloha;

    private float interpVelocity;
    [HideInInspector]
    public GameObject target;
    [HideInInspector]
    public GameObject target_zaloha;
    public Vector3 offset;
    Vector3 targetPos;
    float border_left, border_right,border_right_zaloha;
    [HideInInspector]
    public float border_right_docasny;

    float minX, maxX;
    public float facing_offset;
    [HideInInspector]
    public float facing_offset2;

    void Start()
    {

        // Set the target to the panko head
        if (SceneManager.GetActiveScene().name == "_menu")
        {
            target = UnityEngine.GameObject.Find("kancel02_target");
        }
        else
        {
            target = UnityEngine.GameObject.Find("ragdoll_panko/head");
        }

        facing_offset2 = facing_offset;

        // Set the position of the camera on game start to the current position of the target
        transform.position = new Vector3(target.transform.position.x, target.transform.position.y, transform.position.z);
        targetPos = transform.position;


        border_left = GameObject.Find("border_left").transform.position.x;
        border_right = GameObject.Find("border_right").transform.position.x;
        border_right_zaloha = border_right;
        target_zaloha = target;

        rychlost_svengu_zaloha = rychlost_svengu;


    }

    // FixedUpdate is called on every physics step
    void FixedUpdate()
    {
        // Only if the camera has a target
        if (target)
        {
            Vector3 pa = Vector3.zero;

            // The shake offset, up to shakeAmount in radius, is added after the lerp on each step.
            if (shakeDuration > 0)
            {
                pa = Random.insideUnitCircle * shakeAmount;

                shakeDuration -= Time.deltaTime;
            }

            Vector3 facing_posun = new Vector3(facing_offset2, 0, 0);

            //dosti horskopadky
            border_right = border_right_zaloha;
            if (target != target_zaloha)
            {
                // Following a different target replaces the facing offset with a downward shift
                // scaled by rychlost_svengu. Going back to the original target restores the speed
                // from its backup.
                facing_posun=new Vector3(0, -1*rychlost_svengu, 0);
                border_right = border_right_docasny;
            }
            else
            {
                rychlost_svengu = rychlost_svengu_zaloha;
            }

            // Half the visible width is orthographicSize times the aspect, multiplied first so the
            // result stays float. Size 5 at 1920x1080 gives 8.89.
            float visibleWidth = Camera.main.orthographicSize * Screen.width/Screen.height;

            minX = border_left + visibleWidth;
            maxX = border_right - visibleWidth;

            // Store the target's position minus the camera's current position, 
            // doesn't modify camera's position's Z value since we want the camera to move along the Z axis
            // so that we can zoom in an out if desired on the target
            // This modified version is used only for Calculation purposes
            Vector3 posNoZ = transform.position;
            posNoZ.z = target.transform.position.z;


            Vector3 targetDirection = (target.transform.position - posNoZ);

            // The step is distance × 10 × deltaTime × speed. At 0.02 s and speed 1 that is 0.2 of
            // the distance.
            interpVelocity = targetDirection.magnitude * 10f;


            // For Lerping we are setting a targetPosition towards the target but taking
            // into account the direction we are moving which we then normalize and multiply
            // by our interpVelocity and Time.deltaTime since we are using Lerp inside Update
            targetPos = transform.position + offset + facing_posun + (targetDirection.normalized * interpVelocity * Time.deltaTime *rychlost_svengu);

            // Update the camera's position to a linear interpolation of its current position towards the targetPosition
            targetPos.x = targetPos.x < minX ? minX : targetPos.x;
            // If the level is narrower than the view, minX is greater than maxX and this later
            // clamp wins.
            targetPos.x = targetPos.x > maxX ? maxX : targetPos.x;

            // y is set directly before the lerp, so only x is smoothed, by 0.25 per step.
            transform.position = new Vector3(transform.position.x, targetPos.y, transform.position.z);
            transform.position = Vector3.Lerp(transform.position, targetPos, 0.25f)+ pa;
        }
    }
}
