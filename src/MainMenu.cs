using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Locks the phone to LandscapeLeft, so the device does not rotate the screen.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    public void PlayGame()
    {
        // "Level1" must be in Build Settings, or loading fails.
        SceneManager.LoadScene("Level1");
    }
}
