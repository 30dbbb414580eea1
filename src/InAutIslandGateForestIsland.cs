/*
 * Every frame while enabled, turns InInslandGateFals off and the five AutIslandGateTrue objects
 * on.
 */
using UnityEngine;

public class InAutIslandGateForestIsland : MonoBehaviour
{
    public GameObject InInslandGateFals;
    public GameObject AutIslandGateTrue;
    public GameObject AutIslandGateTrue2;
    public GameObject AutIslandGateTrue3;
    public GameObject AutIslandGateTrue4;
    public GameObject AutIslandGateTrue5;

    // Update is called once per frame
    void Update()
    {
        // Any other script that changes these objects is overridden on the next frame.
        InInslandGateFals.SetActive(false);
        AutIslandGateTrue.SetActive(true);
        AutIslandGateTrue2.SetActive(true);
        AutIslandGateTrue3.SetActive(true);
        AutIslandGateTrue4.SetActive(true);
        AutIslandGateTrue5.SetActive(true);
    }
}
