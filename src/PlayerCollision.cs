/*
 * Handles contact between a player piece and other objects, growing the piece while keeping total
 * area. Bait is eaten whenever it touches and is replaced at once. Enemies are absorbed only if
 * clearly smaller. Other player pieces are absorbed only after the reunite timer runs out. Every
 * physics step also starts a coroutine that totals the squared scales of all pieces in
 * GlobalVariables.myPlayers into a score. That score goes into the shared score table under this
 * object's name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerCollision : MonoBehaviour {

    public float timerReunite;
    public float timerFeedAvoid;

	void Start () {
        timerReunite = GlobalVariables.ReuniteInterval;
	}

    void FixedUpdate() {
        if (timerReunite >= 0)
        {
            timerReunite -= Time.deltaTime;
        }
        if (timerFeedAvoid >= 0)
        {
            timerFeedAvoid -= Time.deltaTime;
        }
        // Starts a fresh UpdateScore coroutine on every physics step; each one waits a frame
        // before recomputing.
        StartCoroutine("UpdateScore");
    }

    void OnCollisionEnter2D(Collision2D col) {
        // Get radius of objects
        Vector3 thisScale = this.gameObject.transform.localScale;
        Vector3 colScale = col.gameObject.transform.localScale;
        // Half the x scale serves as the radius, so objects are treated as circles and y is
        // ignored.
        float thisRadius = thisScale.x / 2;
        float colRadius = colScale.x / 2;

        if (col.gameObject.tag.Equals("Bait"))
        {
            EatBait(col.gameObject, thisRadius, colRadius);
        }
    }

    void OnCollisionStay2D(Collision2D col)
    {
        // Get radius of objects
        Vector3 thisScale = this.gameObject.transform.localScale;
        Vector3 colScale = col.gameObject.transform.localScale;
        float thisRadius = thisScale.x / 2;
        float colRadius = colScale.x / 2;

        if (col.gameObject.tag.Equals("Bait"))
        {
            EatBait(col.gameObject, thisRadius, colRadius);
        }
        else if (col.gameObject.tag.Equals("Enemy"))
        {
            // An enemy is eaten only if this radius exceeds the enemy's by more than the square
            // root of 1.1, about 4.9 percent: an enemy of radius 1 needs this radius above about
            // 1.049.
            if (thisScale.x > colScale.x
                && (colRadius * colRadius * 11f / 10f < thisRadius * thisRadius))
            {
                Destroy(col.gameObject);
                increaseScale (thisRadius, colRadius);
            }
        }
        else if (col.gameObject.tag.Equals("Player"))
        {
            // Own pieces merge only once timerReunite, which a split resets, has run out. With
            // equal scales this piece is nudged up by 0.0002 per step instead, since absorbing
            // needs this piece to be strictly larger.
            if (timerReunite <= 0 && thisScale.x == colScale.x)
            {
                this.gameObject.transform.localScale = new Vector3(thisScale.x + 0.0002f, thisScale.y + 0.0002f, thisScale.z);
            }
            else if (timerReunite <= 0 && thisScale.x > colScale.x)
            {
                Destroy(col.gameObject);
                increaseScale(thisRadius, colRadius);
            }
        }
    }

    IEnumerator UpdateScore()
    {
        yield return null;
        float totalsize = 0;
        foreach (GameObject go in GlobalVariables.myPlayers)
        {
            totalsize += go.transform.localScale.x * go.transform.localScale.x;
        }
        // The score is 100 times the summed squared scales, rounded up: pieces of scale 1 and 2
        // give 5, so 500.
        int score = Mathf.CeilToInt(totalsize * 100);
        GlobalVariables.myScore = score;

        if (GlobalVariables.allScores.ContainsKey(gameObject.name))
        {
            // Removing first keeps Add from meeting a key that already exists for this name.
            GlobalVariables.allScores.Remove(gameObject.name);
        }
        GlobalVariables.allScores.Add(gameObject.name, score);
    }

    public void EatBait(GameObject colGO, float radius, float colRadius)
    {
        Destroy(colGO);
        // Bait counts at three quarters of its radius, so bait of radius 2 adds as if it were
        // radius 1.5.
        increaseScale(radius, colRadius * 3f / 4f);
        Generate.CreateBait();
    }

    void EatMyFeed(GameObject colGO, float radius, float colRadius)
    {
        if (timerFeedAvoid <= 0)
        {
            Destroy(colGO);
            increaseScale(radius, colRadius);
        }
    }

    void increaseScale(float initialRadius, float eatRadius)
    {
        // Area is kept: the new radius is the root of the summed squared radii, so radii 3 and 4
        // give radius 5 and diameter 10, and movement speed is recomputed for that diameter.
        float diameter = Mathf.Sqrt(eatRadius * eatRadius + initialRadius * initialRadius) * 2;
        gameObject.transform.localScale = new Vector3(diameter, diameter, 1);
        gameObject.GetComponent<PlayerMovement>().SetNormalSpeed(gameObject.GetComponent<PlayerDivide>().CalcSpeed(diameter));
    }

    

}
