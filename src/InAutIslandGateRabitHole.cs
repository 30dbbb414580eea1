/*
 * Every frame while enabled, forces six AutIslandGateTrue objects on; it turns nothing off.
 */
using UnityEngine;

public class InAutIslandGateRabitHole : MonoBehaviour
{
    public GameObject AutIslandGateTrue;
    public GameObject AutIslandGateTrue2;
    public GameObject AutIslandGateTrue3;
    public GameObject AutIslandGateTrue4;
    public GameObject AutIslandGateTrue5;
    public GameObject AutIslandGateTrue6;

    // Update is called once per frame
    void Update()
    {
        // Because this repeats every frame, turning any of these objects off elsewhere lasts only
        // until the next Update.
        AutIslandGateTrue.SetActive(true);
        AutIslandGateTrue2.SetActive(true);
        AutIslandGateTrue3.SetActive(true);
        AutIslandGateTrue4.SetActive(true);
        AutIslandGateTrue5.SetActive(true);
        AutIslandGateTrue6.SetActive(true);
    }
}
