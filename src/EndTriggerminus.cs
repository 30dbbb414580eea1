/*
 * Any collider entering this trigger shows the level-complete UI through
 * GameManager.CompleteLevel.
 */
using UnityEngine;

public class EndTriggerminus : MonoBehaviour
{
    public GameManager gameManager;

    void OnTriggerEnter() {
       gameManager.CompleteLevel();
    }
}
