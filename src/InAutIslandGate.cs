using UnityEngine;

/// <summary>
/// Every frame while enabled, this keeps one object hidden and the other shown, overriding other
/// changes.
/// </summary>
public class InAutIslandGate : MonoBehaviour
{
    public GameObject InInslandGateFals;
    public GameObject AutIslandGateTrue;

    // Update is called once per frame
    void Update()
    {
        InInslandGateFals.SetActive(false);
        AutIslandGateTrue.SetActive(true);
    }
}
