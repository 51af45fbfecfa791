/*
 * Spawns the world from Resources prefabs: at start it fills bait, saws and bombs and hides the
 * loading screen, then repeating timers add leader enemies and top up saws and bombs, placing them
 * away from the followed player. The static Create methods are shared with EnemyBehaviour for bait
 * respawns and split copies, and saws and bombs are tracked in GlobalVariables lists.
 */
using UnityEngine;
using System.Collections;

public class Generate : MonoBehaviour {

	private Color[] colors = {Color.yellow,Color.cyan,Color.green,Color.magenta,Color.gray,Color.blue,Color.red};

	private static string[] pColors = {"Yellow","Orange","Red","Green"};
	private static string[] bColors = {"Yellow","Cyan","Green","Orange","Pink","Blue","Red"};

	// Use this for initialization
	void Start () {
		StartCoroutine ("InitialCreate");
		// First call after 1 s, then every 20 s; obstacles every 30 s.
		InvokeRepeating ("CreateEnemyByTime", 1, 20);
		InvokeRepeating ("CreateObstacleByTime", 1, 30);
	}

	IEnumerator InitialCreate(){
		// Waits one frame, then creates 500 bait, 8 saws and 15 bombs with the defaults; the
		// loading screen is hidden only after all are created.
		yield return null;
		for (int i = 0; i < GlobalVariables.getMaxBaitCount(); i++) {
			CreateBait ();
		}
		for (int i = 0; i < GlobalVariables.getMaxSawCount(); i++) {
			GameObject saw = CreateSaw ();
			GlobalVariables.saws.Add (saw);
		}
		for (int i = 0; i < GlobalVariables.MaxBombCount; i++) {
			GameObject bomb = CreateBomb ();
			GlobalVariables.bombs.Add (bomb);
		}
		gameObject.GetComponent<StartMenu> ().loadingScreen.gameObject.SetActive (false);
	}

	void CreateEnemyByTime(){
		StartCoroutine ("CreateEnemy");
	}
		
	void CreateObstacleByTime(){
		StartCoroutine ("CreateObstacle");
	}

	IEnumerator CreateEnemy(){
		yield return null;
		// The check runs once per pass, and each pass adds two enemies.
		if(GlobalVariables.allPlayers.Count < GlobalVariables.maxElemantCount){
			for(int i = 0; i < 2; i++){
				GameObject player = (GameObject)GlobalVariables.myPlayers [0]; 
				float playerRadius = player.transform.localScale.x/2;
				// Size follows the player: player scale 1, radius 0.5, gives a scale from 0.25 to
				// 1.25, plus 0.3.
				float scale = Random.Range (playerRadius / 2, playerRadius * 2.5f) + 0.3f;
				var sc = new Vector3 (scale, scale, 1);
				Vector3 posNew = SelectRandomPoint ();
				float dist = Vector3.Distance (posNew, player.transform.position);
				// Resamples until the spawn lies beyond twice the camera size plus its own scale,
				// at least 13 units with camOrthSize 6 and scale 1.
				while (dist < GlobalVariables.camOrthSize*2+scale) {
					posNew = SelectRandomPoint ();
					dist = Vector3.Distance (posNew, player.transform.position);
				}
				var en = CreateEnemy (posNew);
				// The integer Random.Range excludes its upper bound, so indices 0 to 5 are drawn.
				en.GetComponent<SpriteRenderer> ().color = colors [Random.Range (0, 6)];
				en.transform.localScale = sc;
				en.name = Names.names [Random.Range (0, Names.names.Length)];
				// Each timed enemy starts its own group as leader under a random name from
				// Names.names.
				en.GetComponent<EnemyBehaviour> ().IsLeader = true;

			}
		}
	}

	/// <summary>
	/// Tops saws and bombs back up to their maxima, each placed at least camOrthSize from the
	/// player.
	/// </summary>
	IEnumerator CreateObstacle(){
		yield return null;
		GameObject player = (GameObject)GlobalVariables.myPlayers [0]; 
		if(GlobalVariables.saws.Count < GlobalVariables.getMaxSawCount() ){
			int cnt = GlobalVariables.getMaxSawCount() - GlobalVariables.saws.Count;
			for (int i = 0; i < cnt; i++) {
				Vector3 posNew = SelectRandomPoint ();
				float dist = Vector3.Distance (posNew, player.transform.position);
				while (dist < GlobalVariables.camOrthSize) {
					posNew = SelectRandomPoint ();
					dist = Vector3.Distance (posNew, player.transform.position);
				}
				GameObject saw = CreateSaw (posNew);
				GlobalVariables.saws.Add (saw);
			}
		}
		if(GlobalVariables.bombs.Count < GlobalVariables.MaxBombCount ){
			int cnt = GlobalVariables.MaxBombCount - GlobalVariables.bombs.Count;
			for (int i = 0; i < cnt; i++) {
				Vector3 posNew = SelectRandomPoint ();
				float dist = Vector3.Distance (posNew, player.transform.position);
				while (dist < GlobalVariables.camOrthSize) {
					posNew = SelectRandomPoint ();
					dist = Vector3.Distance (posNew, player.transform.position);
				}
				GameObject bomb = CreateBomb (posNew);
				GlobalVariables.bombs.Add (bomb);
			}
		}
	}

	private Vector3 SelectRandomPoint(){
		return new Vector3 (2 * GlobalVariables.xMax * (Random.value - 0.5f), 2 * GlobalVariables.yMax * (Random.value - 0.5f), 0);
	}


	public static GameObject CreateFirstPlayer(){
		// Chooses a colour-named Player prefab, records the colour in playerColor and places it at
		// a random point in the bounds.
		string cl = pColors [Random.Range (0, pColors.Length)];
		Vector3 posNew = new Vector3 (2 * GlobalVariables.xMax * (Random.value - 0.5f), 2 * GlobalVariables.yMax * (Random.value - 0.5f), 0);
		GlobalVariables.playerColor = cl;
		return (GameObject) Instantiate(Resources.Load("Player"+cl), posNew, Quaternion.identity);
	}

	public static GameObject CreatePlayer(string c, Vector3 pos, Vector3 scale){
		GameObject p = (GameObject) Instantiate (Resources.Load ("Player" + c), pos, Quaternion.identity);
		p.transform.localScale = scale;
		return p;
	}

	public static void CreateBait(){
		string cl = bColors [Random.Range (0, 6)];
		Vector3 posNew = new Vector3 (2 * GlobalVariables.xMax * (Random.value - 0.5f), 2 * GlobalVariables.yMax * (Random.value - 0.5f), 0);
		Instantiate (Resources.Load ("Bait"+cl), posNew , Quaternion.identity);
	}

	public static GameObject CreateSaw(){
		// Saws placed this way sit at z = -5; the positioned overload keeps the given z.
		Vector3 pos = new Vector3 (2 * GlobalVariables.xMax * (Random.value - 0.5f), 2 * GlobalVariables.yMax * (Random.value - 0.5f), -5);
		return (GameObject) Instantiate(Resources.Load("saw"), pos, Quaternion.identity);
	}

	public static GameObject CreateSaw(Vector3 pos){
		return (GameObject) Instantiate(Resources.Load("saw"), pos, Quaternion.identity);
	}


	public static GameObject CreateBomb(){
		Vector3 pos = new Vector3 (2 * GlobalVariables.xMax * (Random.value - 0.5f), 2 * GlobalVariables.yMax * (Random.value - 0.5f), 0);
		return (GameObject) Instantiate(Resources.Load("Bomb"), pos, Quaternion.identity);
	}

	public static GameObject CreateBomb(Vector3 pos){
		return (GameObject) Instantiate(Resources.Load("Bomb"), pos, Quaternion.identity);
	}

	public static GameObject CreateEnemy(Vector3 pos){
		return (GameObject) Instantiate(Resources.Load("Enemy"), pos, Quaternion.identity);
	}

	void OnDestroy(){
		// Stops the repeating enemy spawns when this component is destroyed.
		CancelInvoke ("CreateEnemyByTime");
	}
}
