/*
 * Moves a lane-switching runner from touch swipes or the A, D and W keys. Input sets a target x in
 * nextPos from four lane markers found by name, Update eases the player toward it, and lane
 * triggers report the actual lane through currentPos. Jumps are flagged in Update and applied as
 * an impulse in FixedUpdate. Static flags from other scripts are polled each frame; each death
 * flag stops the world, shows a matching corpse object and is cleared so a hit is handled once.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour {

	private float distance;
	private bool hasSwiped;
	// movement things 
	public bool doJump;				// are we jumpin right now?
	public Transform posR1;				// position right, the first place on da right side
	public Transform posR2;				// second right spot
	public Transform posL1;				// first left pos
	public Transform posL2;				// second left pos
	public float smooth;				// how how smoothly we change between places
	public Vector3 currentPos;			// current position, change with triggerstay
	public Vector3 nextPos;				// where to move next, uwu
	public CapsuleCollider capsi;		// our little friend here
	private BoxCollider boxi;
	public Transform rayFront;			// a raycast on the bottom left
	public bool fHit;					// the raycast hit something whad!?
	public float jumpPower;				// how tall the jump is
	public float jumpSmooth;			// how smooth the jump transitions between start and top of the jump
	public GameObject corpSmash;
	public GameObject corpWater;
	public GameObject corpSpike;
	public GameObject corpPit;
	public GameObject corpFire;
	public static bool coinCollected;
	Rigidbody rigi;
	Animator anim;
	bool changePos;

	Touch initialTouch = new Touch ();
	SoundSourceScript ssObject;

	void Awake(){
		posR1 = GameObject.Find ("R1").transform;
		posR2 = GameObject.Find ("R2").transform;
		posL1 = GameObject.Find ("L1").transform;
		posL2 = GameObject.Find ("L2").transform;
	}

	// Use this for initialization
	void Start () {
		boxi = GetComponent<BoxCollider>();
		ssObject = GameObject.Find("SoundSource").GetComponent<SoundSourceScript>();
		anim = GetComponent<Animator>();
		rigi = GetComponent<Rigidbody>();
		nextPos = new Vector3(posR1.transform.position.x,transform.position.y,transform.position.z);
	}
	

	void FixedUpdate () {

		if (doJump) // if we do the wabba
		{
			// Cleared before the impulse, so one request gives one push however many FixedUpdate
			// steps follow.
			doJump = false;
			GetComponent<Rigidbody>().AddForce(transform.up * jumpPower, ForceMode.Impulse);
			ssObject.Sjump();
		}
	}

	// Update is called once per frame

	void Update () {
	
		if (coinCollected)
		{
			coinCollected = false;
			ssObject.SCoin();
		}



		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				initialTouch = touch;
			} else if (touch.phase == TouchPhase.Moved && !hasSwiped) {
   
				// Deltas are start minus current, so a finger moving left gives a positive deltaX.
				// Example: start (100,200), now (150,210) gives deltaX -50, deltaY -10, distance
				// about 51, sideways, so GoRight.
				float deltaX = initialTouch.position.x - touch.position.x;
				float deltaY = initialTouch.position.y - touch.position.y;
				distance = Mathf.Sqrt ((deltaX * deltaX) + (deltaY * deltaY));
   				bool swipedSideways = Mathf.Abs (deltaX) > Mathf.Abs (deltaY);

				if (distance > 40) {
					if (swipedSideways && deltaX > 0) {
						GoLeft ();
					} else if (swipedSideways && deltaX <= 0) {
						GoRight ();
					} else if (!swipedSideways && deltaY <= 0) {
						Jump ();
					}
					// Blocks further moves until the touch ends, so one long drag triggers one
					// action.
					hasSwiped = true;
				}
			} else if (touch.phase == TouchPhase.Ended) {
				initialTouch = new Touch();
				hasSwiped = false;
			}
		}

		if (Input.GetKeyUp (KeyCode.A))
		{
			GoLeft ();
		}
		if (Input.GetKeyUp (KeyCode.D))
		{
			GoRight ();
		}
		if (Input.GetKeyUp (KeyCode.W))
		{
			Jump ();
		}
		PosChange ();

		if (!GrounderScript.grounded){
			// While airborne the target y tracks the current y, so the lerp in PosChange doesn't
			// pull against the jump or fall.
			nextPos.y = transform.position.y;
		}
		else
		{

		}
		if (KillCollider.hitWorld== true) {
			WorldManager.speed = 0;
			corpSmash.SetActive(true);
			HUD_Manager.isDead = true;
			ssObject.ShitWall();
			KillCollider.hitWorld = false;
		}
		if (KillCollider.hitSpike== true) {
			WorldManager.speed = 0;
			corpSpike.SetActive(true);
			HUD_Manager.isDead = true;
			ssObject.SSpike();
			KillCollider.hitSpike = false;
		}
		if (KillCollider.hitWater== true) {
			WorldManager.speed = 0;
			corpWater.SetActive(true);
			HUD_Manager.isDead = true;
			ssObject.SWater();
			KillCollider.hitWater = false;
		}
		if (KillCollider.hitPit== true) {
			WorldManager.speed = 0;
			corpPit.SetActive(true);
			HUD_Manager.isDead = true;
			ssObject.SPit();
			KillCollider.hitPit = false;
		}
		if (KillCollider.hitFire == true) {
			WorldManager.speed = 0;
			corpFire.SetActive(true);
			HUD_Manager.isDead = true;
			ssObject.SFire();
			KillCollider.hitFire = false;
		}
	}

	void PosChange() {
		// Moves a fraction smooth*deltaTime of the remaining gap each frame; with smooth 10 and a
		// 0.02 s frame that is 20%, so motion slows as it nears the target.
		transform.position = Vector3.Lerp (transform.position, nextPos, smooth * Time.deltaTime);
	}

	void OnTriggerStay (Collider other)
	{
		// currentPos is what GoLeft and GoRight compare against, and the z snap keeps the player
		// level with the lane trigger.
		if (other.gameObject.tag == "Pos"){
			currentPos = other.gameObject.transform.position;
			transform.position = new Vector3 (transform.position.x,transform.position.y, other.gameObject.transform.position.z);
		}
	}
	public void GoLeft() {
		anim.SetTrigger ("Left");
		if (!SideCollider.lHit) {
			ssObject.Smove();
			// The ifs test currentPos, which none of them changes, so setting nextPos does not
			// cascade into the next check; from L2, or an x that matches no lane exactly, nextPos
			// stays unchanged.
			if (currentPos.x == posL1.position.x)
			{
				nextPos = new Vector3(posL2.transform.position.x,transform.position.y, transform.position.z);
			}
			if (currentPos.x == posR1.position.x)
			{
				nextPos = new Vector3(posL1.transform.position.x,transform.position.y, transform.position.z);
			}
			if (currentPos.x == posR2.position.x)
			{
				nextPos = new Vector3(posR1.transform.position.x,transform.position.y, transform.position.z);
			}
		}
	}
	public void GoRight() {
		anim.SetTrigger ("Right");
		if (!SideCollider.rHit) {
			ssObject.Smove();
			if (currentPos.x == posL2.position.x)
			{
				nextPos = new Vector3(posL1.transform.position.x,transform.position.y, transform.position.z);
			}
			if (currentPos.x == posL1.position.x)
			{
				nextPos = new Vector3(posR1.transform.position.x,transform.position.y, transform.position.z);
			}
			if (currentPos.x == posR1.position.x)
			{
				nextPos = new Vector3(posR2.transform.position.x,transform.position.y, transform.position.z);
			}
		}
	}
	public void Jump () {
		if (GrounderScript.grounded) {
			anim.SetTrigger ("Jump");
			doJump = true;
		}
	}
}
