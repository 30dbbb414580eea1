/*
 * Every frame while enabled, turns InInslandGateFals off and all eleven AutIslandGateTrue objects
 * on, overriding any other change to them by the next frame.
 */
using UnityEngine;

public class InAutIslandGate_MountainIsland : MonoBehaviour
{
    public GameObject InInslandGateFals;
    public GameObject AutIslandGateTrue;
    public GameObject AutIslandGateTrue2;
    public GameObject AutIslandGateTrue3;
    public GameObject AutIslandGateTrue4;
    public GameObject AutIslandGateTrue5;
    public GameObject AutIslandGateTrue6;
    public GameObject AutIslandGateTrue7;
    public GameObject AutIslandGateTrue8;
    public GameObject AutIslandGateTrue9;
    public GameObject AutIslandGateTrue10;
    public GameObject AutIslandGateTrue11;

    // Update is called once per frame
    void Update()
    {
        // Every field must be assigned in the Inspector; an empty one throws each frame, and the
        // calls after it do not run.
        InInslandGateFals.SetActive(false);
        AutIslandGateTrue.SetActive(true);
        AutIslandGateTrue2.SetActive(true);
        AutIslandGateTrue3.SetActive(true);
        AutIslandGateTrue4.SetActive(true);
        AutIslandGateTrue5.SetActive(true);
        AutIslandGateTrue6.SetActive(true);
        AutIslandGateTrue7.SetActive(true);
        AutIslandGateTrue8.SetActive(true);
        AutIslandGateTrue9.SetActive(true);
        AutIslandGateTrue10.SetActive(true);
        AutIslandGateTrue11.SetActive(true);
    }
}
