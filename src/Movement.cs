/*
 * Moves an object back and forth between two target points and spins its wheels while it moves.
 * Start schedules Move_Forward to repeat every 0.01 s. Each leg steps toward its target and, on
 * arrival, cancels itself and schedules the other leg after mf_Delay. Is_WheelRot is set per tick
 * and decides whether the wheels turn.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public GameObject Target_Forward;
    public GameObject Target_Reverse;

    public float mf_Speed;
    public float mf_Delay;

    public GameObject[] Wheels;

    bool Is_WheelRot = false;

	// Use this for initialization
	void Start () {
        // Each tick moves at most mf_Speed × 0.01 units. With mf_Speed 5, that is 0.05 units per
        // tick.
        InvokeRepeating("Move_Forward", mf_Delay, 0.01f);
	}
	
    void Move_Forward()
    {
        Is_WheelRot = true;
        transform.position = Vector3.MoveTowards(transform.position, Target_Forward.transform.position, mf_Speed * 0.01f);
        // MoveTowards lands exactly on the target when it is closer than one step, so this
        // equality check can become true.
        if (transform.position == Target_Forward.transform.position)
        {
            Is_WheelRot = false;
            CancelInvoke("Move_Forward");
            InvokeRepeating("Move_Reverse", mf_Delay, 0.01f);
        }

        // On the arrival tick the flag is already false, so the wheels do not turn on that tick.
        if (Is_WheelRot)
        {
            for (int i = 0; i < Wheels.Length; i++)
            {
                Wheels[i].transform.Rotate(Vector3.left * 1);
            }
        }
    }

    void Move_Reverse()
    {
        Is_WheelRot = true;
        transform.position = Vector3.MoveTowards(transform.position, Target_Reverse.transform.position, mf_Speed * 0.01f);
        if (transform.position == Target_Reverse.transform.position)
        {
            Is_WheelRot = false;
            CancelInvoke("Move_Reverse");
            InvokeRepeating("Move_Forward", mf_Delay, 0.01f);
        }

        if (Is_WheelRot)
        {
            for (int i = 0; i < Wheels.Length; i++)
            {
                // The reverse leg spins the wheels the opposite way, one degree per tick.
                Wheels[i].transform.Rotate(Vector3.right * 1);
            }
        }
    }
}
