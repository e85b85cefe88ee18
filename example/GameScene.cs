/*
 * Assembles the match's objects and UI by hand and exposes the pieces that a console run inspects.
 * Create first makes the player, controller and world, then the leaderboard views, counters,
 * booster strip and the two end-of-match canvases. Only after all that does it make the eight
 * mice, each with a PhotonView. AddMice and Kill then drive TopPlayersController by view id, using
 * Mice as the table from index to id, so both need the singletons that Create builds to exist
 * first.
 */
using System;
using System.Collections.Generic;
using DoozyUI;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using Weltelio;

/// <summary>
/// The "Game" scene: the match's controllers and views, and eight mice on PhotonViews, the first
/// one this client's.
/// </summary>
public class GameScene
{
    public readonly List<PhotonView> Mice = new List<PhotonView>();
    public Transform Cats;
    public PlayerInfoView[] Top;
    public PlayerInfoView Me;
    public Text Kills;
    public Text Timer;
    public Transform Busters;
    public UICanvasGameEnd End;
    public List<TopTablePlayerInfoView> Table = new List<TopTablePlayerInfoView>();
    public UICanvasGameEndOnlyMe Summary;

    public static GameScene Create()
    {
        var scene = new GameScene();
        Build.Live<Player>("Player");
        // The name-value pairs after the object name match private serialized fields. Here the
        // pair sets GameController's _amountPlayers to 8, the number of mice built below.
        Build.Live<GameController>("GameController", "_amountPlayers", 8);

        var world = Build.Object("World");
        scene.Cats = Build.Object("Cats", default(Vector3), world.transform).transform;
        // Three cats are made under Cats so World.ClearCatsContent has children to destroy;
        // MatchScenes later prints how many are left.
        for (var i = 1; i <= 3; i++)
        {
            Build.Object("Cat " + i, default(Vector3), scene.Cats).SetActive(true);
        }
        scene.Cats.gameObject.SetActive(true);
        Build.Add<World>(world, "_catsContent", scene.Cats);
        world.SetActive(true);

        var topPlayers = Build.Object("TopPlayers");
        // View id 1 cannot clash with the mice, whose ids start at 1001.
        Build.Add<PhotonView>(topPlayers).ViewID = 1;
        Build.Add<TopPlayersController>(topPlayers);
        topPlayers.SetActive(true);

        var topView = Build.Object("TopPlayersView");
        var content = Build.Ui<RectTransform>("Content", topView.transform, false);
        // The three podium rows and the local player's row share one content parent and are handed
        // to the controller view in place order.
        scene.Top = new[] { InfoRow("1st", content), InfoRow("2nd", content), InfoRow("3rd", content) };
        scene.Me = InfoRow("Me", content);
        Build.Add<TopPlayersControllerView>(topView, "_mainContent", content, "_player1", scene.Top[0], "_player2", scene.Top[1], "_player3", scene.Top[2], "_playerMe", scene.Me);
        topView.SetActive(true);

        scene.Kills = Label("Kills");
        Build.Live<GameKillsController>("GameKills", "_amountKillsText", scene.Kills);
        scene.Timer = Label("Timer");
        Build.Live<GameTimerController>("GameTimer", "_timerText", scene.Timer);

        var busterPrefab = Host.Prefab("BusterView");
        var icon = Build.Ui<Image>("Icon", busterPrefab.transform, false);
        // The view is set up on a prefab. MatchScenes later finds one added booster under the
        // Busters content and reads that booster's child named Timer.
        Build.Add<BusterView>(busterPrefab, "_timerImage", Build.Ui<Image>("Timer", busterPrefab.transform), "_icon", icon);
        var busters = Build.Object("Busters");
        scene.Busters = Build.Ui<RectTransform>("Content", busters.transform);
        Build.Add<BustersControllerView>(busters, "_content", scene.Busters, "_busterViewPrefab", busterPrefab.GetComponent<BusterView>(),
            "_accelerationBusterSprite", Art(), "_increaseGrowthBusterSprite", Art(), "_invulnerabilityBusterSprite", Art());
        busters.SetActive(true);

        Build.Live<UICanvasGame>("CanvasGame");

        var end = Build.Object("CanvasGameEnd");
        // Each of the seven end-table rows gets its own images and texts. Table is also passed to
        // UICanvasGameEnd as its list of rows.
        for (var i = 0; i < 7; i++)
        {
            var row = Build.Ui<RectTransform>("Row " + (i + 1), end.transform).gameObject;
            scene.Table.Add(Build.Add<TopTablePlayerInfoView>(row, "_backgroundImageName", Build.Ui<Image>("NameBack", row.transform),
                "_backgroundImageScale", Build.Ui<Image>("ScaleBack", row.transform), "_numberText", Build.Ui<Text>("Number", row.transform),
                "_nameText", Build.Ui<Text>("Name", row.transform), "_scaleText", Build.Ui<Text>("Scale", row.transform),
                "_lineForSelectMe", Build.Ui<Image>("Line", row.transform, false)));
        }
        scene.End = Build.Add<UICanvasGameEnd>(end, "_uIElement", Build.Ui<UIElement>("Panel", end.transform, false), "_listTopTablePlayerInfoView", scene.Table,
            "_titleResultWin", Title("You win", end.transform), "_titleResultLose", Title("You lose", end.transform));
        end.SetActive(true);

        var summary = Build.Object("CanvasGameEndOnlyMe");
        scene.Summary = Build.Add<UICanvasGameEndOnlyMe>(summary, "_uIElement", Build.Ui<UIElement>("Panel", summary.transform, false),
            "_titleResultWin", Title("You win", summary.transform), "_titleResultLose", Title("You lose", summary.transform),
            "_myTopNumber", Build.Ui<Text>("Place", summary.transform), "_myPlayerName", Build.Ui<Text>("Name", summary.transform),
            "_amountEatenCheese", Build.Ui<Text>("Cheese", summary.transform), "_amountEatenBoosters", Build.Ui<Text>("Boosters", summary.transform),
            "_amountKills", Build.Ui<Text>("Kills", summary.transform));
        summary.SetActive(true);

        Build.Live<GameManager>("GameManager");
        Build.Live<GameAnalyticsManager>("GameAnalytics");

        for (var i = 1; i <= 8; i++)
        {
            var mouse = Build.Object("Mouse " + i);
            var view = Build.Add<PhotonView>(mouse);
            // Ids follow i * 1000 + 1, so mouse 1 gets 1001 and mouse 8 gets 8001. Mice keeps them
            // in build order, and AddMice and Kill rely on that order for indexes 0 to 7.
            view.ViewID = i * 1000 + 1;
            Build.Add<Mouse>(mouse);
            mouse.SetActive(true);
            scene.Mice.Add(view);
        }
        return scene;
    }

    /// <summary>
    /// Standing in for the game code that spawns the mice: mine is the first, the others are bots.
    /// </summary>
    public void AddMice()
    {
        // The local mouse id is set before any entry is added, so Player.AmountKills can find its
        // leaderboard entry.
        Player.Instance.SetViewIdMouse(Mice[0].ViewID);
        for (var i = 0; i < Mice.Count; i++)
        {
            // Index 0 takes the saved player name; the rest are named by their one-based number,
            // Bot 2 to Bot 8.
            var name = i == 0 ? Player.Instance.GetPlayerName() : "Bot " + (i + 1);
            // Colours fade from green to red. For example, i = 0 gives (0, 1, 0.5), i = 4 gives
            // (0.5, 0.5, 0.5) and i = 7 gives (0.875, 0.125, 0.5).
            TopPlayersController.Instance.OnAddMouseToGame(Mice[i].ViewID, name, new Color(i / 8f, 1 - i / 8f, 0.5f));
        }
    }

    /// <summary>
    /// Standing in for the game code of a fight: the killer scores, the victim dies.
    /// </summary>
    public void Kill(int killer, int victim)
    {
        // Both arguments are indexes into Mice from 0 to 7, not view ids, and an index outside
        // that range throws. The killer is credited before the victim is marked dead.
        TopPlayersController.Instance.OnKilledEnemy(Mice[killer].ViewID);
        TopPlayersController.Instance.OnMouseDead(Mice[victim].ViewID);
    }

    private static PlayerInfoView InfoRow(string name, RectTransform parent)
    {
        var row = Build.Ui<RectTransform>(name, parent).gameObject;
        return Build.Add<PlayerInfoView>(row, "_backgroundImageName", Build.Ui<Image>("NameBack", row.transform),
            "_backgroundImageScale", Build.Ui<Image>("ScaleBack", row.transform), "_nameText", Build.Ui<Text>("Name", row.transform),
            "_scaleText", Build.Ui<Text>("Scale", row.transform));
    }

    private static Text Label(string name)
    {
        return Build.Ui<Text>(name, null);
    }

    private static GameObject Title(string text, Transform parent)
    {
        // The text is set here, and the object rather than the Text component is returned, to fill
        // the end canvases' title fields.
        var title = Build.Ui<Text>("Title", parent, false);
        title.text = text;
        return title.gameObject;
    }

    /// <summary>
    /// The booster icons' art is not in the project: a blank placeholder.
    /// </summary>
    private static Sprite Art()
    {
        // Each call makes a new 64 by 64 texture without mipmaps, plus a sprite that covers all of
        // it with a centre pivot. So the three boosters get separate sprites.
        return Sprite.Create(new Texture2D(64, 64, TextureFormat.RGB24, false), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));
    }
}
