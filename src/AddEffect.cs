/*
 * Spawns background effects under the object named like the main camera and under the DownBg
 * object, then keeps two of them in place relative to the camera each frame. Start schedules
 * AddEffectCloud 0.1 s later, and it requests effect ids from GameEffectMgr by the host object's
 * name, passing back as the callback. back moves effects 32 and 30 into world space and stores
 * them in GameEffectMgr's xingkong and comet fields. Update then reads those shared fields to move
 * the comet and re-centre the star field.
 */
using UnityEngine;
using NorberoEngine;

public class AddEffect : MonoBehaviour {
    public static GameObject obj;

    void Start()
    {
        Invoke("AddEffectCloud", 0.1f);

        GameHallScene.Instance.SetPlayerPrefs();
    }

    public static int i = 1;

    void AddEffectCloud()
    {
        // Only an object named like the main camera gets ids 32, 31 and 30, and an object named
        // DownBg gets 29 and 35; an object matching neither gets nothing.
        if (gameObject.name == Camera.main.name)
        {
            Singleton<GameEffectMgr>.Instance.GetObjById(32, this.transform, back);
            Singleton<GameEffectMgr>.Instance.GetObjById(31, this.transform, back);
            Singleton<GameEffectMgr>.Instance.GetObjById(30, this.transform, back);
        }
        if (gameObject.name == "DownBg")
        {
            Singleton<GameEffectMgr>.Instance.GetObjById(29, this.transform, back);
            Singleton<GameEffectMgr>.Instance.GetObjById(35, this.transform, back);
        }
    }

    public GameObject back(GameObject obj, int resid, Transform tf)
    {
        // Branches are tried in order, so ids 32 and 30 go to world space whatever their parent,
        // and the name checks apply only to other ids. Id 31 under the camera matches no branch
        // and keeps the position it was given.
        if (resid == 32)
        {
            obj.transform.parent = null;
            // Both tracked effects use a z of 500 here and in their resets in Update.
            obj.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 500);
            Singleton<GameEffectMgr>.Instance.xingkong = obj;
        }
        else if (resid == 30)
        {
            obj.transform.parent = null;
            obj.transform.position = new Vector3(350, Camera.main.transform.position.y + 200, 500);
            Singleton<GameEffectMgr>.Instance.comet = obj;
        }
        else if (tf.transform.name == "DownBg")
        {
            obj.transform.localPosition = new Vector3(0, 0, -250);
        }
        else if (tf.transform.name == "TestLevel(Clone)")
        {
            obj.transform.localPosition = new Vector3(0, 0, 90);
        }
        return obj;
    }

    void Update()
    {
        if (Singleton<GameEffectMgr>.Instance.comet)
        {
            // The comet moves left 200 and down 60 units per second. Once its x reaches -550 it
            // jumps to x 6000 at 1800, 2000 or 2200 units above the camera (step 0, 1 or 2). Its
            // parent is null, so the localPosition it gets is also its world position.
            Singleton<GameEffectMgr>.Instance.comet.transform.Translate(-200 * Time.deltaTime, -60 * Time.deltaTime, 0);
            if (Singleton<GameEffectMgr>.Instance.comet.transform.position.x <= -550)
            {
                int step = Random.Range(0, 3);
                Singleton<GameEffectMgr>.Instance.comet.transform.localPosition = new Vector3(6000, Camera.main.transform.position.y + 1800 + step * 200, 500);
            }
        }

        if (Singleton<GameEffectMgr>.Instance.xingkong)
        {
            // The star field snaps back onto the camera when their vertical gap exceeds 700 either
            // way; e.g. camera at y 1000 and field at y 250 gives -750 and a reset.
            if (Singleton<GameEffectMgr>.Instance.xingkong.transform.position.y - Camera.main.transform.position.y > 700 || Singleton<GameEffectMgr>.Instance.xingkong.transform.position.y - Camera.main.transform.position.y < -700)
            {
                Singleton<GameEffectMgr>.Instance.xingkong.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 500);
            }
        }
    }
}
