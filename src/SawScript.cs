/*
 * A saw splits any player piece or enemy that enters its trigger while larger than
 * PlayerSawDivScale. It does this by setting that object's saw flag, then destroys itself. Its
 * OnDestroy removes it from the shared saw list.
 */
using System.Collections.Generic;
using UnityEngine;

public class SawScript : MonoBehaviour {
    
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag.Equals("Player"))
        {
            // Divident yaklasik olarak iki kati buyukse ve maksimum divident sayisina erisilmemisse 
            if (col.gameObject.transform.localScale.x > GlobalVariables.PlayerSawDivScale
                && GlobalVariables.myPlayers.Count < GlobalVariables.MaxPlayerCount)
            { 
                col.gameObject.GetComponent<PlayerDivide>().SawCollide();
                // Because the saw destroys itself after one hit, each saw splits at most one
                // object.
                Destroy(this.gameObject);
            }
        }
        else if (col.gameObject.tag.Equals("Enemy"))
        {
            // Divident yaklasik olarak iki kati buyukse 
            if (col.gameObject.transform.localScale.x > GlobalVariables.PlayerSawDivScale)
            {
                // Enemies are checked only against the size threshold; there is no piece limit
                // here.
                col.gameObject.GetComponent<EnemyBehaviour>().SawCollide();
                Destroy(this.gameObject);
            }
        }
    }

    void OnDestroy()
    {
        GlobalVariables.saws.Remove(this.gameObject);
    }
}
