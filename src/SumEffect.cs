/*
 * Moves a score effect through local space, falling at speed per second while drifting sideways
 * with acceleration a. After a computed lifetime it spawns a blast effect at its position and
 * destroys itself. init must be called after distance is set.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// UI得分
/// </summary>
public class SumEffect : MonoBehaviour {
	public float speed;
	[HideInInspector]
	public float distance;
	public float SpeedX;
	public float a;

	private float lifeTime;
	private GameObject go;
	private Vector3 vesPosLog;
	private float speedLog;
	private float posX;
	private float timeLog;
	private GameObject blastEffect;
    public float leftOff;


	// Use this for initialization
	void Start () {
		go = gameObject;

        blastEffect = Resources.Load("Effect/efc_22_ui_pingxing2") as GameObject;
		vesPosLog = Vector3.zero;

		
	}
	public void init()
	{
        // The lifetime is the time to fall distance at speed, minus leftOff; e.g. distance 600,
        // speed 300 and leftOff 0.5 give 1.5 s.
        lifeTime = distance/speed - leftOff;
		StartCoroutine(DistroyEffect());
	}

	// Update is called once per frame
	void Update () {

		// Sideways speed grows by a per second and x moves five times that speed, so with a of 0
		// the drift stays constant.
		SpeedX += a * Time.smoothDeltaTime;
		posX += SpeedX * Time.smoothDeltaTime * 5;

		Move();

	}

	void Move()
	{
		// Y only ever decreases, using deltaTime while x uses smoothDeltaTime.
		speedLog -= Time.deltaTime * speed;
		
		vesPosLog.Set(posX,0 + speedLog,0);
		go.transform.localPosition = vesPosLog;
	}

	IEnumerator DistroyEffect()
	{
		yield return new WaitForSeconds(lifeTime);
		GameObject Effect = Instantiate(blastEffect);
		Effect.transform.position = go.transform.position;
		DestroyObject(go);

	}
}
