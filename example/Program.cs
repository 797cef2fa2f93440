// The start: it does the engine's part. It starts the game, builds each scene from the game's classes, runs frames,
// clicks and presses keys as a player would, and prints what happened. Each run is one launch of the game.
using System;
using System.Linq;
using AISystem;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;

// Runs every static method marked RuntimeInitializeOnLoadMethod in the assembly holding
// LaunchController, once, before any scene object exists.
Host.StartGame(typeof(LaunchController).Assembly);
Application.LoadLevel("Menu");

// Menu: the launch, the ads at launch and the menu screens.
var launch = Host.Make("LaunchController").AddComponent<LaunchController>();
launch.StartingGold = 500;
(launch.Special1Cost, launch.Special2Cost, launch.Special3Cost, launch.Special4Cost, launch.Special5Cost) = (100, 200, 300, 400, 500);
(launch.ChartDroidId, launch.ChartDroidSignature, launch.ChartAppleId, launch.ChartAppleSignature) = ("cb-droid", "cb-droid-sig", "cb-apple", "cb-apple-sig");
(launch.VungleDroidId, launch.VungleAppleId, launch.TapDroidAppId, launch.TapDroidAppSecret) = ("vungle-droid", "vungle-apple", "tapjoy-app", "tapjoy-secret");
var adsAtLaunch = Host.Make("Ads").AddComponent<AdInitializations>();
(adsAtLaunch.NumGameLaunchesBeforeAdsShown, adsAtLaunch.ShowInterstitial, adsAtLaunch.ShowMoreGames, adsAtLaunch.ShowVungleVideo) = (3, true, true, true);
// Each requester logs its own object's name with every RequestPlayHavenContent it gets, so these
// two names tell the free-game and more-games requests apart in Services.Asked.
Host.Make("FreeGameObject").AddComponent<PlayHavenContentRequester>();
Host.Make("MoreGameObject").AddComponent<PlayHavenContentRequester>();
Host.Make("LoadingObject").AddComponent<LevelLoader>();
var menu = Host.Make("GUI").AddComponent<GuiTemp>();
menu.gameObject.AddComponent<AudioSource>();
// GUI.Button and GUI.Label record a texture's name as what they drew, so these names are what
// Host.Click searches for, as with store and freeGame below.
string[] names = { "logo", "play", "settings", "store", "credits", "freeGame", "moreGames", "gold", "home", "levels",
    "score", "loading", "gameOver", "nextLevel", "buyGold", "retry", "freeGold", "loadingPro" };
menu.imgs = names.Select(n => new Texture { name = n }).ToArray();
menu.ButtonClicked = new AudioClip { name = "click", length = 0.5f };
(menu.VungleAndroidID, menu.VungleAppleID) = ("vungle-droid", "vungle-apple");
(menu.GoldStyle, menu.SliderStyle, menu.GoldSize, menu.SliderSize, menu.Menu) = (new GUIStyle(), new GUIStyle(), 32, 40, true);
// The first frame runs each Start, then Update and OnGUI; a coroutine started there steps once at
// once but again only on a later frame, which the second frame gives.
Host.Frames(2);
Console.WriteLine($"Launch {PlayerPrefs.GetInt("NumberOfTimesPlayed")}, gold {PlayerPrefs.GetInt("Gold")}");
Console.WriteLine("Services asked at launch:\n  " + string.Join("\n  ", Services.Asked));
Console.WriteLine($"Gold label: {Host.Drawn.First(d => d.what.StartsWith("X  ")).what}");
// Click aims at the middle of the first item named store in the last frame's Drawn and runs one
// frame; the click is cleared after that frame's OnGUI, so buttons see it once.
Host.Click("store");
Host.Frames(5);
Console.WriteLine($"Store clicked: level {Application.loadedLevelName}");
Host.Click("freeGame");
Console.WriteLine($"Free game clicked: {Services.Asked.Last()}");
(menu.Menu, menu.Settings) = (false, true);
Host.Frame();
Host.Click("Slider", 0.5f);
Console.WriteLine($"Settings slider: saved {PlayerPrefs.GetFloat("Sensitivity")}, shown \"{Host.Drawn.First(d => d.what.StartsWith("Sensitivity")).what}\"");
Console.WriteLine($"PlayAd(\"Ad5Death\", false) = {AdmobAdNetwork.PlayAd("Ad5Death", false)}");

// Store: the gold label and a video button that earns gold.
Application.LoadLevel("Store");
PlayerPrefs.SetInt("Gold", 250);
PlayerPrefs.Save();
var goldLabel = Host.Make("GoldTxt", Host.Make("CurrentGold", Host.Make("UI", Host.Make("Store")))).AddComponent<tk2dTextMesh>();
goldLabel.transform.parent.gameObject.AddComponent<CurrentGold>();
var videoButton = Host.Make("VungleButton").AddComponent<EarnGold>();
(videoButton.VungleButton, videoButton.VungleGoldReward) = (true, 50);
Host.Make("ButtonGraphic", videoButton.gameObject).AddComponent<Renderer>();
Host.Frame();
Console.WriteLine($"Store label: {goldLabel.text}");
videoButton.SendMessage("OnClick");
// Eleven frames of 0.1 s move game time on by 1.1 s, so a wait or timer of up to about a second
// after the click comes due.
Host.Frames(11);
Console.WriteLine($"Video watched: gold {PlayerPrefs.GetInt("Gold")}, label {goldLabel.text}, button left: {(bool)GameObject.Find("VungleButton")}");

// Level select: level buttons and leaderboards.
Application.LoadLevel("LevelSelect");
Host.Make("Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
var level1 = Host.Make("Level1").AddComponent<LevelButton>();
var level2 = Host.Make("Level2Button").AddComponent<LevelButton>();
(level1.LevelStyle, level2.LevelStyle, level2.LevelToLoad) = (new GUIStyle(), new GUIStyle(), "Level2");
level2.transform.position = new Vector3(2, 0, 0);
// PlayGamesPlatform keeps each board's best score and skips a null callback; LoadScores then
// answers rank 1 and 1200 for level 1, 800 for level 2, and rank 0 and 0 for a board with no
// score.
PlayGamesPlatform.Instance.ReportScore(1200, "LEADERBOARD_ID_LEVEL_1", null);
PlayGamesPlatform.Instance.ReportScore(800, "LEADERBOARD_ID_LEVEL_2", null);
var boards = Host.Make("Leaderboards");
// GetLeaderboardData reads ranks[i] and scores[i] for each of these six labels, so
// LeaderboardUserDataManager's arrays need at least six entries.
var labels = Enumerable.Range(1, 6).Select(i => Host.Make("Label" + i, boards).AddComponent<Text>()).ToArray();
boards.AddComponent<NewLevelSelectManager>().levelLabels = labels;
// In Unity a component added to an inactive object gets no Awake or OnEnable until the object is
// activated, so timeToRefresh is 1 s before either runs.
boards.SetActive(false);
Host.Set(boards.AddComponent<LeaderboardUserDataManager>(), "timeToRefresh", 1f);
boards.SetActive(true);
// 1.1 s passes the 1 s refresh; LoadScores answers arrive at the start of the frame after the
// request.
Host.Frames(11);
Console.WriteLine("Level buttons: " + string.Join(", ", Host.Drawn.Where(d => d.what.StartsWith("Level")).Select(d => d.what + " at " + d.where)));
Console.WriteLine("Leaderboards: " + string.Join(" | ", labels.Select(l => l.text)));
level1.SendMessage("OnMouseDown");
Console.WriteLine($"Level1 button clicked: level {Application.loadedLevelName}");

// Level1, as loaded by the click: the radar, combat and the ammo reward.
var player = Host.Make("Player");
player.tag = "Player";
player.transform.position = new Vector3(10, 0, 5);
player.AddComponent<FPSPlayer>();
player.AddComponent<vp_SimpleInventory>();
player.AddComponent<SphereCollider>();
var playerHealth = player.AddComponent<Health>();
var animator = player.AddComponent<Animator>();
animator.state = "Base Layer.Idle";
var attack = player.AddComponent<PlayerController>();
// Bit 8 set: the mask selects layer 8, the layer the enemies are put on below.
attack.sendDamageMask = 1 << 8;
var weapons = Host.Make("Weapons", player).AddComponent<PlayerWeapons>();
var rifle = Host.Make("Rifle", weapons.gameObject).AddComponent<Weapon>();
rifle.bulletsPerClip = 30;
var look = Host.Make("PlayerCamera", player).AddComponent<SmoothMouseLook>();
look.sensitivity = look.sensitivityAmt = 3;
look.transform.localPosition = new Vector3(0, 1, 0);
var enemies = Host.Make("Enemies").AddComponent<EnemyManager>();
// From the player at (10, 0, 5): Enemy0 is 1.5 ahead and 1 up, Enemy1 is 8 up, above the radar's
// heightToCheck of 3, and Enemy2 is 50 away, beyond its distance of 20.
var targets = new[] { new Vector3(10, 1, 6.5f), new Vector3(12, 8, 7), new Vector3(60, 0, 5) }.Select((p, i) =>
{
    var enemy = Host.Make("Enemy" + i, enemies.gameObject);
    (enemy.tag, enemy.layer, enemy.transform.position) = ("Enemy", 8, p);
    enemy.AddComponent<SphereCollider>();
    return enemy.AddComponent<Health>();
}).ToArray();
var compass = Host.Make("Compass").AddComponent<Image>();
var radarImage = Host.Make("Radar").AddComponent<Image>();
// Kept inactive while NewRadarScript is added and its private fields set, then activated, as with
// the leaderboards.
radarImage.gameObject.SetActive(false);
Host.Set(radarImage.gameObject.AddComponent<NewRadarScript>(), "distance", 20, "navRadar", radarImage, "navCompass", compass,
    "timeForChecking", 1f, "heightToCheck", 3f, "arrowsSize", 1f, "upArrow", new Sprite { name = "up" }, "downArrow", new Sprite { name = "down" });
var aim = Host.Make("AimingSnap");
aim.AddComponent<SmoothMouseLook>();
// Enemy0 lies 1.5 along +z from the camera at (10, 1, 5), inside distanceToCheck of 10, on layer
// 8, which the mask selects.
Host.Set(aim.AddComponent<AimingSnap>(), "player", player, "cameraObject", look.gameObject, "snapSensitivity", 1f, "distanceToCheck", 10f, "layerMask", (LayerMask)(1 << 8));
radarImage.gameObject.SetActive(true);
Host.Frames(12);
foreach (Transform blip in Enumerable.Range(0, radarImage.transform.childCount).Select(radarImage.transform.GetChild))
    Console.WriteLine($"Blip {blip.name}: at {blip.localPosition}, shown {blip.gameObject.activeSelf}, dot {blip.GetComponent<Image>().enabled}, arrow {(blip.GetChild(0).gameObject.activeSelf ? blip.GetChild(0).GetComponent<Image>().sprite.name : "none")}");
Console.WriteLine($"Aiming at Enemy0: sensitivity {look.sensitivityAmt}, snapping {look.isSnapping}");
// Held buttons stay in Input.buttons across frames, unlike key presses, so the button is released
// by hand after one frame.
Host.Hold(1, true);
Host.Frame();
Host.Hold(1, false);
player.SendMessage("SendDamage", 10);
Console.WriteLine($"Attack: triggers {string.Join(",", animator.triggers)}; Enemy0 received {string.Join("; ", targets[0].Received)}");
var deathZone = Host.Make("DeathZone");
deathZone.transform.position = new Vector3(10, 0, -5);
deathZone.AddComponent<SphereCollider>().isTrigger = true;
deathZone.AddComponent<Death>().damage = 25;
// Now 0.5 from the zone: Triggers sends OnTriggerEnter to both once, when the squared distance
// 0.25 falls under the squared sum of the radii, and not again while they stay overlapping.
player.transform.position = new Vector3(10, 0, -4.5f);
Host.Frame();
Console.WriteLine($"Walked into the death zone: player received {string.Join("; ", playerHealth.Received)}");
Host.Make("Balance").AddComponent<BalanceCentral>().NumberOfAmmoPerClip = 50;
Host.Make("AmmoVideoButton").AddComponent<EarnAmmoScript>().RewardAmmo();
Console.WriteLine($"Ammo video: rifle ammo {rifle.ammo}");
Host.Make("Guns").AddComponent<AddGuns>();
Host.Frame();
var chance = new Percentage { owner = new StateMachine(), interval = new FloatParameter { value = 1 }, percentage = new FloatParameter { value = 50 } };
chance.OnEnter();
// Each frame adds 0.1 s, so the printed wait is a multiple of 0.1 s; the loop keeps running while
// Validate stays false.
float entered = Time.time;
while (!chance.Validate())
    Host.Frame();
Console.WriteLine($"Percentage(1 s, 50%) passed after {Time.time - entered:F1} s");

// Escape sits in Input.down for the next frame only; Frame clears it after OnGUI.
Host.Press(KeyCode.Escape);
Host.Frame();
Console.WriteLine($"Escape pressed: quit {Host.Quit}");
