/*
 * Plays the default webcam into this object's RawImage through a static WebCamTexture that is
 * created once, shared by every instance and stopped on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class simplecamera: MonoBehaviour
{
    static WebCamTexture backCam;
    void Start()
    {
        WebCamDevice[] devices = WebCamTexture.devices;
        if (backCam == null)
        {
            backCam = new WebCamTexture();
        }
        GetComponent<RawImage>().texture = backCam;
        backCam.Play();
    }

    void OnDestroy()
    {
        backCam.Stop();
    }
}
