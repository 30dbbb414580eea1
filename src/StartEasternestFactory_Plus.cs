/*
 * Any collider entering this trigger calls GameManager.StartEasternestFactoryPlus.
 */
using UnityEngine;

public class StartEasternestFactory_Plus : MonoBehaviour
{
    public GameManager gameManager;

    void OnTriggerEnter() {
       gameManager.StartEasternestFactoryPlus();
    }
}
