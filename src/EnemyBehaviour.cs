/*
 * Drives one AI blob: each FixedUpdate drains its timers, picks a target from nearby blobs and
 * bombs, moves toward it and clamps to the world bounds. Blobs sharing a name form a group in
 * GlobalVariables.allPlayers, where followers trail the leader and the leader publishes the group
 * score. Eating adds areas, while Split and SawDivide halve the area and spawn same-named copies
 * through Generate.CreateEnemy.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyBehaviour : MonoBehaviour {

	private Vector3 targetPos;
	/// <summary>
	/// Set by SawCollide and cleared at the end of every FixedUpdate, so a hit only counts in the
	/// next step.
	/// </summary>
	private bool sawCollide = false;
	private bool isOK2Split;
	private bool isLeader;
	private float speed;
	private float normalSpeed;

	private float timer;
	private float timerSubtract;
	private float splitTimer;
	private float reuniteTimer;

	private bool isLimitSplitFinished;

	private int score;
	private int cnt;

	public bool IsLeader {
		get { return isLeader; }
		set { isLeader = value; }
	}

	// Use this for initialization
	void Start () {
		isLimitSplitFinished = true;
		normalSpeed = CalcSpeed (transform.localScale.x);
		// Drains the post-split boost (speed is normalSpeed times timer + 1) at SplitTimeCoeffient
		// times real time: 0.14 per 0.02 s step with the default 7.
		timerSubtract = Time.fixedDeltaTime * GlobalVariables.SplitTimeCoeffient;
		targetPos = SelectRandomPoint();
		gameObject.GetComponentInChildren<TextMesh> ().text = name;
		GlobalVariables.allPlayers.Add (this.gameObject);
		if (IsLeader && !GlobalVariables.leaders.Contains (this.gameObject)) {
			GlobalVariables.leaders.Add (this.gameObject);
		}
	}

	void FixedUpdate(){
		if (timer >= 0) {
			timer -= timerSubtract;
		} else {
			timer = 0;
		}
		if (reuniteTimer >= 0) {
			reuniteTimer -= Time.deltaTime;
		} else {
			reuniteTimer = 0;
		}
		if (splitTimer >= 0) {
			splitTimer -= Time.deltaTime;
		} else {
			splitTimer = 0;
		}
		speed = normalSpeed * (timer + 1);
		if (isLimitSplitFinished) {
			StartCoroutine ("LimitSplit");
		}
		Check4EnemiesFollowLeader ();
		// Vector3.MoveTowards lands exactly on targetPos once within one step, which lets this
		// exact comparison succeed and pick a new random point.
		if (transform.position.Equals (targetPos)) {
			targetPos = SelectRandomPoint ();
		}
		else{
			transform.position = Vector3.MoveTowards(transform.position, targetPos, speed * Time.deltaTime);
		}
		StartCoroutine ("StayInBoundaries");
		if (isLeader) {
			StartCoroutine ("UpdateScore");
		}
		if (sawCollide && isOK2Split) {
			SawDivide ();
		}
		sawCollide = false;
	}

	/// <summary>
	/// Counts same-named Enemy objects into cnt, which SawDivide also reads, and allows splitting
	/// only below MaxEnemyCount and once splitTimer has run out.
	/// </summary>
	IEnumerator LimitSplit(){
		yield return null;
		isLimitSplitFinished=false;
		cnt = 0;
		foreach (GameObject p in GlobalVariables.allPlayers) {
			if (p.tag.Equals ("Enemy") && p.gameObject.name.Equals (this.gameObject.name)) {
				cnt++;
			}
		}
		if (cnt < GlobalVariables.MaxEnemyCount && splitTimer <= 0) {
			isOK2Split = true;
		}
		else{
			isOK2Split = false;
		}
		isLimitSplitFinished=true;
	}

	/// <summary>
	/// Stops at the first rule that fires, so list order decides between several nearby blobs, and
	/// a bomb in range overrides the choice. A blob is near when the gap is under both x scales
	/// plus 2.
	/// </summary>
	void Check4EnemiesFollowLeader(){
		float dist,ownRadius,distRadius;
		foreach (GameObject p in GlobalVariables.allPlayers) {
			dist = Vector3.Distance (transform.position, p.transform.position);
			if (!p.Equals (this.gameObject) && !p.name.Equals (gameObject.name)) {
				distRadius = p.transform.localScale.x;
				ownRadius = transform.localScale.x;
				if (dist < distRadius + ownRadius + 2) {
					var distVector = new Vector3 (p.transform.position.x - transform.position.x, p.transform.position.y - transform.position.y, 0);
					if (distRadius > ownRadius) {
						// Flee from a larger blob: the target lies twice the offset away, opposite
						// it.
						targetPos = transform.position - 2f * distVector; 
						break;
					} else if (distRadius * distRadius *2.3 < ownRadius * ownRadius && distRadius * distRadius > ownRadius * ownRadius / 5 && isOK2Split) {
						Split (p.transform.position + distVector);
						break;
					} else if (distRadius * distRadius * 13 / 10 < ownRadius * ownRadius && dist < distRadius * 3 + ownRadius) {
						targetPos = p.transform.position;
						break;
					}
				}
			} else if (!IsLeader && p.tag.Equals("Enemy") && p.gameObject.name.Equals(this.gameObject.name) && p.GetComponent<EnemyBehaviour>().IsLeader) {
				Vector3 targetPosLeader = p.GetComponent<EnemyBehaviour> ().targetPos;
				Transform leader = p.GetComponent<EnemyBehaviour> ().transform;
				// Offsets the follower from the leader's target by twice its own scale plus the
				// leader's, in a direction set by that target's angle from the x axis.
				float angle = Vector3.Angle(targetPosLeader, new Vector3 (1, 0, 0));
				float x = targetPosLeader.x + (this.transform.localScale.x * 2 + leader.localScale.x) * Mathf.Sin (angle * Mathf.Deg2Rad);
				float y = targetPosLeader.y + (this.transform.localScale.y * 2 + leader.localScale.y) * Mathf.Cos (angle * Mathf.Deg2Rad);
				targetPos = new Vector3 (x, y,0);
				// Once both reunite timers expire the follower heads for the leader's target
				// itself, so the two can collide and merge.
				if (reuniteTimer <= 0 && p.GetComponent<EnemyBehaviour> ().reuniteTimer <= 0) {
					targetPos = targetPosLeader;
				}
				if (targetPos.x < GlobalVariables.xMin || targetPos.x > GlobalVariables.xMax || targetPos.y < GlobalVariables.yMin || targetPos.y > GlobalVariables.yMax) {
					p.GetComponent<EnemyBehaviour> ().targetPos = SelectRandomPoint ();
				}
				break;
			}
		}
		foreach (GameObject b in GlobalVariables.bombs) {
			dist = Vector3.Distance (transform.position, b.transform.position);
			// Triggers at half its own scale plus the bomb's full scale, and flees as from a
			// larger blob.
			if (dist < transform.localScale.x / 2 + b.transform.localScale.x ) {
				var distVector2 = new Vector3 (b.transform.position.x - transform.position.x, b.transform.position.y - transform.position.y, 0);
				targetPos = transform.position - 2 * distVector2;
				new WaitForSeconds(0.3f);
				break;
			}
		}

	}

	/// <summary>
	/// Waits 0.3 s, then sums squared scales of every object with this name, so the score tracks
	/// group area: two members of scale 0.5 give 50. Remove-then-add replaces the group's entry.
	/// </summary>
	IEnumerator UpdateScore(){
		yield return new WaitForSeconds(0.3f);
		float totalsize = 0;
		foreach (GameObject p in GlobalVariables.allPlayers) {
			if (p.gameObject.name.Equals (this.gameObject.name)) {
				totalsize += p.transform.localScale.x * p.transform.localScale.x;
			}
		}
		score = Mathf.CeilToInt (totalsize * 100);
		if (GlobalVariables.allScores.ContainsKey (gameObject.name)) {
			GlobalVariables.allScores.Remove (gameObject.name);
		}
		GlobalVariables.allScores.Add (gameObject.name, score);
	}

	/// <summary>
	/// Halves the area: scale 2 becomes 1.414, and the copy gets the same scale, name and colour.
	/// The boost timer is 3 times the new scale, or 3 below scale 1; both halves get splitTimer 5
	/// and the current ReuniteInterval, jittered after each read.
	/// </summary>
	void Split(Vector3 tp){
		var localScale = gameObject.transform.localScale;
		var oldRadius = localScale.x / 2;
		var newRadius = Mathf.Sqrt (oldRadius * oldRadius / 2);
		var sc = new Vector3 (newRadius * 2, newRadius * 2, 1);

		gameObject.transform.localScale = sc;
		timer = GlobalVariables.SplitTimeInterval * transform.localScale.x;
		if (transform.localScale.x < 1) {
			timer = GlobalVariables.SplitTimeInterval;
		}
		targetPos = tp;

		GameObject newPlayer = Generate.CreateEnemy (transform.position);
		newPlayer.transform.localScale = sc;
		newPlayer.GetComponent<SpriteRenderer> ().color = gameObject.GetComponent<SpriteRenderer> ().color;
		newPlayer.GetComponent<EnemyBehaviour> ().splitTimer = 5;
		newPlayer.GetComponent<EnemyBehaviour> ().reuniteTimer = GlobalVariables.ReuniteInterval;
		GlobalVariables.reuniteInterval += Random.value - 0.5f;
		newPlayer.name = gameObject.name;

		reuniteTimer = GlobalVariables.ReuniteInterval;
		GlobalVariables.reuniteInterval += Random.value - 0.5f;

		splitTimer = 5;
		normalSpeed = CalcSpeed (newRadius * 2);
		isOK2Split = false;
	}

	IEnumerator StayInBoundaries(){
		yield return null;
		transform.position = new Vector3 (Mathf.Clamp (transform.position.x, GlobalVariables.xMin, GlobalVariables.xMax), Mathf.Clamp (transform.position.y, GlobalVariables.yMin, GlobalVariables.yMax),0);
	}

	void OnCollisionEnter2D (Collision2D col){
		CollisionEnterStay (col);
	}

	void OnCollisionStay2D (Collision2D col){
		CollisionEnterStay (col);
	}

	/// <summary>
	/// Bait adds three quarters of its radius by area and is replaced by a fresh random bait. Only
	/// the larger blob eats: same-named ones once its reunite timer is zero, others need a squared
	/// radius over 1.1 times theirs, so radius 1 eats 0.95 but not 0.96.
	/// </summary>
	void CollisionEnterStay (Collision2D col){
		Vector3 ownScale = gameObject.transform.localScale;
		Vector3 distScale = col.gameObject.transform.localScale;
		float ownRadius = ownScale.x/2;
		float distRadius = distScale.x/2;
		if (col.gameObject.tag.Equals ("Bait") ) {
			Destroy (col.gameObject);
			increaseScale (ownRadius, distRadius*3/4);
			Generate.CreateBait ();
		}
		else if (col.gameObject.tag.Equals("Enemy") || col.gameObject.tag.Equals("Player")) {
			if (ownRadius > distRadius) {
				if (col.gameObject.name.Equals (gameObject.name)) {
					if (reuniteTimer <= 0) {
						Destroy (col.gameObject);
						increaseScale (ownRadius, distRadius);
					} 
				} else {
					if (distRadius * distRadius * 11 / 10 < ownRadius * ownRadius) {
						Destroy (col.gameObject);
						increaseScale (ownRadius, distRadius);
					}
				}
			}
		} 
	}

	/// <summary>
	/// Halves the area like Split, then spawns floor(newRadius² / PlayerInitialRadius²) pieces of
	/// half that radius, capped at 4 and at the room left under MaxEnemyCount; a capped set shares
	/// newRadius² equally. isOK2Split is only true when cnt was below the maximum, so the cap is at
	/// least 1. Example: scale 0.2 gives two pieces of radius 0.025.
	/// </summary>
	void SawDivide(){
		var localScale = gameObject.transform.localScale;
		var oldRadius = localScale.x / 2;
		var newRadius = Mathf.Sqrt (oldRadius * oldRadius / 2);
		var newScale = new Vector3 (newRadius * 2, newRadius * 2, 1);

		gameObject.transform.localScale = newScale;
		int divCnt = Mathf.FloorToInt(newRadius * newRadius / (GlobalVariables.PlayerInitialRadius * GlobalVariables.PlayerInitialRadius));
		float newElemRadius = GlobalVariables.PlayerInitialRadius/2;
		int maxNew = Mathf.Min (4, GlobalVariables.MaxEnemyCount - cnt);
		if (divCnt > maxNew) {
			newElemRadius = Mathf.Sqrt(newRadius*newRadius / maxNew);
			divCnt = maxNew;
		}
		var divScale = new Vector3 (newElemRadius * 2, newElemRadius * 2, 1);
		for (int i = 0; i < divCnt; i++) {
			GameObject newPlayer = Generate.CreateEnemy (gameObject.transform.position);
			newPlayer.transform.localScale = divScale;
			newPlayer.GetComponent<SpriteRenderer> ().color = gameObject.GetComponent<SpriteRenderer> ().color;
			newPlayer.name = gameObject.name;
			newPlayer.GetComponent<EnemyBehaviour> ().reuniteTimer = GlobalVariables.ReuniteInterval;
			GlobalVariables.reuniteInterval += Random.value - 0.5f;
		}
		reuniteTimer = GlobalVariables.ReuniteInterval;
	}


	void increaseScale(float initialRadius, float eatRadius){
		// Radius 1 eating radius 0.5 gives diameter 2 times the square root of 1.25, about 2.24,
		// and speed is recomputed.
		float diameter = Mathf.Sqrt ( (eatRadius * eatRadius) + (initialRadius * initialRadius)) * 2;
		gameObject.transform.localScale = new Vector3 (diameter, diameter, 1);
		normalSpeed = CalcSpeed (diameter);
	}

	private Vector3 SelectRandomPoint(){
		// Uniform over ±xMax by ±yMax, 50 by 32 units with the defaults.
		return new Vector3 (2 * GlobalVariables.xMax * (Random.value - 0.5f), 2 * GlobalVariables.yMax * (Random.value - 0.5f), 0);
	}

	/// <summary>
	/// With default values this is 8 times the square root of 0.15/d: diameter 0.15 moves at 8,
	/// diameter 0.6 at 4.
	/// </summary>
	public float CalcSpeed(float d){
		return GlobalVariables.PlayerInitialSpeed * Mathf.Sqrt (0.1f / ((d * 2) / 3));
	}

	public void SawCollide(){
		sawCollide = true;
	}

	/// <summary>
	/// Unregisters from the shared lists; a destroyed leader makes every remaining same-named
	/// object a leader, so a group may end up with several.
	/// </summary>
	void OnDestroy(){
		GlobalVariables.allPlayers.Remove (this.gameObject);
		if (IsLeader) {
			GlobalVariables.leaders.Remove (this.gameObject);
			foreach (GameObject p in GlobalVariables.allPlayers) {
				if (p.name.Equals (this.gameObject.name)) {
					p.GetComponent<EnemyBehaviour> ().IsLeader = true;
					if (!GlobalVariables.leaders.Contains (p)) {
						GlobalVariables.leaders.Add (p);
					}
				}
			}
		}
	}
}
