/*
 * Plays levels end to end through the Play base class. Each test sets saved progress in Prefs and
 * starts a level. It then drives the level with command strings given to Do, such as click, touch,
 * leave, wait, push, release and reward. Finally it asserts on scene objects, components, texts,
 * sounds, Time.timeScale and the static Game and Prefs fields. Timings are pinned by two waits
 * around the expected moment: for example, not completed after 1.9 s but completed after 2.1 s.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : Play
{
    static string Text(string name) => C<Text>(name).text;
    static bool Completed => Shown("LevelCompleteDial");
    static bool Lost => Shown("GameOverDial");

    /// <summary>Completed, and not again: the complete sound, once over, is not restarted.</summary>
    static bool CompletedOnce()
    {
        // Stopping the complete sound first means isPlaying after the 0.1 s wait is true only if
        // something starts the sound again, which is how a second completion would show.
        C<AudioSource>("gameplay_level_complete").Stop();
        Do("wait 0.1");
        return Completed && !C<AudioSource>("gameplay_level_complete").isPlaying;
    }

    [Fact]
    public void LevelStartPlacesTheVehicleAndWaitsForTheStory()
    {
        Prefs.LevelUnlock = 3;
        Do("click MainMenuUI Play", "click levelSelection Level3");
        Assert.True(Shown("Flatbed") && !Shown("Forklift"));
        Assert.Equal(O("spawn3").transform.position, O("Flatbed").transform.position);
        Assert.Same(O("Flatbed").transform, C<RCCCarCamera>("RCCDemoSceneMainCamera").playerCar);
        Assert.Same(O("Flatbed"), C<bl_MiniMap>("MiniMap").m_Target);
        Assert.True(Shown("cargo3") && !Shown("cargo4"));
        Assert.Equal(("300", "5"), (Text("timerText"), Text("maxEnemies")));
        Assert.True(Shown("story3") && Shown("level3"));
        // Time scale stays 0 while the story is up and becomes 1 only after btnPress, so the level
        // is held still until the story is dismissed.
        Assert.Equal(0, Time.timeScale);
        Do("click LevelManager btnPress");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("storyDialogue"));
    }

    [Fact]
    public void LevelTwoStoryButtonOpensHelp()
    {
        Prefs.LevelUnlock = 2;
        Do("click MainMenuUI Play", "click levelSelection Level2", "click LevelManager btnPress");
        Assert.True(Shown("Forklift") && Shown("helpScreen"));
        Assert.False(Shown("storyDialogue"));
    }

    [Fact]
    public void TimeIsCarriedToLevelsSixEightAndTen()
    {
        StartLevel(5);
        Do("wait 2");
        // After 2 s the countdown reads 498, and the same value is saved in saveLevel5Time for
        // later levels to start from.
        Assert.Equal(("498", 498), (Text("timerText"), Game.saveLevel5Time));
        Do("click GameLogic OnNextLevel", "click LevelManager btnPress", "wait 1");
        Assert.Equal(6, Prefs.Level);
        Assert.Equal(0f, C<Light>("sun").intensity);
        Assert.Equal(498, Game.saveLevel5Time);
        // Level 6 starts from the carried 498 and runs 1 s after btnPress, giving 497, while the
        // saved value itself stays 498.
        Assert.Equal("497", Text("timerText"));
        Do("click GameLogic OnNextLevel", "click GameLogic OnNextLevel");
        // Two OnNextLevel clicks pass through level 7 with no wait, so level 8 still shows the
        // carried 498. The same holds going through 9 to 10.
        Assert.Equal((8, "498"), (Prefs.Level, Text("timerText")));
        Do("click GameLogic OnNextLevel", "click GameLogic OnNextLevel");
        Assert.Equal((10, "498"), (Prefs.Level, Text("timerText")));
        Do("click GameLogic OnNextLevel", "wait 1");
        Assert.Equal((11, 1f), (Prefs.Level, Time.timeScale));
    }

    [Fact]
    public void CountdownEndsInGameOver()
    {
        StartLevel(3);
        // Cutting levelTime to 3 makes the countdown end quickly: 3 − 2 s gives "1" with the
        // countdown sound already playing, and the next second reaches zero.
        C<GameLogic>("GameLogic").levelTime = 3;
        Do("wait 2");
        Assert.Equal("1", Text("timerText"));
        Assert.True(C<AudioSource>("countdown").isPlaying);
        Do("wait 1");
        Assert.True(Lost && C<AudioSource>("gameplay_level_fail").isPlaying);
        // The game-over dialog appears while time is still running, and the drop to time scale 0
        // follows within 0.2 s.
        Assert.Equal(1, Time.timeScale);
        Do("wait 0.2");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Ads: sequence 3", Printed());
        // The reward clears the game over and restarts the timer at 300, not at the shortened 3,
        // so a second later it reads 299.
        Do("reward 1", "wait 1");
        Assert.False(Lost);
        Assert.Equal("299", Text("timerText"));
    }

    [Fact]
    public void ModeOneHidesTheTimer()
    {
        StartLevel(1);
        Do("wait 2");
        Assert.False(Shown("timerText"));
        // The hidden text still reads 300 after 2 s, so in this mode it is not counted down.
        Assert.Equal("300", Text("timerText"));
    }

    [Fact]
    public void PauseResumeHelpAndRewardVideo()
    {
        StartLevel(1);
        Do("click GameLogic OnGamePause", "wait 0.3");
        Assert.True(Shown("pausedDial"));
        Assert.Equal(0, Time.timeScale);
        // Within 0.3 s of pausing, the dialog shows, time scale is 0 and the log holds "Ads:
        // sequence 2".
        Assert.Contains("Ads: sequence 2", Printed());
        Do("click GameLogic OnGameResume");
        Assert.False(Shown("pausedDial"));
        Assert.Equal(1, Time.timeScale);
        Do("click GameLogic helpScreenFunc", "wait 0.3");
        Assert.True(Shown("helpScreen"));
        Assert.Equal(0, Time.timeScale);
        Do("click GameLogic OnGameResume", "touch Player lightZone", "wait 0.3");
        Assert.True(Lost);
        Assert.Equal(0, Time.timeScale);
        // The player leaves the light zone before the reward, so the revived game does not start
        // inside it.
        Do("leave Player lightZone", "click GameLogic WatchVideo", "reward 1");
        Assert.Contains("Ads: sequence 5", Printed());
        Assert.False(Lost);
        Assert.Equal(1, Time.timeScale);
        // Back in the zone after the reward, the game is not lost at 4.5 s but is by 5.5 s,
        // whereas the first touch ended it within 0.3 s.
        Do("touch Player lightZone", "wait 4.5");
        Assert.False(Lost);
        Do("wait 1");
        Assert.True(Lost);
    }

    [Fact]
    public void CompletingTheNewestLevelUnlocksTheNext()
    {
        StartLevel(1);
        Do("click GameLogic OnLevelComplete", "wait 2");
        Assert.True(Completed && Shown("nextButton"));
        Assert.Equal(0, Time.timeScale);
        // Completing level 1 raises LevelUnlock to 2, and completing it a second time below leaves
        // it at 2.
        Assert.Equal(2, Prefs.LevelUnlock);
        Do("click GameLogic OnGameReplay");
        Assert.Equal(1, Prefs.Level);
        Do("click LevelManager btnPress", "click GameLogic OnLevelComplete");
        Assert.Equal(2, Prefs.LevelUnlock);
        Do("click GameLogic OnNextLevel");
        Assert.Equal((2, 2), (Prefs.Level, Game.selectedMode));
        Assert.True(Shown("story2"));
        Do("click GameLogic MainMenu");
        Assert.True(Shown("mainMenu"));
    }

    [Fact]
    public void UnlockStopsAtEightAndEightHasNoNext()
    {
        Prefs.LevelUnlock = 8;
        StartLevel(8);
        // With 8 as the newest unlocked level, completing it neither raises LevelUnlock nor offers
        // a next button.
        Do("click GameLogic OnLevelComplete");
        Assert.False(Shown("nextButton"));
        Assert.Equal(8, Prefs.LevelUnlock);
    }

    [Fact]
    public void ReplayOfSixAndEightRestartsTheLevelBefore()
    {
        // Each pair is the level played and the level Replay loads. Level 6 goes back to 5 and 8
        // back to 7, while 7 and 3 restart themselves.
        foreach (var (level, replayed) in new[] { (6, 5), (8, 7), (7, 7), (3, 3) })
        {
            VisitMenu();
            // Every round goes back to the menu and clicks RateUsLater there before starting its
            // level.
            Do("click MainMenuUI RateUsLater");
            StartLevel(level);
            Do("click GameLogic OnGameReplay");
            Assert.Equal(replayed, Prefs.Level);
            Assert.True(Shown("story" + replayed));
        }
    }

    [Fact]
    public void PoliceZoneDrainsHealthUntilGameOver()
    {
        StartLevel(3);
        Do("touch Player policeZone", "wait 1", "leave Player policeZone");
        float health = C<Slider>("playerHealthBar").value;
        // One second in the police zone leaves health between 74 and 75, and a second outside it
        // changes nothing.
        Assert.InRange(health, 74, 75);
        Do("wait 1");
        Assert.Equal(health, C<Slider>("playerHealthBar").value);
        // Back in the zone, the remaining 74 to 75 runs out between 2.8 and 3.0 s, roughly 25 a
        // second.
        Do("touch Player policeZone", "wait 2.8");
        Assert.False(Lost);
        Do("wait 0.2");
        Assert.True(Lost);
    }

    [Fact]
    public void CarsSwitchButtonSeatAndVanControls()
    {
        StartLevel(3);
        Do("touch Player taxi");
        Assert.True(Shown("switchButton"));
        Assert.Same(O("taxi"), Game.currentCar);
        Do("leave Player taxi");
        Assert.False(Shown("switchButton"));
        Do("touch Player PickUpVan");
        // Touching the pickup van sets isLevel5 even though the level started is 3.
        Assert.True(Game.isLevel5 && Game.currentCar == O("PickUpVan"));
        Do("click taxi sitinCar");
        // sitinCar shows the driver and hides the arrow, and getoutCar reverses both.
        Assert.True(Shown("driver") && !Shown("Arrow"));
        Do("click taxi getoutCar");
        Assert.True(Shown("Arrow") && !Shown("driver"));
        Do("touch Player vanZone", "wait 0.2");
        // Within 0.2 s of entering vanZone, the main controls show and the dual-touch controls and
        // the player are hidden. vanCamera is at depth 2.
        Assert.True(Shown("mainControls") && !Shown("DualTouchControls (1)"));
        Assert.Equal(2, C<Camera>("vanCamera").depth);
        Assert.False(Shown("Player"));
    }

    [Fact]
    public void KillsAreCountedOnceAndThreeComplete()
    {
        StartLevel(9);
        Do("touch enemy1 Foot", "wait 1");
        Assert.Equal(1, Game.EnemydeadCount);
        // The first foot kill counts 1 and sets that enemy's animator to state "5".
        Assert.Equal("5", C<Animator>("enemy1").state);
        Do("touch enemy2 Foot", "touch enemy3 Foot");
        // After the second and third kills the count reads 0 rather than 3, and completion shows
        // only once 1.5 s have passed.
        Assert.Equal(0, Game.EnemydeadCount);
        Assert.False(Completed);
        Do("wait 1.5");
        Assert.True(Completed);
    }

    [Fact]
    public void PoliceChaseAttackAndDie()
    {
        StartLevel(9);
        float start = Vector3.Distance(O("police").transform.position, O("Player").transform.position);
        Do("wait 0.2");
        Assert.Equal("8", C<Animator>("police").state);
        // Within 0.2 s the police is in state "8" and has moved closer to the player than at the
        // start.
        Assert.True(Vector3.Distance(O("police").transform.position, O("Player").transform.position) < start);
        Do("wait 1");
        Assert.Contains(C<Animator>("police").state, new[] { "2", "3", "4", "6" });
        Do("touch police Foot", "wait 1.1");
        Assert.Equal("5", C<Animator>("police").state);
        Assert.False(C<Animator>("police").enabled);
        // GetComponentsInChildren skips inactive children, so this checks the colliders on the
        // police object and its active descendants.
        Assert.True(O("police").GetComponentsInChildren<BoxCollider>().All(b => !b.enabled));
    }

    [Fact]
    public void JailTargetAndGirlReactToTheFoot()
    {
        StartLevel(10);
        Do("touch jail Foot", "touch girl Foot");
        Assert.True(C<PoliceAttack>("jailStaff1").enabled && C<PoliceAttack>("jailStaff2").enabled);
        Assert.True(C<PoliceAttack>("girlGuard").enabled);
        Assert.Null(C<BoxCollider>("girl"));
        Do("touch target Foot", "wait 1.9");
        Assert.Equal("death", C<Animator>("target").state);
        // At 1.9 s the death animation is past its end (normalizedTime above 1), yet completion
        // shows only after 0.2 s more.
        Assert.True(C<Animator>("target").GetCurrentAnimatorStateInfo(0).normalizedTime > 1);
        Assert.False(Completed);
        Do("wait 0.2");
        Assert.True(CompletedOnce());
    }

    [Fact]
    public void BossFollowsAndEscapeCompletes()
    {
        StartLevel(10);
        Do("touch Player bossJail");
        Assert.True(C<Animator>("jailDoor").enabled && C<AudioSource>("jailDoor").isPlaying);
        C<AudioSource>("jailDoor").Stop();
        Do("wait 1");
        // The door sound, once stopped, is not started again during the next second.
        Assert.False(C<AudioSource>("jailDoor").isPlaying);
        Do("leave Player bossJail", "wait 1.1");
        Assert.Same(O("Player").transform, O("boss").transform.parent);
        // The boss follows as a child of the player, one unit behind along the player's local z
        // axis.
        Assert.Equal(new Vector3(0, 0, -1), O("boss").transform.localPosition);
        Assert.True(Shown("arroe"));
        Do("touch Player robber");
        Assert.True(Shown("winText"));
        Do("leave Player robber", "touch Player escape", "wait 0.6");
        Assert.Equal("run", C<Animator>("guardA").state);
        Do("wait 2.9");
        // Completion arrives by 3.5 s in the escape zone, with guardA already running at 0.6 s.
        Assert.True(CompletedOnce());
    }

    [Fact]
    public void BossAndKeyPlacesComplete()
    {
        StartLevel(10);
        foreach (string place in new[] { "keyPlace", "bossPlace" })
        {
            // Each place completes between 1.4 and 1.6 s after it is touched.
            Do("touch Player " + place, "wait 1.4");
            Assert.False(Completed);
            Do("wait 0.2");
            Assert.True(CompletedOnce());
            // Replay followed by btnPress restarts level 10, so the second place is tried on a
            // fresh level.
            Do("click GameLogic OnGameReplay", "click LevelManager btnPress");
        }
    }

    [Fact]
    public void GirlIsPickedUpAfterThreeSecondsAndDropped()
    {
        StartLevel(5);
        Do("push PickUpVan 0 0 10", "touch PickUpVan girlStart", "wait 1");
        // The van, pushed at 10 along z, is below 1 a second after reaching girlStart, and the
        // info text asks the driver to wait.
        Assert.True(C<Rigidbody>("PickUpVan").velocity.z < 1);
        Assert.Equal("Stop and Wait For Seconds.", Text("girlInfo"));
        Do("wait 2");
        Assert.False(Shown("girlInCar") || Shown("girlStart"));
        Assert.True(Shown("girlEnd"));
        // Once she is picked up at 3 s, levelTargets[4] becomes the girlEnd drop-off.
        Assert.Same(O("girlEnd").transform, C<ArrowManageMent>("Arrow").levelTargets[4]);
        Do("touch PickUpVan girlEnd", "wait 1.9");
        // By 1.9 s at girlEnd the arrow faces 45 degrees about y and the girl says thanks, and
        // completion follows by 2.1 s.
        Assert.Equal(45, O("Arrow").transform.eulerAngles.y, 1);
        Assert.Equal("Thank You Man", Text("girlInfo"));
        Assert.False(Completed);
        Do("wait 0.2");
        Assert.True(CompletedOnce());
    }

    [Fact]
    public void LeavingTheGirlEarlyCancelsThePickUp()
    {
        StartLevel(5);
        for (int run = 0; run < 2; run++)
        {
            // One second inside then three outside makes four in all, yet she is not picked up,
            // because the time outside does not count toward the 3 s.
            Do("touch PickUpVan girlStart", "wait 1", "leave PickUpVan girlStart", "wait 3");
            Assert.Equal("You Must PickUp Girl And Drop It.", Text("girlInfo"));
            Assert.True(Shown("girlInCar") && Shown("girlStart"));
            Assert.False(Shown("girlEnd"));
            // Coming back waits the full 3 s again; a replay starts with her not picked up.
            Do("touch PickUpVan girlStart", "wait 3.1");
            Assert.False(Shown("girlInCar"));
            Do("click GameLogic OnGameReplay", "click LevelManager btnPress");
        }
    }

    [Fact]
    public void ArrowFacesTheLevelTarget()
    {
        StartLevel(3);
        Do("wait 0.1");
        Vector3 toTarget = O("target3").transform.position - O("Arrow").transform.position;
        Vector3 facing = O("Arrow").transform.TransformDirection(Vector3.forward);
        // Both vectors are unit length: toTarget after division by its magnitude, and the rotated
        // forward because rotation keeps length. A gap under 0.001 therefore means the arrow
        // points at target3.
        Assert.True(Vector3.Distance(toTarget / toTarget.magnitude, facing) < 0.001f);
    }

    [Fact]
    public void ParkingAndDeliveryComplete()
    {
        StartLevel(1);
        Do("touch Forklift ParkHere", "wait 1.9");
        Assert.False(Completed);
        Do("wait 0.2");
        Assert.True(Completed);
        // The taxi in deliveryZone needs about 3 s, between 2.9 and 3.1, against about 2 s for
        // parking the forklift.
        Do("click GameLogic OnGameReplay", "click LevelManager btnPress", "touch taxi deliveryZone", "wait 2.9");
        Assert.False(Completed);
        Do("wait 0.2");
        Assert.True(CompletedOnce());
    }

    [Fact]
    public void CargoIsUnloadedThenTheLevelCompletes()
    {
        StartLevel(4);
        Do("push Flatbed 0 0 5", "touch Flatbed dropZone", "wait 1");
        // A second after the flatbed enters dropZone, the view has switched to vehicleCamera, with
        // the driving controls and the main camera hidden.
        Assert.True(Shown("vehicleCamera") && !Shown("mainControls") && !Shown("RCCDemoSceneMainCamera") && !Shown("blueMark"));
        Assert.True(C<Rigidbody>("Flatbed").isKinematic);
        // Unloading holds the flatbed still: it is kinematic, and the push of 5 along z has been
        // zeroed.
        Assert.Equal(new Vector3(0, 0, 0), C<Rigidbody>("Flatbed").velocity);
        Assert.Null(C<Rigidbody>("cargo4part1"));
        Assert.False(C<BoxCollider>("Body_LOD0").enabled);
        // At 1 s the back hanger has tilted by half of 23.82 degrees in the negative direction,
        // which eulerAngles reports as 360 − 11.91 = 348.09.
        Assert.Equal(360 - 23.82f / 2, O("backHanger").transform.localEulerAngles.x, 1);
        // Leaving and re-entering dropZone mid-unload does not disturb it. At 4.6 s the hanger is
        // at the full 360 − 23.82 = 336.18, and cargo4 has reached its final pose.
        Do("wait 1.1", "leave Flatbed dropZone", "touch Flatbed dropZone", "wait 2.5");
        Assert.Equal(336.18f, O("backHanger").transform.localEulerAngles.x, 1);
        Assert.Equal(-0.0613f, O("cargo4").transform.localPosition.z, 3);
        Assert.Equal(36.57f, O("cargo4").transform.localEulerAngles.x, 1);
        Assert.DoesNotContain("Exception", Printed());
        Assert.False(Completed);
        Do("wait 2.6");
        // Completion shows between 4.6 and 7.2 s after the first touch of dropZone.
        Assert.True(Completed);
    }

    [Fact]
    public void UnloadOnFiveGoesStraightToSixAndLevelOneCompletesAtOnce()
    {
        StartLevel(5);
        // On level 5, unloading ends with level 6 loaded and its story shown within 8 s.
        Do("touch Flatbed dropZone", "wait 8");
        Assert.Equal(6, Prefs.Level);
        Assert.True(Shown("story6"));
        VisitMenu();
        Do("click MainMenuUI RateUsLater");
        StartLevel(1);
        Do("touch Forklift dropZone");
        // On level 1 the drop zone completes the level at once, with no wait.
        Assert.True(Completed);
    }

    [Fact]
    public void FallsAndHazardsEndOrCountAsTheRulesSay()
    {
        StartLevel(2);
        Do("touch rock1 rockPit", "touch rock1 rockPit");
        Assert.Null(C<bl_MiniMapItem>("rock1"));
        // rock1 counts once even though it touches the pit twice, and its minimap item is gone.
        Assert.Equal(1, Game.rocksCount);
        Do("wait 0.2");
        // The rock object itself is removed within 0.2 s.
        Assert.Null(O("rock1"));
        Do("touch rock2 rockPit", "touch rock3 rockPit", "touch rock4 rockPit", "touch rock5 rockPit");
        Do("click GameLogic OnGamePause", "wait 0.3", "click GameLogic OnGameResume", "wait 1.1");
        // Five rocks in the pit complete level 2. A pause and resume in between does not stop it,
        // and CompletedOnce checks that it happens only once.
        Assert.True(CompletedOnce());
        // Each triple gives the level, the object and the zone it touches, and every one must end
        // the game.
        foreach (string[] fall in new[] { new[] { "4", "cargo4part1", "ground" }, new[] { "3", "crashCar", "rockPit" }, new[] { "3", "Foot", "lightZone" } })
        {
            VisitMenu();
            Do("click MainMenuUI RateUsLater");
            StartLevel(int.Parse(fall[0]));
            Do($"touch {fall[1]} {fall[2]}");
            Assert.True(Lost);
        }
    }

    [Fact]
    public void PedestriansWalkTurnAndFallToTheCar()
    {
        StartLevel(3);
        Vector3 start = O("walker").transform.position;
        float heading = O("walker").transform.eulerAngles.y;
        Do("wait 1");
        // The walker covers 2 units in the first second.
        Assert.Equal(2, Vector3.Distance(start, O("walker").transform.position), 1);
        Do("wait 2");
        // The mod 180 accepts a turn of 90 or 270 degrees, and subtracting 0.01 before Ceil
        // absorbs float error. For example, 90.004 gives 89.994 and 269.997 gives 89.987, and both
        // ceiling to 90.
        Assert.Equal(90, Mathf.Ceil(System.Math.Abs(O("walker").transform.eulerAngles.y - heading) % 180 - 0.01f));
        // Touching the taxi makes it Game.currentCar before the walker runs into it.
        Do("touch Player taxi");
        Vector3 place = O("walker").transform.position;
        Do("touch walker taxi");
        Assert.Null(O("walker"));
        // The walker is replaced by a ragdoll at its last position, named with the (Clone) suffix
        // that Instantiate adds.
        Assert.Equal(place, O("walkerRagdoll(Clone)").transform.position);
        float moverZ = O("mover").transform.position.z;
        Do("wait 1");
        // mover advances 1 unit along z per second.
        Assert.Equal(moverZ + 1, O("mover").transform.position.z, 1);
        Game.isAnimationStarted = true;
        Do("wait 1");
        Assert.Equal("walk", C<Animation>("runner").clip);
        // With isAnimationStarted set, the runner plays its walk clip from (-200, 0, 10). Within
        // 5.1 s more it is removed and the flag is cleared.
        Assert.Equal(new Vector3(-200, 0, 10), O("runner").transform.position);
        Do("wait 5.1");
        Assert.Null(O("runner"));
        Assert.False(Game.isAnimationStarted);
    }

    [Fact]
    public void SceneryAndHudFollowTheLevel()
    {
        StartLevel(1);
        Assert.Equal(0.4f, C<Light>("sun").intensity);
        Assert.Equal(new Vector3(-60.6f, 0, 133.1f), O("vanModel").transform.localPosition);
        Assert.Equal(248, O("vanModel").transform.eulerAngles.y, 1);
        Assert.Equal(180, O("lookAtSign").transform.eulerAngles.y, 1);
        float wheel = O("wheel").transform.localEulerAngles.x;
        Do("wait 0.02");
        // The wheel turns 4 degrees about x in 0.02 s, which is 200 degrees a second.
        Assert.Equal(wheel + 4, O("wheel").transform.localEulerAngles.x, 1);
        VisitMenu();
        Do("click MainMenuUI RateUsLater");
        StartLevel(4);
        // Level 4 lights the sun at 1.1, against 0.4 on level 1.
        Assert.Equal(1.1f, C<Light>("sun").intensity);
        Do("push Flatbed 3.3 0 0");
        Assert.Equal("10", Text("speedText"));
        Assert.Equal(61.51f, O("vanModel").transform.eulerAngles.y, 1);
    }

    [Fact]
    public void TutorialEnablesOneControlAtATime()
    {
        StartLevel(1);
        // At the start every tutorial control is disabled, and after 2 s control1 is enabled with
        // its popup.
        Assert.False(C<RCCUIController>("control1").enabled || C<Button>("control2").enabled || C<EventTrigger>("control5").enabled);
        Do("wait 2");
        Assert.True(C<RCCUIController>("control1").enabled && C<EventTrigger>("control1").enabled);
        Assert.True(Shown("popup1"));
        Assert.Same(O("control1").transform, O("popup1").transform.parent);
        // popup1 sits as a child of control1, 80 units along its negative x.
        Assert.Equal(new Vector3(-80, 0, 0), O("popup1").transform.localPosition);
        // Releasing any other control, here control2, leaves popup1 up.
        Do("release control2");
        Assert.True(Shown("popup1"));
        Do("release control1", "release control1", "wait 2");
        // Two releases of control1 and 2 s later the tutorial has moved on. popup1 is hidden and
        // control1's trigger is off. control2 is enabled with popup2, and control3 is still off.
        Assert.False(Shown("popup1") || C<EventTrigger>("control1").enabled);
        Assert.True(C<Button>("control2").enabled && Shown("popup2") && !C<Button>("control3").enabled);
        Game.isPlayerEnabled = true;
        Do("click tutorial assignValues", "click tutorial disablePlayerButtons", "wait 2");
        Assert.True(Shown("popup6"));
        Assert.False(C<EventTrigger>("playerControl2").enabled);
        Do("release playerControl1", "wait 2");
        Assert.False(Shown("popup6"));
        Assert.True(C<EventTrigger>("playerControl1").enabled && Shown("popup7"));
        Do("release playerControl1");
        // Releasing playerControl1 again leaves popup7 showing.
        Assert.True(Shown("popup7"));
    }
}
