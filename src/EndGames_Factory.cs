/*
 * Any collider entering this trigger ends the run through GameManager.EndGamesFactory.
 */
using UnityEngine;

public class EndGames_Factory : MonoBehaviour
{
    public GameManager gameManager;

    void OnTriggerEnter() {
        gameManager.EndGamesFactory();
    }
}
