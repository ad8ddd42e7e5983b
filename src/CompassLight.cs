/*
 * Builds a ring of light sprites around this object when it starts, then, while running, lights
 * one sprite at a time in order around the ring, stepping roughly every 0.1 seconds. StartRun and
 * StopRun only switch the stepping on and off, and StopRun darkens every light. The position
 * reached is kept across runs, so a restart continues from where the last run stopped.
 */
using UnityEngine;

public class CompassLight : MonoBehaviour {

    private const string darkLight = "xyzp_andeng";
    private const string liangLight = "xyzp_liangdeng";

    public static CompassLight Instance;
    public UISprite[] Lights;
    public float deltaAngle; //灯与灯之间的角度差

    public float R; //半径
    public float time = 0;

    GameObject LightObj;

    void Start()
    {
        Instance = this;
        LightObj= Resources.Load<GameObject>("Prefabs/Gambling/Light");

         // The count is truncated, so deltaAngle 30 gives 12 lights, and deltaAngle 50 gives 7
         // lights (7.2 truncated), leaving a wider gap before the first one.
         int createNum = (int)(360 / deltaAngle);
         Lights = new UISprite[createNum];

        for (int i = 0; i < createNum; i++)
        {
            float angle = deltaAngle * i;
            Lights[i] = CreateCircle(angle);
        }
    }

    UISprite CreateCircle(float angle)
    {
        // Angle 0 sits at local (R, 0) and angles grow counterclockwise, so with R 100, angle 90
        // lands at (0, 100).
        float x = R * Mathf.Cos(angle * Mathf.Deg2Rad); //转弧度制
        float y = R * Mathf.Sin(angle * Mathf.Deg2Rad);

        GameObject obj = Instantiate(LightObj);
        obj.transform.parent = this.transform;
        obj.transform.localPosition = new Vector3(x, y, 0);
        return obj.GetComponent<UISprite>();
    }

    int index = 0;

    bool run=false;
    public void StartRun()
    {
        run = true;
    }
    public void StopRun()
    {
        run = false;
        for (int i = 0; i < Lights.Length; i++)
        {
            Lights[i].spriteName = darkLight;
        }
        time = 0;
    }

    void Update()
    {
        if (!run) return;
        time+=Time.deltaTime;
        // The timer is set back to zero rather than reduced by 0.1, so any time past the threshold
        // is dropped and the steps can run slightly slower than 0.1 seconds.
        if (time < 0.1f) return;
        time = 0;

        // The current light is turned on and every other light is set dark, so exactly one light
        // shows at each step.
        Lights[index].spriteName = liangLight;

        for (int i = 0; i < Lights.Length; i++)
        {
            if (index == i) continue;
            Lights[i].spriteName = darkLight;
        }

        index++;
        if (index >= Lights.Length)
        {
            index = 0;
        }
    }
}
