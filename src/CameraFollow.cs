/*
 * Moves the camera each physics step toward the first object in GlobalVariables.myPlayers and
 * eases its orthographic size toward that object's scale, publishing size and viewport rect to
 * GlobalVariables. GameOver notifies StartMenu, waits two seconds, destroys every active
 * GameObject and loads the Main scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraFollow : MonoBehaviour {

	public float interpVelocity;
	public float minDistance;
	public float followDistance;
	private float playerSize;
	private Vector3 targetPos;

	private Camera cam;

	private int lastTargetCount=0;
	private int playerCnt;

	// Use this for initialization
	void Start () {
		targetPos = transform.position;
		cam = gameObject.GetComponent<Camera> ();
		GlobalVariables.camRect = cam.rect;
	}


	void FixedUpdate() {
		FollowPlayers ();
		StartCoroutine ("ChangeCamSize");

	}

	void FollowPlayers(){
		playerCnt = GlobalVariables.myPlayers.Count;
		if (playerCnt > 0) {
			GameObject player = (GameObject)GlobalVariables.myPlayers [0];
			playerSize = player.transform.localScale.x;
			Vector3 posNoZ = player.transform.position;
			Vector3 posNoZ2 = transform.position;
			// Copying the player's z makes distVector planar, so the camera keeps its own depth.
			posNoZ2.z = posNoZ.z;
			Vector3 distVector = posNoZ - posNoZ2;
			interpVelocity = distVector.magnitude * 10f;
			// Step length grows with distance: with a gap of 2 and a 0.02 s step, targetPos lies
			// 0.4 closer, and the Lerp below moves a quarter of that.
			targetPos = transform.position + (distVector).normalized*interpVelocity*Time.deltaTime;
			transform.position = Vector3.Lerp(transform.position, targetPos,0.25f);
		}
	}

	IEnumerator ChangeCamSize(){
		yield return null;

		// Runs one frame after being started; a player scale of 1 gives a target size of 6,
		// approached by 10% of the gap per call.
		cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, playerSize *2 + 4f, 0.1f);
		GlobalVariables.camOrthSize = cam.orthographicSize;
		GlobalVariables.camRect = cam.rect;

	}

	bool isVisible(GameObject obj){
		var planes = GeometryUtility.CalculateFrustumPlanes (cam);
		var col = obj.GetComponent<Collider2D> ();
		if (GeometryUtility.TestPlanesAABB (planes, col.bounds)) {
			return true;
		}
		return false;
	}
		
	public void GameOver(){
		StartCoroutine ("WaitAndDie");
	}

	IEnumerator WaitAndDie(){
		GameObject scripts = GameObject.FindGameObjectWithTag ("Scripts");
		scripts.GetComponent<StartMenu> ().GameOver ();
		yield return new WaitForSeconds (2);
		DestroyAllGOs ();
		Application.LoadLevel ("Main");
	}

	public void DestroyAllGOs(){
		var gos = FindObjectsOfType<GameObject>();
		foreach(GameObject go in gos) {
			Destroy (go);
		}
	}


}
