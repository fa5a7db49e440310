/*
 * Drives a Unity ball through a shot, predicts where it will travel, and lets other code query
 * those predictions. ApplyForce sets the launch velocity and calls DecidePositionsDifferentHeight,
 * which records the flat starting speed, fetches positions at three heights and builds timed air
 * samples. DecideDroppingPoint predicts the landing time and point and rebuilds the ground samples
 * from there; Update reruns it each frame while position updates are on. OptimumTargetPoint and
 * OptimumTargetPointOnAir search these samples for a chaser, and ResetBall returns all state to
 * its starting values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Ball : MonoBehaviour 
{
	List<GameObject> cubes = new List<GameObject>();

	Rigidbody rigidBody;
	TrailRenderer trailRenderer;
	MeshRenderer meshRenderer;
	Vector3 startPosition;
	Quaternion startRotation;
	/// <summary>
	/// Horizontal radius of the circular field centred on the origin; Awake sets it to the distance
	/// from the origin to (40, 0), which is 40.
	/// </summary>
	float fieldRadius;
	float currentShotAngle;
	bool isHit = false;
	bool dropped = false;
	bool isStopped = false;
	bool isDead = false;
	bool isCritical = false;
	private bool wideDecided = false;
	Vector3 droppingPoint;
	/// <summary>
	/// Seconds until landing from the last DecideDroppingPoint call; added to every ground sample's
	/// time.
	/// </summary>
	float onAirTime;
	bool waitingToBeDead = false;
	Vector3 throwDestination;
	ZoneController timingIndicator;
	ParticleSystem superBallParticle;
	ParticleSystem superBallParticle2;
	Transform parent;
	public bool isCollidedWithFielder;
	public float ballSwing = 0f;
	bool swingApplied = false;
	bool delivered = false;
	public BallPositionInfo futurePosHigh;
	public BallPositionInfo futurePosMid;
	public BallPositionInfo futurePosLow;
	bool updateBallPositionInfo = false;
	/// <summary>
	/// Horizontal velocity at the moment predictions were made; Update divides its length by the
	/// current flat speed.
	/// </summary>
	Vector3 startingVelocity;
	/// <summary>
	/// Ratio of starting flat speed to current flat speed: for example, starting at 20 and now at
	/// 10 gives 2. Zero current flat speed makes it infinite, or NaN if both are zero.
	/// </summary>
	float deaccelaration;
	public bool hitOnPad;
	IAudioController audioController;
	public Rigidbody RigidBody
	{
		get
		{
			return rigidBody;
		}
	}
	public float Deaccelaration
	{
		get
		{
			return deaccelaration;
		}
	}

	List<SampleData> sampleDataPool = new List<SampleData>();
	List<SampleData> sampleDataAirPool = new List<SampleData>();
	/// <summary>
	/// Ground path after landing, in 0.2-unit steps from the dropping point. Each time is seconds
	/// from the last prediction.
	/// </summary>
	public List<SampleData> sampleData = new List<SampleData>();
	/// <summary>
	/// Flight path before landing, in 0.2-unit steps of horizontal distance from the ball's
	/// position when the prediction was made.
	/// </summary>
	public List<SampleData> sampleDataAir = new List<SampleData>();

	/// <summary>
	/// Distance to throwDestination on the previous frame; 500 is the starting value, so the first
	/// comparison cannot mark the ball dead.
	/// </summary>
	float lastDistance = 500f;
	
	public struct SampleData
	{
		public float time;
		public Vector3 position;
	}

	void Awake() {
		rigidBody = GetComponent<Rigidbody> ();
		trailRenderer = GetComponent<TrailRenderer>();
		startPosition = transform.position;
		startRotation = transform.rotation;
		fieldRadius = Vector2.Distance (Vector3.zero, new Vector2 (40, 0));
		parent = transform.parent;
		// Child order matters: child 0 holds the shield mesh, and children 1 and 2 hold the two
		// particle effects.
		meshRenderer = transform.GetChild(0).GetComponent<MeshRenderer>();
		meshRenderer.enabled = false;
		superBallParticle = transform.GetChild(1).GetComponent<ParticleSystem>();
		superBallParticle2 = transform.GetChild(2).GetComponent<ParticleSystem>();
		startingVelocity = Vector3.zero;
		CreateSampleDataPool();

	}

	/// <summary>
	/// Fills the two pools with 210 and 100 default entries; GetFromSampleDataPool appends more
	/// when an index runs past the end.
	/// </summary>
	void CreateSampleDataPool()
	{
		for(int i=0; i < 210; i++)
		{
			sampleDataPool.Add(new SampleData());
		}
		for(int i=0; i < 100; i++)
		{
			sampleDataAirPool.Add(new SampleData());
		}
	}

	/// <summary>
	/// Runs after Awake, so getCurrentTimingState has no ZoneController to use until Start has run.
	/// </summary>
	void Start () {
		timingIndicator = RunTimeData.instance.ZoneController;
		audioController = AudioController.GetAudioController();

	}

	public BallTimingState getCurrentTimingState() {
		return timingIndicator.getCurrentTimingState (gameObject.transform.position);
	}

	public void ShowBallShield(bool show)
	{
		meshRenderer.enabled = show;
	}

	public void SetBallShieldColor(Color color)
	{
		if (meshRenderer.material.color != color) {
			meshRenderer.material.color = color;
		}
	}
	public bool IsHit {
		get {
			return isHit;
		}
		set {
			isHit = value;
		}
	}

	public bool Delivered {
		get {
			return delivered;
		}
		set {
			delivered = value;
		}
	}

	public bool IsCritical {
		get {
			return isCritical;
		}
		set {
			isCritical = value;
		}
	}


	public void ApplyForce(ShotPhaseInput shotData){

		currentShotAngle = shotData.angle;
		rigidBody.velocity = Vector3.zero;
		// The int cast drops the fraction, and the +90 turns the input angle into a field
		// direction: 0 becomes 90°, so cos is about 0 and sin is 1, and the ball moves along +z.
		int angle = AdjustAngleToField ((int)shotData.angle);
		float angleInRadiun = ConvertToRadiun (angle);
		double forceX = Math.Cos (angleInRadiun);
		double forceZ = Math.Sin (angleInRadiun);
		// Rounding to three places removes tiny floating residues, such as the cosine of 90°,
		// which would otherwise leave a small sideways drift.
		forceX = Math.Round (forceX, 3, MidpointRounding.ToEven);
		forceZ = Math.Round (forceZ, 3, MidpointRounding.ToEven);
		// Horizontal direction is a unit vector while altitude sets the vertical part, and all
		// three parts are scaled by power / mass.
		rigidBody.velocity = new Vector3 ((float)forceX, shotData.altitude, (float)forceZ) * shotData.power / rigidBody.mass;
		dropped = false;
		if (superBallParticle.gameObject.activeInHierarchy) {
			DisableSpecialParticle ();
		}
		// Must run after the velocity is set: the predictions read the shot's velocity. An altitude of
		// exactly 0 selects the flat prediction path.
		DecidePositionsDifferentHeight (shotData.altitude == 0f);
		updateBallPositionInfo = true;
		isDead = false;
		isHit = true;
	}

	public float GetCurrentShotAngle () {
		return currentShotAngle;
	}

	public bool IsDead
	{
		get
		{
			return isDead;
		}
		set
		{
			isDead = value;
		}
	}

	void Update () {
		// Updating the ball deacceleration if its hit by the bat
		if (isHit)
		{
			Vector3 flatVelocity = rigidBody.velocity;
			flatVelocity.y = 0f;
			// Runs every frame after a hit, including before ApplyForce has set startingVelocity,
			// in which case the ratio is 0.
			deaccelaration = (startingVelocity.magnitude / flatVelocity.magnitude);
		}

		if (updateBallPositionInfo) {
			// Recomputing from the current velocity each frame keeps the landing point and the
			// samples in step with bounces and collisions.
			DecideDroppingPoint();
			UpdatePositionReachintTime();
		}

		if (waitingToBeDead) {
			// Once the distance to the destination grows instead of shrinking, the ball has passed
			// its closest point and is marked dead.
			if (Utility.GetDistance(transform.position, throwDestination) > lastDistance)
			{
				isDead = true;
			}
			lastDistance = Utility.GetDistance(transform.position,throwDestination);
		}
	}

	void CheckForWideBall() {
		if (delivered && !isHit) {
			if (this.transform.position.x <= RunTimeData.instance.StampController.MiddleStampPosition.x && this.wideDecided == false && this.transform.position.x >= RunTimeData.instance.Batsman.transform.position.x) {				
				if (this.transform.position.z < RunTimeData.instance.Batsman.transform.position.z) {
					if (RunTimeData.instance.Batsman.transform.position.z - this.transform.position.z >= 0.2f) {
						RunTimeData.instance.ZoneController.inWideZone = true;
					} else {
						RunTimeData.instance.ZoneController.inWideZone = false;
					}
				} else {
					if (this.transform.position.z - RunTimeData.instance.Batsman.transform.position.z >= 0.75f) {
						RunTimeData.instance.ZoneController.inWideZone = true;
					} else {
						RunTimeData.instance.ZoneController.inWideZone = false;
					}
				}
				this.wideDecided = true;
			}
		}
	}

	void DebugSampleData() {
		for(int i=0; i<sampleDataAir.Count; i++) {

			if(cubes.Count <= i) {
				GameObject go = GameObject.CreatePrimitive(PrimitiveType.Cube);
				go.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
				Destroy(go.GetComponent<BoxCollider>());
				cubes.Add(go);
			}
			cubes[i].transform.position = sampleDataAir[i].position;
		}
		for(int i=0; i<sampleData.Count; i++) {
			if(cubes.Count <= i+sampleDataAir.Count) {
				GameObject go = GameObject.CreatePrimitive(PrimitiveType.Cube);
				go.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
				Destroy(go.GetComponent<BoxCollider>());
				cubes.Add(go);
			}
			cubes[i+sampleDataAir.Count].transform.position = sampleData[i].position;
		}

	}

	/// <summary>
	/// Fills timeToReach for each predicted height position that exists; ResetBall nulls all three,
	/// so they are skipped until the next prediction.
	/// </summary>
	void UpdatePositionReachintTime() {
		if (futurePosLow != null) {
			futurePosLow.timeToReach = CalculateTimeToReachPoint(futurePosLow.position);
		}
		if (futurePosMid != null) {
			futurePosMid.timeToReach = CalculateTimeToReachPoint(futurePosMid.position);
		}
		if (futurePosHigh != null) {
			futurePosHigh.timeToReach = CalculateTimeToReachPoint(futurePosHigh.position);
		}
	}

	/// <summary>
	/// Gets the time as distance divided by the ball's current speed.
	/// </summary>
	float CalculateTimeToReachPoint(Vector3 position) {
		float x=  this.rigidBody.velocity.magnitude;
		Vector3 pos = this.transform.position;
		pos.y = 0;
		position.y = 0;
		float dis = Utility.GetDistance(this.transform.position, position);
		return dis/x;
	}

	public void DecidePositionsDifferentHeight(bool flat = false)
	{
		// Updates the baseline that Update uses for deaccelaration, so each new prediction also
		// resets that ratio's reference speed.
		startingVelocity = rigidBody.velocity;
		startingVelocity.y = 0f;
		if (!flat) {
			// Target heights of 0.3, 0.8 and 1.1 give a low, a mid and a high catch point.
			futurePosLow = Utility.GetBallPositionTimeAtHeight (0.3f, rigidBody);
			futurePosMid = Utility.GetBallPositionTimeAtHeight (0.8f, rigidBody);
			futurePosHigh = Utility.GetBallPositionTimeAtHeight (1.1f, rigidBody);
		} else {
			futurePosLow = Utility.GetFlatBallPositionTimeAtHeight (0.3f, rigidBody);
			futurePosMid = Utility.GetFlatBallPositionTimeAtHeight (0.8f, rigidBody);
			futurePosHigh = Utility.GetFlatBallPositionTimeAtHeight (1.1f, rigidBody);
		}
		if (flat) {
			CalculateFlatOnAirPositions ();
		} else {
			CalculateOnAirPositions ();
		}
	}

	void CalculateFlatOnAirPositions()
	{
		sampleDataAir.Clear();

		// Must come first, because airDistance below depends on the droppingPoint that this call
		// sets.
		DecideDroppingPoint();

		Vector3 fVelocity = rigidBody.velocity;
		fVelocity.y = 0f;

		// With an angle of 0 the vertical speed is 0, so each sample's height is just the fall
		// -4.9·t² below the starting point.
		float ac = 0f;
		float airDistance = Utility.GetDistance(transform.position, droppingPoint);
		float fVelocityY = fVelocity.magnitude * Mathf.Sin(ac * Mathf.Deg2Rad);
		Vector2 dir = new Vector2(rigidBody.velocity.x, rigidBody.velocity.z).normalized;

		int j=0;
		float cosV = fVelocity.magnitude * Mathf.Cos (ac * Mathf.Deg2Rad);
		// Steps 0.2 units of horizontal distance at a time until about 0.1 short of the landing
		// distance, giving each step time = distance / horizontal speed.
		for(float i = 0f; i < airDistance - 0.1f; i += 0.2f) {
			Vector2 distance = (dir*i);
			float tempTime = i / cosV;
			float posY = (fVelocityY * tempTime) - (4.9f * tempTime * tempTime);

			// A zero horizontal speed makes the time 0/0 or infinite, which yields a NaN height;
			// such steps are skipped rather than stored.
			if (float.IsNaN(posY)) {
				continue;
			}

			Vector3 v = transform.position + new Vector3( distance.x, posY, distance.y);
			// Samples stop at the first point outside the field radius, so the list never holds
			// positions beyond the boundary.
			if (Utility.GetDistance(new Vector3(v.x, 0f, v.z), Vector3.zero) > fieldRadius)
			{
				break;
			}
			SampleData sampleAirData = GetFromSampleDataPool(j);
			sampleAirData.position = v;
			sampleAirData.time = tempTime;
			sampleDataAir.Add(sampleAirData);
			j++;
		}
	}

	void CalculateOnAirPositions() {
		sampleDataAir.Clear();

		DecideDroppingPoint ();

		Vector3 fVelocity = rigidBody.velocity;
		// The launch angle in degrees splits the speed into vertical (sin) and horizontal (cos)
		// parts for the projectile formula v·t − 4.9·t².
		float ac = Utility.getAngleOfVectorFromGround (fVelocity);
		float airDistance = Utility.GetDistance (transform.position, droppingPoint);
		float fVelocityY = fVelocity.magnitude * Mathf.Sin (ac * Mathf.Deg2Rad);
		Vector2 dir = new Vector2 (rigidBody.velocity.x, rigidBody.velocity.z).normalized;

		int j=0;
		float cosV = fVelocity.magnitude * Mathf.Cos (ac * Mathf.Deg2Rad);
		for (float i = 0f; i < airDistance - 0.1f; i += 0.2f) {
			Vector2 distance = (dir * i);
			float tempTime = i / cosV;
			float posY = (fVelocityY * tempTime) - (4.9f * tempTime * tempTime);

			if (float.IsNaN (posY)) {
				continue;
			}

			Vector3 v = transform.position + new Vector3 (distance.x, posY, distance.y);
			if(Utility.GetDistance(new Vector3(v.x, 0f, v.z), Vector3.zero) > fieldRadius)
			{
				break;
			}
			SampleData sampleAirData = GetFromSampleDataPool (j);
			sampleAirData.position = v;
			sampleAirData.time = tempTime;
			sampleDataAir.Add (sampleAirData);
			j++;
		}
	}

	public void DecideDroppingPoint() {
		// Order matters: the landing point needs the landing time, and the ground samples need
		// both.
		onAirTime = CalculateTimeToLand ();
		droppingPoint = WhereBallGoingToLand(onAirTime);
		UpdatePositionSampleData ();
	}

	public void UpdatePositionSampleData() {
		sampleData.Clear ();

		Vector3 fVelocity = rigidBody.velocity;
		fVelocity.y = 0f;
		float fVelocityX = fVelocity.magnitude;
		int j = 0;
		Vector2 dir = new Vector2(rigidBody.velocity.x, rigidBody.velocity.z).normalized;
		// Each sample's time is its distance from the landing point divided by the current
		// horizontal speed, plus onAirTime. For example, at 10 units/s with 1.5 s in the air, the
		// sample 2 units on has time 1.7.
		for (float i = 0f; i < fieldRadius - 0.1f; i += 0.2f) {
			Vector2 distance = (dir*i);
			float tempTime = i / fVelocityX;
			Vector3 v = droppingPoint + new Vector3 ( distance.x, 0, distance.y);
			// Unlike the air samples, this test uses the full 3D distance, but every point here
			// has a height of 0.
			if (Utility.GetDistance (v, Vector3.zero) > fieldRadius) {
				break;
			}
			tempTime = tempTime + onAirTime;
			SampleData sampleData = GetFromSampleDataPool(j);
			sampleData.position = v;
			sampleData.time = tempTime;
			this.sampleData.Add (sampleData);
			j++;
		}
	}

	/// <summary>
	/// Returns the pool entry at index, or appends a new entry when index is past the end of the
	/// pool.
	/// </summary>
	SampleData GetFromSampleDataPool(int index)
	{
		if (index < sampleDataPool.Count) {
			return sampleDataPool[index];
		} else {
			SampleData sampleData = new SampleData();
			sampleDataPool.Add(sampleData);
			return sampleData;
		}
	}

	SampleData GetFromSampleDataAirPool(int index)
	{
		if (index < sampleDataAirPool.Count) {
			return sampleDataAirPool[index];
		} else {
			SampleData sampleData = new SampleData();
			sampleDataAirPool.Add(sampleData);
			return sampleData;
		}
	}

	float CalculateTimeToLand()
	{
		if (!Dropped) {
			// Solves y + v·t + ½·g·t² = 0 for the later root. For example, at height 1 with upward
			// speed 5 and gravity -9.81, t = (5 + √44.62) / 9.81 ≈ 1.19 s.
			float presentDistance = -(transform.position.y);
			float velocity = GetCurrentVelocity ().y;
			float acceleration = Physics.gravity.y;
			float tempVal = Mathf.Sqrt(Mathf.Abs((velocity * velocity) + 2 * acceleration * presentDistance));
			float timeToReachSecond = (-(velocity + tempVal) / acceleration);
			float timeToLand = Mathf.Abs (timeToReachSecond);
			return timeToLand;
		} else {
			return 0f;
		}
	}

	Vector3 WhereBallGoingToLand(float timeToLand)
	{
		Vector3 newPos = new Vector3();
		Vector3 currentVelocity = GetCurrentVelocity ();
		// The gravity term is multiplied by zero, so this is a straight-line extrapolation with
		// the current velocity; the height is then forced to 0.
		newPos = transform.position + (currentVelocity * timeToLand) - (0) * Physics.gravity * timeToLand * timeToLand;
		newPos.y = 0;
		return newPos;
	}

	private int AdjustAngleToField(int angle)
	{
		// Wraps into 0–359 for non-negative input, so 300 becomes 30; negative input stays
		// negative, so -100 becomes -10.
		return (angle + 90) % 360;
	}

	private float ConvertToRadiun(int angle){
		return Mathf.PI * angle / 180;
	}

	public void ResetBall() {
		isCollidedWithFielder = false;
		transform.SetParent (parent);
		rigidBody.isKinematic = false;
		rigidBody.velocity = new Vector3(0, 0, 0);
		rigidBody.freezeRotation = false;
		transform.position = startPosition;
		transform.rotation = startRotation;
		dropped = false;
		IsHit = false;
		isStopped = false;
		trailRenderer.enabled = false;
		ballSwing = 0f;
		delivered = false;
		swingApplied = false;
		DisableSpecialParticle ();
		updateBallPositionInfo = false;
		waitingToBeDead = false;
		isDead = false;
		hitOnPad = false;
		isCritical = false;
		wideDecided = false;
		startingVelocity = Vector3.zero;
		// Clearing the predictions makes UpdatePositionReachintTime skip them until new ones are
		// made.
		futurePosHigh = futurePosMid = futurePosLow = null;
	}

	// On Field Check
	void OnCollisionEnter(Collision col)
	{
		// Only the first contact with something other than a fielder, made inside the field
		// radius, counts as the ball touching down.
		if (col.gameObject.GetComponent<Fielder> () == null && !dropped) {
			float dis = Vector2.Distance (Vector2.zero, new Vector2 (transform.position.x, transform.position.z));
			if(dis < fieldRadius)
			{
				dropped = true;
			}
		}
		if (col.gameObject.GetComponent<ZoneController>() != null && !swingApplied) {

			// Swing is added to the z velocity only once per delivery, on the first contact with
			// the ZoneController object; ResetBall clears swingApplied.
			this.rigidBody.velocity += new Vector3(0f, 0f, ballSwing);
			swingApplied = true;
		}
		if (col.gameObject.GetComponent<BattingPad>() != null )
		{ 
			hitOnPad = true;
			DisableSpecialParticle ();
			audioController.PlayMinigameSounds (MinigameSounds.BATSMANPAD);
		}
	}

	public Vector3 GetCurrentVelocity(){
		return rigidBody.velocity;
	}

	public bool IsCrossedBoundary() {
		float dis = Vector2.Distance (new Vector2(0, 0), new Vector2 (transform.position.x, transform.position.z));
		// The boundary counts as crossed at exactly the radius, using the XZ distance from the
		// field centre.
		if (dis >= fieldRadius) {
			return true;
		}
		return false;
	}

	public void StopBall() {
		// Making the body kinematic freezes its physics, and turning off updateBallPositionInfo
		// stops the per-frame prediction rebuild.
		rigidBody.isKinematic = true;
		isStopped = true;
		trailRenderer.enabled = false;
		updateBallPositionInfo = false;
	}

	public bool Dropped {
		get {
			return dropped;
		}
		set {
			dropped = value;
		}
	}

	public bool IsStopped {
		get {
			return isStopped;
		}
	}

	public void releasedFromPlayerHand() {
		transform.SetParent (parent);
		rigidBody.isKinematic = false;
	}

	public bool isWideBall() {

		return false;

	}

	public void EnableTrailRenderer(){
		trailRenderer.enabled = true;
	}

	public void DisableTrailRenderer(){
		trailRenderer.enabled = false;
	}

	public void SetVelecity(Vector3 velocity){
		this.rigidBody.velocity = velocity;
	}

	public void ThrowUpwords(){
		// The int overload of Random.Range excludes its maximum, so the upward impulse is 4, 5, 6
		// or 7.
		this.rigidBody.AddForce (new Vector3 (0, UnityEngine.Random.Range (4, 8), 0), ForceMode.Impulse);
	}

	public void EnableSpecialParticle(){
		superBallParticle.gameObject.SetActive (true);
	}

	public void EnableSuperBallParticle(){
		superBallParticle2.gameObject.SetActive (true);
	}

	public bool IsSpecialBallActive () {
		return superBallParticle.gameObject.activeInHierarchy;
	}

	public void DisableSpecialParticle(){
		superBallParticle.gameObject.SetActive (false);
	}

	public void DisableSuperBallParticle(){
		superBallParticle2.gameObject.SetActive (false);
	}

	public void SetDeadAtPosition(Vector3 throwDestination) {
		waitingToBeDead = true;
		this.throwDestination = throwDestination;
		// Resetting to 500 keeps a distance left over from an earlier throw from marking the ball
		// dead on the first frame.
		lastDistance = 500f;
	}

	public bool IsBallChaseAble() {
		return !IsStopped && !IsCrossedBoundary () && !isCollidedWithFielder;
	}

	public bool IsBallFieldAble() {
		return !IsDead && !IsCrossedBoundary ();
	}

	public Vector3 OptimumTargetPoint(Vector3 currentPosition, float speed)
	{
		if(sampleData.Count == 0)
		{
			return currentPosition;
		}
		int j = 0;

		// Picks the first sample that a chaser at the given speed reaches no later than the ball.
		// For example, at speed 5 a sample 10 units away with a time of 2.5 needs 2 s and is
		// chosen. If no sample qualifies, the last sample is returned.
		for(int i=0, count=sampleData.Count; i < count; i++)
		{
			j = i;
			float timeToReach = Vector3.Distance(currentPosition, sampleData[i].position) / speed;
			if(timeToReach <= sampleData[i].time)
			{
				break;
			}
		}
		if(j >= sampleData.Count)
		{
			return currentPosition;
		}
		return sampleData[j].position;
	}

	public Vector3 OptimumTargetPointOnAir(Vector3 currentPosition, float speed)
	{
		if(sampleDataAir.Count == 0)
		{
			return currentPosition;
		}
		int j = 0;
		// Uses the same search as OptimumTargetPoint, but over the flight samples, for catching
		// the ball before it lands.
		for(int i=0, count=sampleDataAir.Count; i < count; i++)
		{
			j = i;
			float timeToReach = Vector3.Distance(currentPosition, sampleDataAir[i].position) / speed;
			if(timeToReach <= sampleDataAir[i].time)
			{
				break;
			}
		}
		if(j >= sampleDataAir.Count)
		{
			return currentPosition;
		}
		return sampleDataAir[j].position;
	}

	public float GetIkReactDistance()
	{
		// Reach distance is larger (1.2) while the ball is still in the air than after it has
		// touched down (0.75).
		return !dropped? 1.200f: 0.750f;
	}
	public float GetRadialDistance()
	{
		return !dropped? 1.000f: 0.650f;
	}

	public void StartUpdatePositionInfo()
	{
		this.updateBallPositionInfo = true;
		// Always uses the non-flat prediction path, unlike ApplyForce, which picks the flat path
		// when altitude is 0.
		DecidePositionsDifferentHeight ();
	}

	public float GetAirTime()
	{
		return onAirTime;
	}

	public Vector3 GetDroppingPoint()
	{
		return droppingPoint;
	}

	public void TrailRendererTime(float time)
	{
		this.trailRenderer.time = time;
	}
}
