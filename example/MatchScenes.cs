/*
 * Drives the whole match flow in the console and rebuilds the scene objects whenever a scene
 * loads. The constructor subscribes to sceneLoaded before building the first lobby. OnSceneLoaded
 * builds a GameScene for "Game" and a new LobbyScene for any other name, replacing the Game or
 * Lobby reference. Run keeps the subscription inside a using block so that Dispose removes it once
 * the flow ends.
 */
using System;
using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Weltelio;

/// <summary>
/// Builds the "Lobby" scene, and each scene that is loaded, as the host does.
/// </summary>
public class MatchScenes : IDisposable
{
    private readonly Action<string> _log;
    public LobbyScene Lobby;
    public GameScene Game;

    public MatchScenes(Action<string> log)
    {
        _log = log;
        SceneManager.sceneLoaded += OnSceneLoaded;
        Lobby = LobbyScene.Create(log);
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        _log("Scene loaded: " + scene.name);
        // Only the exact name Game builds a match; every other scene, including a reload of the
        // lobby, gets a fresh lobby.
        if (scene.name == "Game")
        {
            Game = GameScene.Create();
        }
        else
        {
            Lobby = LobbyScene.Create(_log);
        }
    }

    public void Dispose()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    /// <summary>
    /// From the lobby through a match to its end screens and back to the lobby.
    /// </summary>
    public static void Run()
    {
        using (var match = new MatchScenes(Console.WriteLine))
        {
            Console.WriteLine("== Lobby");
            Build.Run(0.5f);
            Console.WriteLine($"User id: {User.Id}, player name: {match.Lobby.PlayerName.text}");
            match.Lobby.Vibration.IsOn = false;
            Console.WriteLine($"Vibration {PlayerSettings.Instance.VibrationEnabled}, sound {PlayerSettings.Instance.SoundEnabled}");
            Host.SendApplicationPause(true);
            Host.SendApplicationPause(false);
            Build.Run(0.5f);
            match.Lobby.Lobby.ShowAdvertRewardedVideo();
            match.Lobby.Lobby.ShowHelp();
            Build.Run(1);
            match.Lobby.Lobby.HideHelp();
            // Game is read only after this step, so a scene named Game must have loaded by now.
            // Otherwise match.Game is still null.
            Build.Run(2.5f);

            Console.WriteLine("== Game");
            var game = match.Game;
            game.AddMice();
            Build.Run(1);
            Console.WriteLine(Top(game));
            TopPlayersController.Instance.OnLevelUp(game.Mice[0].ViewID, 1.5f);
            TopPlayersController.Instance.OnLevelUp(game.Mice[3].ViewID, 2.25f);
            TopPlayersController.Instance.OnLevelUp(game.Mice[6].ViewID, 1.2f);
            for (var i = 0; i < 5; i++)
            {
                Player.Instance.OnEatenCheese();
            }
            var mouse = game.Mice[0].GetComponent<Mouse>();
            Player.Instance.OnEatenAcceleration();
            EffectStatuses.SetEffectStatus(mouse, EffectStatusType.Acceleration, 4, 1.5f, () => Console.WriteLine("Acceleration ended"));
            BustersControllerView.Instance.Add(game.Mice[0], new Acceleration(), 4);
            Build.Run(1);
            // Single throws unless exactly one booster view sits under the content, and First
            // throws unless that view has a child named Timer.
            var timer = game.Busters.Cast<Transform>().Single().Cast<Transform>().First(t => t.gameObject.name == "Timer").GetComponent<Image>();
            Console.WriteLine($"Booster: {timer.fillAmount:P0} of its time left, speed bonus {mouse.BonusMoveSpeed}");
            Console.WriteLine(Top(game));

            // These seven kills leave only mouse 0 alive. Mouse 0 eats 7, 5, 3 and 1; mouse 3 eats
            // 6 and 4 before falling; mouse 1 eats 2. Mouse 0 ends with four kills.
            foreach (var (killer, victim) in new[] { (0, 7), (3, 6), (0, 5), (3, 4), (0, 3), (1, 2), (0, 1) })
            {
                game.Kill(killer, victim);
                Console.WriteLine($"{Name(victim)} was eaten by {Name(killer)}");
                Build.Run(3);
                Console.WriteLine(Top(game));
            }
            Console.WriteLine($"Cats left: {game.Cats.Cast<Transform>().Count()}, borders controlled: {GameController.Instance.ControlSizeBorders}, generators: {GameController.Instance.Generators}");
            // Only the piece after the last " | " separator of the end canvas's texts is shown.
            Console.WriteLine($"End table, \"{Build.Texts(game.End).Split(" | ").Last()}\":");
            foreach (var row in game.Table)
            {
                Console.WriteLine("  " + Build.Texts(row));
            }
            Console.WriteLine("Summary (place | name | cheese | boosters | kills): " + Build.Texts(game.Summary));
            Console.WriteLine("Analytics sent: " + string.Join(", ", GameAnalyticsSDK.GameAnalytics.SentEvents));

            Console.WriteLine("== To lobby");
            // If this loads a scene during the next run, OnSceneLoaded builds a new lobby. Dispose
            // then unsubscribes as the using block ends.
            game.End.OnClickButtonToLobby();
            Build.Run(0.5f);
        }
    }

    private static string Name(int index)
    {
        return TopPlayersController.Instance.GetDataPlayerByIndex(index).Name;
    }

    private static string Top(GameScene game)
    {
        return $"[{game.Timer.text}] top: {string.Join(" / ", game.Top.Select(Build.Texts))}; me: {Build.Texts(game.Me)}; kills: {game.Kills.text}";
    }
}
