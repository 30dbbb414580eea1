/*
 * Any collider entering this trigger calls GameManager.StartChickenFarmPlus to switch start
 * objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartChickenFarm_Plus : MonoBehaviour
{
     public GameManager gameManager;

    void OnTriggerEnter() {
        gameManager.StartChickenFarmPlus();
        
    }
}
