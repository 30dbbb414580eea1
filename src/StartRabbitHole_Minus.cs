/*
 * Any collider entering this trigger calls GameManager.StartRabitHoleMinus.
 */
using UnityEngine;

public class StartRabbitHole_Minus : MonoBehaviour
{
    public GameManager gameManager;

   void OnTriggerEnter() {
       gameManager.StartRabitHoleMinus();
    }
}
