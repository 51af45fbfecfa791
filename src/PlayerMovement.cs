/*
 * Moves a player piece toward the pointer at a speed set by its size, plus a boost that decays
 * after a split. Start loads a Google Mobile Ads banner once for the whole game. It also registers
 * the piece in the shared player lists and names it after the player. Movement is clamped to the
 * arena bounds. Over two on-screen button areas the piece keeps heading toward a stored point.
 * When the last own piece is destroyed, the camera's game-over is triggered.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class PlayerMovement : MonoBehaviour {

    float timer;
    float timerSubtract;
    float speed;
    float normalSpeed;

    private string bannerUnitId = "YOUR_ADMOB_BANNER_UNIT_ID";

    void Start()
    {
        if (!GlobalVariables.isBannerLoaded)
        {
            // The shared flag means only the first player piece requests the top banner.
            RequestBanner();
            GlobalVariables.isBannerLoaded = true;
        }
        normalSpeed = gameObject.GetComponent<PlayerDivide>().CalcSpeed(transform.localScale.x);
        
        // svera svera yavasliyor. Bu +1 eklemek icinden.
        timerSubtract = Time.fixedDeltaTime * GlobalVariables.SplitTimeCoeffient;

        // Registers this piece in both shared lists; OnDestroy takes it out again.
        Add2MyPlayers();

        SetNickName();
    }

    void SetNickName()
    {
        GetComponentInChildren<TextMesh>().text = StartMenu.playerName;
        gameObject.name = StartMenu.playerName;
    }

    void Add2MyPlayers()
    {
        GlobalVariables.myPlayers.Add(this.gameObject);
        GlobalVariables.allPlayers.Add(this.gameObject);
    }

    void FixedUpdate()
    {
        // Calculate time for speed reduction
        if (timer >= 0)
        {
            // After SetTimer the boost decays by timerSubtract per physics step. Speed therefore
            // falls from normalSpeed times (SplitTimeInterval + 1) back toward normalSpeed.
            timer = timer - timerSubtract;
        }
        else
        {
            timer = 0;
        }
        speed = normalSpeed * (timer + 1);

        StayInBoundaries();
        FollowMouse();
    }

    void StayInBoundaries()
    {
        // Clamps x and y to the arena and forces z to 0.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, GlobalVariables.xMin, GlobalVariables.xMax),
                        Mathf.Clamp(transform.position.y, GlobalVariables.yMin, GlobalVariables.yMax), 0);
    }

    void FollowMouse()
    {
        // if mouse locates on area of top middle button or bottom left button do not follow mouse
        Vector3 viewportPos = Camera.main.ScreenToViewportPoint(Input.mousePosition);
        // These are two viewport rectangles near the lower right and lower left corners. While the
        // pointer is inside either one, the piece keeps moving toward the stored point.
        if ( (viewportPos.x > 0.86f && viewportPos.x < 0.93f && viewportPos.y > 0.08f && viewportPos.y < 0.21f)
            || (viewportPos.x > 0.07f && viewportPos.x < 0.13f && viewportPos.y > 0.08f && viewportPos.y < 0.21f))
        {
            // Go straight at last direction
            transform.position = Vector3.MoveTowards(transform.position, GlobalVariables.playerLastDirection, speed * Time.deltaTime);   

        }
        else
        {
            Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            p.z = 0f;
            // Stores a point ten times the cursor offset beyond this piece, so the heading
            // survives when the pointer enters a button area. Every piece overwrites this one
            // shared value.
            GlobalVariables.playerLastDirection = new Vector3((p.x - transform.position.x) * 10 + transform.position.x, 
                                                         (p.y - transform.position.y) * 10 + transform.position.y, p.z);

            // Moves at most speed times the frame time per step and stops on the cursor point.
            transform.position = Vector3.MoveTowards(transform.position, p, speed * Time.deltaTime);
        }

        

    }


    public void SetDirection(Vector3 direction)
    {
        GlobalVariables.playerLastDirection = direction;
    }

    public void SetTimer()
    {
        timer = GlobalVariables.SplitTimeInterval;
    }

    public void SetNormalSpeed(float s)
    {
        normalSpeed = s;
    }

    private void RequestBanner()
    {
        BannerView bView = new BannerView(bannerUnitId, AdSize.Banner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        bView.LoadAd(request);
    }

    private void OnDestroy()
    {
        GlobalVariables.myPlayers.Remove(this.gameObject);
        GlobalVariables.allPlayers.Remove(this.gameObject);
        // Game over
        if (GlobalVariables.myPlayers.Count == 0)
        {
            // The camera is found by its MainCamera tag and told the game is over.
            GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
            camera.GetComponent<CameraFollow>().GameOver();
        }
    }

}
