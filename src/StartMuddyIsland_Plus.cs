/*
 * Any collider entering this trigger calls GameManager.StartMuddyIslandPlus.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartMuddyIsland_Plus : MonoBehaviour
{
    public GameManager gameManager;

    void OnTriggerEnter()
    {
        gameManager.StartMuddyIslandPlus();
    }
}
