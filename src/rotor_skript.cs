/*
 * Turns a hinge-jointed body in 90-degree steps. After cas_start, each cycle waits cas_akcia1
 * seconds, snaps to the last angle, drives the motor at rychlost1 and raises the target by 90.
 * Once the body's z angle passes the target, it switches the motor to rychlost2 and snaps to that
 * target, and the target wraps from 360 to 0.
 */
using UnityEngine;

public class rotor_skript : MonoBehaviour
{
    public float cas_start;

    public float cas_akcia1 = 1f;
    public float cas_akcia2 = 2f;

    public float rychlost1 = 150f;
    public float rychlost2;

    private float casovac;
    private int faza;
    private int faza_zaloha;

    private float posledny_uhol;

    private HingeJoint joint;
    private Rigidbody rb;


    // Use this for initialization
    void Start()
    {
        joint = GetComponent<HingeJoint>();
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        faza_zaloha = faza;

        casovac = casovac + Time.deltaTime;

        if (casovac >= cas_start && faza == 0)  { faza = 1; casovac = 0; }

        if (faza == 1 && casovac > cas_akcia1)   // 1 ozubu, 2 opacna
        {
            JointMotor motor = joint.motor;
            motor.targetVelocity = rychlost1; joint.useMotor = true; joint.motor = motor;

            joint.connectedBody = null;
            faza = 2; casovac = 0;

            transform.rotation = Quaternion.Euler(0.0f, 0.0f, posledny_uhol);
            posledny_uhol = posledny_uhol + 90;
        }

        // eulerAngles.z stays below 360, so a 360 target is detected by the angle wrapping below
        // 90 instead.
        if ( (faza == 2 && rb.rotation.eulerAngles.z > posledny_uhol) || (posledny_uhol == 360 && rb.rotation.eulerAngles.z < 90) )   // pokial je ustalena poloha fixe, ak nie tak vypni tuhost
        {
            JointMotor motor = joint.motor;
            motor.targetVelocity = rychlost2; joint.useMotor = true; joint.motor = motor;

            joint.connectedBody = null;
            faza = 1; casovac = 0;

            if (posledny_uhol == 360) { posledny_uhol = 0; }
            transform.rotation = Quaternion.Euler(0.0f, 0.0f, posledny_uhol);
        }
    }
}
