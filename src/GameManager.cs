/*
 * Runs the scene's game state. It locks landscape orientation, keeps the collected-item count and
 * its label, and toggles the start objects that the small trigger scripts request through the
 * Start... methods. Each Start... method hides its own set of other start objects and then shows
 * its own. There are two endings: EndGamesFactory shows the success or no-success image by count,
 * while EndGame runs once, hides the Rabbit_first objects and shows the fail image. Both endings
 * then reveal the restart and quit buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Items collected; zeroed in Start, raised only by countUp, and compared with 5 in
    /// EndGamesFactory.
    /// </summary>
    public int count;
    /// <summary>
    /// Label rewritten by SetCounterText; Start writes to it, so it must be assigned.
    /// </summary>
    public UnityEngine.UI.Text countText;
    
    //Counter
    public GameObject Timer;
    /// <summary>
    /// Latch for EndGame: once true it stays true, and only a scene reload gives a fresh false.
    /// </summary>
    private bool gamehasEnded = false;
    //Level Complate
    public GameObject complateLevelUI;
    /// <summary>
    /// Start objects toggled by the Start... methods. Each method touches only the objects it
    /// lists, so any object it omits keeps its current active state.
    /// </summary>
    public GameObject startGameRabitHole;
    public GameObject startRabitHoleMinus;
    public GameObject startMountainIslandPlus;
    public GameObject startMountainIslandMinus;
    public GameObject startForestIslandPlus;
    public GameObject startForestIslandMinus;
    public GameObject startConstructionSitePlus;
    public GameObject startConstructionSiteMinus;
    public GameObject startMedowIslandPlus;
    public GameObject startMedowIslandMinus;
    public GameObject startChickenFarmPlus;
    public GameObject startChickenFarmMinus;
    public GameObject startMuddyIslandPlus;
    public GameObject startMuddyIslandMinus;
    public GameObject startEasternestFactoryPlus;
    public GameObject endGamesFactory;

    /// <summary>
    /// Shown together by setRestartButton at either ending.
    /// </summary>
    public GameObject restartButton_GO;
    public GameObject QuitButton;
    public GameObject stopButton;
    /// <summary>
    /// Result images; each ending path activates one of them.
    /// </summary>
    public GameObject image_fail;
    public GameObject image_NoSuccess;
    public GameObject image_Success;
   
    //Start
    public void Start()
    {
        //Keine Rotation auf dem Handy im Spiel!
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        //END KEINE ROTATION

        //Counter 
         count = 0;
         // Runs after zeroing, so the label reads Items: 0 from the start instead of the scene's
         // placeholder text.
         SetCounterText();
    }

    //Complate Level
    public void CompleteLevel()
    {
        // Only shows the panel; it does not stop play or change count.
        complateLevelUI.SetActive(true);
    }
     
    //Counter abgesammelt
    void SetCounterText()
    {
        countText.text = "Items: " + count.ToString();
    }

    /// <summary>
    /// Hides six objects, including the rabbit-hole minus object, then shows its own. Forest plus
    /// and the meadow, chicken farm and muddy objects keep their state.
    /// </summary>
    public void StartGameRabitHole()
    {
        startConstructionSiteMinus.SetActive(false);
        startConstructionSitePlus.SetActive(false);
        startMountainIslandMinus.SetActive(false);
        startMountainIslandPlus.SetActive(false);
        startForestIslandMinus.SetActive(false);
        startRabitHoleMinus.SetActive(false);
        startGameRabitHole.SetActive(true);
    }

        /// <summary>
        /// Like StartGameRabitHole, but also hides forest plus and the rabbit-hole start object.
        /// </summary>
        public void StartRabitHoleMinus()
    {
        startConstructionSiteMinus.SetActive(false);
        startMountainIslandMinus.SetActive(false);
        startMountainIslandPlus.SetActive(false);
        startConstructionSitePlus.SetActive(false);
        startForestIslandMinus.SetActive(false);
        startForestIslandPlus.SetActive(false);
        startGameRabitHole.SetActive(false);
        startRabitHoleMinus.SetActive(true);
    }

        /// <summary>
        /// Hides eleven objects, which is every start object except the rabbit-hole minus, mountain
        /// minus and Easternest objects, and then shows its own.
        /// </summary>
        public void StartMountainIslandPlus()
    {
        startMuddyIslandPlus.SetActive(false);
        startMuddyIslandMinus.SetActive(false);
        startChickenFarmPlus.SetActive(false);
        startChickenFarmMinus.SetActive(false);
        startMedowIslandPlus.SetActive(false);
        startMedowIslandMinus.SetActive(false);
        startConstructionSiteMinus.SetActive(false);
        startConstructionSitePlus.SetActive(false);
        startForestIslandMinus.SetActive(false);
        startForestIslandPlus.SetActive(false);
        startGameRabitHole.SetActive(false);
        startMountainIslandPlus.SetActive(true);
    }

      /// <summary>
      /// Uses the same hide set as StartMountainIslandPlus, with the roles swapped, so mountain
      /// plus is left untouched.
      /// </summary>
      public void StartMountainIslandMinus()
    {
        startMuddyIslandPlus.SetActive(false);
        startMuddyIslandMinus.SetActive(false);
        startChickenFarmPlus.SetActive(false);
        startChickenFarmMinus.SetActive(false);
        startMedowIslandPlus.SetActive(false);
        startMedowIslandMinus.SetActive(false);
        startConstructionSiteMinus.SetActive(false);
        startConstructionSitePlus.SetActive(false);
        startForestIslandMinus.SetActive(false);
        startForestIslandPlus.SetActive(false);
        startGameRabitHole.SetActive(false);
        startMountainIslandMinus.SetActive(true);
    }

    /// <summary>
    /// Meadow minus, both chicken farm objects and the Easternest object are left as they are.
    /// </summary>
    public void StartForestIslandPlus()
    {
        startConstructionSiteMinus.SetActive(false);
        startConstructionSitePlus.SetActive(false);
        startForestIslandMinus.SetActive(false);
        startGameRabitHole.SetActive(false);
        startRabitHoleMinus.SetActive(false);
        startMountainIslandPlus.SetActive(false);
        startMountainIslandMinus.SetActive(false);
        startMedowIslandPlus.SetActive(false);
        startMuddyIslandPlus.SetActive(false);
        startMuddyIslandMinus.SetActive(false);
        startForestIslandMinus.SetActive(false);
        startForestIslandPlus.SetActive(true);
    }

    /// <summary>
    /// Unlike StartForestIslandPlus, no meadow object is touched here.
    /// </summary>
    public void StartForestIslandMinus(){
        startConstructionSiteMinus.SetActive(false);
        startConstructionSitePlus.SetActive(false);
        startGameRabitHole.SetActive(false);
        startRabitHoleMinus.SetActive(false);
        startMountainIslandPlus.SetActive(false);
        startMountainIslandMinus.SetActive(false);
        startMuddyIslandPlus.SetActive(false);
        startMuddyIslandMinus.SetActive(false);
        startForestIslandPlus.SetActive(false);
        startForestIslandMinus.SetActive(true);
    }

    /// <summary>
    /// Hides the meadow, mountain, forest and rabbit-hole objects, and leaves the chicken farm,
    /// muddy and other construction objects alone.
    /// </summary>
    public void StartConstructionSitePlus(){
        startMedowIslandPlus.SetActive(false);
        startMedowIslandMinus.SetActive(false);
        startMountainIslandMinus.SetActive(false);
        startMountainIslandPlus.SetActive(false);
        startForestIslandMinus.SetActive(false);
        startForestIslandPlus.SetActive(false);
        startRabitHoleMinus.SetActive(false);
        startGameRabitHole.SetActive(false);
        startConstructionSitePlus.SetActive(true);
    }

    public void StartConstructionSiteMinus(){
        startMedowIslandPlus.SetActive(false);
        startMedowIslandMinus.SetActive(false);
        startMountainIslandMinus.SetActive(false);
        startMountainIslandPlus.SetActive(false);
        startForestIslandMinus.SetActive(false);
        startForestIslandPlus.SetActive(false);
        startRabitHoleMinus.SetActive(false);
        startGameRabitHole.SetActive(false);
        startConstructionSiteMinus.SetActive(true);
    }

    /// <summary>
    /// Hides only the chicken farm, mountain and construction site objects; the other meadow object
    /// is left as is.
    /// </summary>
    public void StartMedowIslandPlus()
    {
        startChickenFarmPlus.SetActive(false);
        startChickenFarmMinus.SetActive(false);
        startMountainIslandMinus.SetActive(false);
        startMountainIslandPlus.SetActive(false);
        startConstructionSiteMinus.SetActive(false);
        startConstructionSitePlus.SetActive(false);
        startMedowIslandPlus.SetActive(true);
    }

    public void StartMedowIslandMinus()
    {
        startChickenFarmPlus.SetActive(false);
        startChickenFarmMinus.SetActive(false);
        startMountainIslandMinus.SetActive(false);
        startMountainIslandPlus.SetActive(false);
        startConstructionSiteMinus.SetActive(false);
        startConstructionSitePlus.SetActive(false);
        startMedowIslandMinus.SetActive(true);
    }

    /// <summary>
    /// Hides the muddy, meadow, construction and mountain objects; the forest and rabbit-hole
    /// objects keep their state.
    /// </summary>
    public void StartChickenFarmPlus()
    {
        startMuddyIslandPlus.SetActive(false);
        startMuddyIslandMinus.SetActive(false);
        startMedowIslandPlus.SetActive(false);
        startMedowIslandMinus.SetActive(false);
        startConstructionSiteMinus.SetActive(false);
        startConstructionSitePlus.SetActive(false);
        startMountainIslandMinus.SetActive(false);
        startMountainIslandPlus.SetActive(false);
        startChickenFarmPlus.SetActive(true);
    }

    public void StartChickenFarmMinus()
    {
        startMuddyIslandPlus.SetActive(false);
        startMuddyIslandMinus.SetActive(false);
        startMedowIslandPlus.SetActive(false);
        startMedowIslandMinus.SetActive(false);
        startConstructionSiteMinus.SetActive(false);
        startConstructionSitePlus.SetActive(false);
        startMountainIslandMinus.SetActive(false);
        startMountainIslandPlus.SetActive(false);
        startChickenFarmMinus.SetActive(true);
    }

    /// <summary>
    /// Hides only the chicken farm, forest and mountain objects.
    /// </summary>
    public void StartMuddyIslandPlus()
    {
        startChickenFarmPlus.SetActive(false);
        startChickenFarmMinus.SetActive(false);
        startForestIslandMinus.SetActive(false);
        startForestIslandPlus.SetActive(false);
        startMountainIslandMinus.SetActive(false);
        startMountainIslandPlus.SetActive(false);
        startMuddyIslandPlus.SetActive(true);
    }

    public void StartMuddyIslandMinus()
    {
        startChickenFarmPlus.SetActive(false);
        startChickenFarmMinus.SetActive(false);
        startForestIslandMinus.SetActive(false);
        startForestIslandPlus.SetActive(false);
        startMountainIslandMinus.SetActive(false);
        startMountainIslandPlus.SetActive(false);
        startMuddyIslandMinus.SetActive(true);
    }

    /// <summary>
    /// Hides just the muddy and chicken farm objects before showing the Easternest one.
    /// </summary>
    public void StartEasternestFactoryPlus()
    {
        startMuddyIslandPlus.SetActive(false);
        startMuddyIslandMinus.SetActive(false);
        startChickenFarmPlus.SetActive(false);
        startChickenFarmMinus.SetActive(false);
        startEasternestFactoryPlus.SetActive(true);
    }

    //END TRIGGER IMAGE

    public void EndGamesFactory()
    {
        // Five or fewer items counts as success: a count of 3 shows image_Success, and a count of
        // 6 shows image_NoSuccess. Either branch hides the Easternest start object.
        if(count <= 5)
        {
            setSuccessPicture();
            startEasternestFactoryPlus.SetActive(false);

        }else
        {
           setNoSuccessPicture();
           startEasternestFactoryPlus.SetActive(false);
        }
        // Reached from both branches, so the buttons appear whatever the result.
        setRestartButton();
    }
 
    public void EndGame()
    {
        // The guard makes repeat calls do nothing until the scene is reloaded.
        if (gamehasEnded == false)
        {
            gamehasEnded = true;
            Debug.Log("Game Over_ tets");

            // FindGameObjectsWithTag returns only active objects, so objects already hidden are
            // skipped; a tag that is not defined makes Unity throw here.
            GameObject[] objs = GameObject.FindGameObjectsWithTag("Rabbit_first");
            foreach(GameObject t in objs) {
                t.SetActive(false);
            }
        
            // The fail path hides stopButton here, because setFailPicture does not.
            stopButton.SetActive(false);
            setFailPicture();
            setRestartButton();
        }
    }

    /// <summary>
    /// Each call adds one and refreshes the label at once; for example, a count of 2 becomes Items:
    /// 3.
    /// </summary>
    public void countUp()
    {
        Debug.Log("count up method called");
        count++;
        SetCounterText();
    }

    public void setFailPicture()
    {
        image_fail.SetActive(true);
    
    }
      public void setSuccessPicture()
    {
        image_Success.SetActive(true);
        stopButton.SetActive(false);
    
    }

    public void setNoSuccessPicture()
    {
        image_NoSuccess.SetActive(true);
        stopButton.SetActive(false);
    
    }

    public void setRestartButton()
    {
        restartButton_GO.SetActive(true);
        QuitButton.SetActive(true);
    }

    public void Restart()
    {    
        // Loading by the active scene's name rebuilds the scene, so count, gamehasEnded and every
        // toggled object return to the states set in the scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void QuitGame()
    {
       Debug.Log("QUIT");
       // Goes to the scene named Start, which must be in the build's scene list.
       SceneManager.LoadScene("Start");
    }

}
