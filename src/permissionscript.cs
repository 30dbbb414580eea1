using UnityEngine;
using UnityEngine.Android;

/// <summary>
/// Asks once for Android camera access if it has not been granted yet, so the camera image can
/// show.
/// </summary>
public class permissionscript : MonoBehaviour
{
    private GameObject dialog = null;

    // Start is called before the first frame update
    void Start()
    {
        if (!Permission.HasUserAuthorizedPermission(Permission.Camera))
        {
            // The request is asynchronous, so access may still be missing while other Start
            // methods run.
            Permission.RequestUserPermission(Permission.Camera);
        }
    }
}
