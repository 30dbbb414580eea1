/*
 * Any collider entering this trigger calls GameManager.StartForestIslandMinus.
 */
using UnityEngine;


public class StartForestIsland_Minus : MonoBehaviour
{
    public GameManager gameManager;

    void OnTriggerEnter() {
        gameManager.StartForestIslandMinus();

    }
  
}
