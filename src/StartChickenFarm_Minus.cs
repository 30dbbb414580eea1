/*
 * Any collider entering this trigger calls GameManager.StartChickenFarmMinus.
 */
using UnityEngine;

public class StartChickenFarm_Minus : MonoBehaviour
{
    public GameManager gameManager;

    void OnTriggerEnter() {
        gameManager.StartChickenFarmMinus();
    } 
}
