/*
 * Splits a player piece in two on the space key, or into many small pieces after a saw hit. Both
 * paths run in FixedUpdate and only when the piece limit and size threshold allow. Update and
 * SawScript set flags, and CheckDivide consumes and clears them. Split halves the area and spawns
 * one twin; SawDivide halves the area and then spawns up to eight pieces. Both paths reset the
 * reunite timer so new pieces do not merge straight back.
 */
using UnityEngine;

public class PlayerDivide : MonoBehaviour {

    bool divideOK;
    bool sawCollide;

    float feedRadius = GlobalVariables.getFeedRadius();

    void FixedUpdate()
    {
        CheckDivide();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // This only records the request; the split itself happens in the next FixedUpdate.
            DivideOK();
        }
    }

    void CheckDivide()
    {
        float radius = gameObject.transform.localScale.x;
        // The full x scale, not half of it, is compared against the division threshold.
        if (GlobalVariables.myPlayers.Count < GlobalVariables.MaxPlayerCount && radius > GlobalVariables.getPlayerDivScale())
        {
            if (divideOK)
            {
                Split();
            }
            if (sawCollide)
            {
                SawDivide();
            }
        }
        // The flags are cleared every physics step, so a request made while too small or at the
        // piece limit is dropped, not queued.
        divideOK = false;
        sawCollide = false;
    }

    void Split()
    {
        float radius = gameObject.transform.localScale.x / 2;
        
        // Calculate new radius (divide to 2 and old = 2 * new)
        float newRadius = Mathf.Sqrt(radius * radius / 2);
        // This halves the area: radius 2 becomes the square root of 2, about 1.414, so both this
        // piece and its twin get scale about 2.83.
        Vector3 newScale = new Vector3(newRadius*2, newRadius*2, 1);
        gameObject.transform.localScale = newScale;
        // Starts the post-split speed boost in PlayerMovement.
        gameObject.GetComponent<PlayerMovement>().SetTimer();

        InstantiateNewPlayer(gameObject.transform.position, GlobalVariables.playerLastDirection, newScale);

        // Topoloji bozulmasini engelle
        gameObject.GetComponent<PlayerCollision>().timerReunite = GlobalVariables.ReuniteInterval;
        // After the timer is set, reuniteInterval is shifted by a random amount between -0.5 and
        // 0.5.
        GlobalVariables.reuniteInterval += Random.value - 0.5f;

        gameObject.GetComponent<PlayerMovement>().SetNormalSpeed(CalcSpeed(newRadius * 2));

        divideOK = false;
    }

    void SawDivide()
    {
        float radius = gameObject.transform.localScale.x / 2;
        // Calculate new radius (divide to 2 and old = 2 * new)
        float newRadius = Mathf.Sqrt(radius * radius / 2);
        Vector3 newScale = new Vector3(newRadius * 2, newRadius * 2, 1);
        gameObject.transform.localScale = newScale;
        gameObject.GetComponent<PlayerMovement>().SetNormalSpeed(CalcSpeed(newRadius * 2));

        // Calculate how many times it will divide
        int howMany = Mathf.FloorToInt((newRadius * newRadius) / (GlobalVariables.PlayerInitialRadius * GlobalVariables.PlayerInitialRadius));

        // Initialize to initial value
        float initialRadius = GlobalVariables.PlayerInitialRadius;

        // Here this object radius set to initial radius instead diving to 2
        int maxNew = Mathf.Min(8, GlobalVariables.MaxPlayerCount - GlobalVariables.myPlayers.Count);
        // howMany is how many initial-size pieces fit in the halved area: with initial radius 0.5
        // and new radius 2 it is 16. Capped at 8 or the free slots, each piece then gets radius
        // root(4/8), about 0.707, so their areas still sum to the halved area.
        if (howMany > maxNew)
        {
            initialRadius = Mathf.Sqrt(newRadius * newRadius / maxNew);
            howMany = maxNew;
        }
        Vector3 initialScale = new Vector3(initialRadius * 2, initialRadius * 2, 1);


        for (int i = 0; i < howMany; i++)
        {
            InstantiateNewPlayer(gameObject.transform.position, GlobalVariables.playerLastDirection, initialScale);
        }
        // Topoloji bozmayi engelle
        gameObject.GetComponent<PlayerCollision>().timerReunite = GlobalVariables.ReuniteInterval;
        GlobalVariables.reuniteInterval += Random.value - 0.5f;
    }

    private void InstantiateNewPlayer(Vector3 position, Vector3 direction, Vector3 scale)
    {
        GameObject newPlayer = Generate.CreatePlayer(GlobalVariables.playerColor, position, scale);
        newPlayer.tag = "Player";

        // Disaridan verilen degerlere gore yeni player'a direction veriliyor
        newPlayer.name = this.gameObject.name;
        newPlayer.GetComponent<PlayerMovement>().SetDirection(direction);   
    }

    

    public float CalcSpeed(float d)
    {
        // Speed falls with the root of the diameter: at d = 1.5 the root term is root 0.1, about
        // 0.316 times PlayerInitialSpeed. d must be positive.
        float initialSpeed = GlobalVariables.PlayerInitialSpeed;
        // Yuzey Alana gore speed veriliyor.
        return (initialSpeed * Mathf.Sqrt(0.1f / (d * 2/3)));
    }

    public void DivideOK()
    {
        divideOK = true;
    }
    public void SawCollide()
    {
        // A saw calls this on contact; it is acted on in the next CheckDivide.
        sawCollide = true;
    }
}
