/*
 * Moves an object in a straight line toward a target at speed units per second. Each call takes
 * one frame's step and returns true on the call that reaches the target. Both movement methods
 * share the same logic.
 */
using UnityEngine;

public class TempPropsUse : MonoBehaviour 
{
    /// <summary>
    /// 特殊效果速度
    /// </summary>
    public const float effectSpeed = 300;

	public static TempPropsUse instance;

    public bool IsMoveEnd = true;

    private GameObject itemForEffectAdd3;

    private GameObject itemForEffectSpecial1;

    private GameObject itemForEffectSpecial2;

    private GameObject itemForEffectFresh;

    private Vector3 stepShowPos;

    private Vector3 SpecialPropsPos1;

    private Vector3 SpecialPropsPos2;

    void Start()
    {
        instance = this;
    }

    public bool LineMoveTo(GameObject obj, Vector3 target, float speed)
    {
        bool arrived = false;

        Vector3 offset = target - obj.transform.position;
        float distance = offset.magnitude;
        // The step length scales with frame time; a speed of 300 with a 0.02 s frame gives 6
        // units.
        float rateDistance = speed * Time.smoothDeltaTime;

        offset = offset.normalized;
        // Within one step, the object moves exactly the remaining distance, so it lands on the
        // target without overshooting.
        if (distance <= rateDistance)
        {
            arrived = true;
        }
        else
        {
            distance = rateDistance;
        }

        obj.transform.Translate(offset * distance, Space.World);

        return arrived;
    }

    public bool LineMoveToSpecial(GameObject obj, Vector3 target, float speed)
    {
        bool arrived = false;

        Vector3 offset = target - obj.transform.position;
        float distance = offset.magnitude;
        float rateDistance = speed * Time.smoothDeltaTime;

        offset = offset.normalized;
        if (distance <= rateDistance)
        {
            arrived = true;
        }
        else
        {
            distance = rateDistance;
        }
        obj.transform.Translate(offset * distance, Space.World);
        return arrived;
    }
}
