/*
 * Every frame while enabled, turns InInslandGateFals off and all six AutIslandGateTrue objects on.
 */
using UnityEngine;

public class InAutChickenFarm : MonoBehaviour
{
    public GameObject InInslandGateFals;
    public GameObject AutIslandGateTrue;
    public GameObject AutIslandGateTrue2;
    public GameObject AutIslandGateTrue3;
    public GameObject AutIslandGateTrue4;
    public GameObject AutIslandGateTrue5;
    public GameObject AutIslandGateTrue6;

    // Update is called once per frame
    void Update()
    {
        // Because this runs every frame, any other change to these objects lasts at most until the
        // next Update.
        InInslandGateFals.SetActive(false);
        AutIslandGateTrue.SetActive(true);
        AutIslandGateTrue2.SetActive(true);
        AutIslandGateTrue3.SetActive(true);
        AutIslandGateTrue4.SetActive(true);
        AutIslandGateTrue5.SetActive(true);
        AutIslandGateTrue6.SetActive(true);
    }
}
