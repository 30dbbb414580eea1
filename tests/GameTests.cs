/*
 * Drives the game through Example's commands and checks object states afterwards. xUnit builds a
 * new GameTests per test, and its constructor reloads "Start", so each test begins on a freshly
 * built menu. Play clicks PlayGame to reach Level1 and returns its GameManager. The scene list,
 * Screen.orientation and the granted permissions are static and carry from test to test, so a test
 * that depends on one of them resets it first. Printed captures the console for the checks on
 * printed text.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is static, as the engine's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One short test for each thing the game does, through the example's scenes, then the rules
/// that those rest on.
/// </summary>
public class GameTests
{
    /// <summary>
    /// LoadScene destroys the objects of the previous test before the menu is built again.
    /// </summary>
    public GameTests() { Example.Begin(); }

    /// <summary>
    /// First throws when no active component of T exists, which fails the test at that point.
    /// </summary>
    static T Find<T>() where T : Component { return UnityEngine.Object.FindObjectsOfType<T>().First(); }

    /// <summary>
    /// The assertion proves a script had a PlayGame method. The tests expect it to load Level1,
    /// whose GameManager Find then returns.
    /// </summary>
    static GameManager Play()
    {
        Assert.True(Example.Command("click PlayGame"));
        return Find<GameManager>();
    }

    /// <summary>
    /// Reads a GameManager field by name, so Theory rows can name markers as strings. An unknown
    /// name gives a null FieldInfo and throws.
    /// </summary>
    static GameObject Marker(GameManager gm, string field) { return (GameObject)typeof(GameManager).GetField(field).GetValue(gm); }

    /// <summary>
    /// Console.Out is restored in finally; if the action throws, later output would otherwise keep
    /// going into this writer.
    /// </summary>
    static string Printed(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    static void Count(int items)
    {
        for (int i = 0; i < items; i++) Example.Command("click countUp");
    }

    [Fact]
    public void MainMenuLocksTheScreenAndPlaysLevel1()
    {
        // Reset first because Screen.orientation is static, so the assertion proves that loading
        // the menu set LandscapeLeft and that no earlier test left it there.
        Screen.orientation = ScreenOrientation.AutoRotation;
        Example.Begin();
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Play();
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ItemCounterCountsFromZero()
    {
        var gm = Play();
        Assert.Equal("Items: 0", gm.countText.text);
        Count(2);
        Assert.Equal("Items: 2", gm.countText.text);
    }

    /// <summary>
    /// Each row names a trigger script, the marker it must show, and one marker it must hide; for
    /// example, StartMountainIsland_Plus shows startMountainIslandPlus and hides
    /// startMuddyIslandPlus.
    /// </summary>
    [Theory]
    [InlineData("StartGame_RabitHole", "startGameRabitHole", "startRabitHoleMinus")]
    [InlineData("StartRabbitHole_Minus", "startRabitHoleMinus", "startGameRabitHole")]
    [InlineData("StartMountainIsland_Plus", "startMountainIslandPlus", "startMuddyIslandPlus")]
    [InlineData("StartMountainIsland_Minus", "startMountainIslandMinus", "startGameRabitHole")]
    [InlineData("StartForestIsland_Plus", "startForestIslandPlus", "startForestIslandMinus")]
    [InlineData("StartForestIsland_Minus", "startForestIslandMinus", "startForestIslandPlus")]
    [InlineData("StartConstructionSite_Plus", "startConstructionSitePlus", "startMedowIslandPlus")]
    [InlineData("StartConstructionSite_Minus", "startConstructionSiteMinus", "startRabitHoleMinus")]
    [InlineData("StartMedowisland_Plus", "startMedowIslandPlus", "startChickenFarmPlus")]
    [InlineData("StartMedowisland_Minus", "startMedowIslandMinus", "startConstructionSitePlus")]
    [InlineData("StartChickenFarm_Plus", "startChickenFarmPlus", "startMedowIslandMinus")]
    [InlineData("StartChickenFarm_Minus", "startChickenFarmMinus", "startMuddyIslandMinus")]
    [InlineData("StartMuddyIsland_Plus", "startMuddyIslandPlus", "startChickenFarmMinus")]
    [InlineData("StartMuddyIsland_Minus", "startMuddyIslandMinus", "startForestIslandPlus")]
    [InlineData("StartEasternestFactory_Plus", "startEasternestFactoryPlus", "startMuddyIslandPlus")]
    public void RouteTriggerShowsItsMarkerAndHidesItsList(string trigger, string own, string listed)
    {
        var gm = Play();
        // Fill creates every marker shown, so the own marker is hidden first; it can only be shown
        // again by the trigger.
        Marker(gm, own).SetActive(false);
        Assert.True(Example.Command("enter " + trigger));
        Assert.True(Marker(gm, own).activeSelf);
        Assert.False(Marker(gm, listed).activeSelf);
    }

    [Fact]
    public void MarkersOutsideTheHideListKeepTheirState()
    {
        var gm = Play();
        // Neither marker is expected to change: one stays hidden and one stays shown.
        gm.startMountainIslandPlus.SetActive(false);
        Example.Command("enter StartEasternestFactory_Plus");
        Assert.False(gm.startMountainIslandPlus.activeSelf);
        Assert.True(gm.startGameRabitHole.activeSelf);
    }

    [Fact]
    public void FactoryEndWithFiveItemsShowsSuccess()
    {
        var gm = Play();
        // Five items give Success and six give NoSuccess, so these two tests pin the boundary
        // between the two outcomes.
        Count(5);
        Example.Command("enter EndGames_Factory");
        Assert.True(gm.image_Success.activeSelf);
        Assert.False(gm.image_NoSuccess.activeSelf);
        Assert.False(gm.startEasternestFactoryPlus.activeSelf);
        Assert.False(gm.stopButton.activeSelf);
        Assert.True(gm.restartButton_GO.activeSelf && gm.QuitButton.activeSelf);
    }

    [Fact]
    public void FactoryEndWithSixItemsShowsNoSuccess()
    {
        var gm = Play();
        Count(6);
        Example.Command("enter EndGames_Factory");
        Assert.True(gm.image_NoSuccess.activeSelf);
        Assert.False(gm.image_Success.activeSelf);
        Assert.False(gm.stopButton.activeSelf);
    }

    [Fact]
    public void EndTriggerMinusCompletesTheLevel()
    {
        var gm = Play();
        Assert.True(Example.Command("enter EndTriggerminus"));
        Assert.True(gm.complateLevelUI.activeSelf);
    }

    [Fact]
    public void GameOverHidesRabbitsAndOffersRestart()
    {
        var gm = Play();
        // The rabbits are captured before EndGame, because FindGameObjectsWithTag skips inactive
        // objects and would return none afterwards.
        var rabbits = GameObject.FindGameObjectsWithTag("Rabbit_first");
        Assert.Equal(2, rabbits.Length);
        Example.Command("click EndGame");
        Assert.All(rabbits, r => Assert.False(r.activeSelf));
        Assert.False(gm.stopButton.activeSelf);
        Assert.True(gm.image_fail.activeSelf);
        Assert.True(gm.restartButton_GO.activeSelf && gm.QuitButton.activeSelf);
    }

    [Fact]
    public void GameOverRunsOncePerSceneLoad()
    {
        var gm = Play();
        Example.Command("click EndGame");
        // The stop button is shown again by hand; the second EndGame must leave it alone. After
        // Restart, the new GameManager's EndGame hides it once more.
        gm.stopButton.SetActive(true);
        Example.Command("click EndGame");
        Assert.True(gm.stopButton.activeSelf);
        Example.Command("click Restart");
        Example.Command("click EndGame");
        Assert.False(Find<GameManager>().stopButton.activeSelf);
    }

    [Fact]
    public void RestartLoadsTheLevelAgain()
    {
        var gm = Play();
        // The counter and the StartGame_RabitHole trigger change state first, so the checks show
        // that Restart starts over from new objects rather than keeping the old ones.
        Count(3);
        Example.Command("enter StartGame_RabitHole");
        Example.Command("click Restart");
        var again = Find<GameManager>();
        Assert.NotSame(gm, again);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.Equal("Items: 0", again.countText.text);
        Assert.True(again.startRabitHoleMinus.activeSelf);
    }

    [Fact]
    public void QuitGoesBackToTheMenu()
    {
        Play();
        Example.Command("click QuitGame");
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        Assert.NotNull(Find<MainMenu>());
    }

    [Fact]
    public void IslandGatesKeepTheirStatesEveryFrame()
    {
        Play();
        var gates = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.GetType().Name.StartsWith("InAut")).ToList();
        // Eight gate scripts are built by BuildLevel1. Fields whose names start with
        // AutIslandGateTrue must end shown and all others hidden; each is set the opposite way,
        // and one frame must restore it.
        Assert.Equal(8, gates.Count);
        var objects = gates.SelectMany(g => g.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Select(f => (gate: (GameObject)f.GetValue(g), shown: f.Name.StartsWith("AutIslandGateTrue")))).ToList();
        foreach (var o in objects) o.gate.SetActive(!o.shown);
        Example.Command("frames 1");
        Assert.All(objects, o => Assert.Equal(o.shown, o.gate.activeSelf));
    }

    [Fact]
    public void BalloonMovesTowardItsPoint()
    {
        Play();
        var balloon = Find<Balloon>();
        Example.Command("frames 1");
        // From the origin to (0, 2, 0) is 2 units; one frame must bring the balloon 0.04 closer,
        // checked to 4 decimal places.
        Assert.Equal(2f - 0.04f, Vector3.Distance(balloon.transform.position, balloon.path[0].position), 4);
    }

    [Fact]
    public void BalloonGoesOnWithinReachAndWraps()
    {
        Play();
        var balloon = Find<Balloon>();
        // Placing the balloon on a point makes it move on to the next index; from the last index
        // it wraps back to 0.
        balloon.transform.position = balloon.path[0].position;
        Example.Command("frames 1");
        Assert.Equal(1, balloon.currentPoint);
        balloon.currentPoint = balloon.path.Length - 1;
        balloon.transform.position = balloon.path[balloon.currentPoint].position;
        Example.Command("frames 1");
        Assert.Equal(0, balloon.currentPoint);
    }

    [Fact]
    public void EnemyMovesItsRigidbodyTowardTheTarget()
    {
        Play();
        var foe = Find<enemy>();
        Example.Command("frames 1");
        // From the origin to (1, 0, 0) is 1 unit; one frame must bring the enemy 0.02 closer.
        Assert.Equal(1f - 0.02f, Vector3.Distance(foe.transform.position, foe.target[0].position), 4);
    }

    [Fact]
    public void EnemyCyclesBackToTheFirstTarget()
    {
        Play();
        var foe = Find<enemy>();
        // Standing on each target in turn makes the enemy move on through all three. The next
        // frame must then bring it closer to the first target again.
        foreach (var target in foe.target)
        {
            foe.transform.position = target.position;
            Example.Command("frames 1");
        }
        float before = Vector3.Distance(foe.transform.position, foe.target[0].position);
        Example.Command("frames 1");
        Assert.True(Vector3.Distance(foe.transform.position, foe.target[0].position) < before);
    }

    [Fact]
    public void CameraBackgroundSharesOnePlayingTexture()
    {
        Play();
        var texture = Assert.IsType<WebCamTexture>(Find<RawImage>().texture);
        Assert.True(texture.isPlaying);
        Example.Command("click Restart");
        // Restart builds a new RawImage, yet it must hold the same playing texture; QuitGame must
        // stop it.
        Assert.Same(texture, Find<RawImage>().texture);
        Assert.True(texture.isPlaying);
        Example.Command("click QuitGame");
        Assert.False(texture.isPlaying);
    }

    [Fact]
    public void CameraPermissionIsAskedOnlyWhileMissing()
    {
        // Cleared because the granted set is static. Play and Restart each build a Permission
        // object, yet only the first may ask.
        Permission.granted.Clear();
        var printed = Printed(() => { Play(); Example.Command("click Restart"); });
        Assert.True(Permission.HasUserAuthorizedPermission(Permission.Camera));
        Assert.Single(printed.Split('\n'), line => line.StartsWith("permission asked for"));
    }

    [Fact]
    public void HighlightsListMakesOneButtonPerHighlight()
    {
        // There is no Play, so the menu scene stays loaded. Three buttons are expected from the
        // data that LoadHighlights reads, and the label of the second uses the file name "2" as
        // its sprite name.
        Assert.True(Example.Command("click LoadHighlights"));
        var panel = Find<DemoManager>().panelToAttachButtonsTo;
        Assert.Equal(3, panel.childCount);
        var label = panel.GetChild(1).GetChild(0);
        Assert.Equal("Highlight 2", label.GetComponent<Text>().text);
        Assert.Equal("2", label.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void OpenLinkOpensTheUrl()
    {
        // The URL travels as the third word, so it reaches OpenLink as its argument, and OpenURL
        // prints it.
        var printed = Printed(() => Assert.True(Example.Command("click OpenLink https://example.org/highlights")));
        Assert.Contains("open url: https://example.org/highlights", printed);
    }
}
