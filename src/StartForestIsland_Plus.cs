/*
 * Any collider entering this trigger calls GameManager.StartForestIslandPlus to switch start
 * objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartForestIsland_Plus : MonoBehaviour
{
    public GameManager gameManager;

    void OnTriggerEnter() {
        gameManager.StartForestIslandPlus();
        
    }
  
}
