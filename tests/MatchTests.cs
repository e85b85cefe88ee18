/*
 * Tests the match scene. Game() or Match() builds a match of eight mice, and the tests drive
 * TopPlayersController, Player, GameController and the view objects directly. They then assert on
 * leaderboard rows, UI text read through Build.Texts, analytics events and scene loads.
 * TopPlayersController.Instance holds state shared by every step of a test, so a change listener
 * is removed before later steps whenever its count is checked afterwards. The timer, effect and
 * colour tests build single components with Build.Live or plain objects instead of a whole scene.
 */
using System.Linq;
using ExitGames.Client.Photon;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using Weltelio;
using Xunit;

public class MatchTests : SceneTest
{
    /// <summary>
    /// Every mouse still alive but the given one dies, the last victim first, all eaten by the survivor.
    /// </summary>
    private static void AllDieBut(GameScene game, int survivor)
    {
        // Mice already dead are filtered out so none is killed twice. The reversed range makes the
        // highest index die first and take the worst remaining place.
        foreach (var victim in Enumerable.Range(0, 8).Reverse().Where(i => i != survivor && !TopPlayersController.Instance.GetDataPlayerByIndex(i).Dead))
        {
            game.Kill(survivor, victim);
        }
        // The half-second run gives the end-of-match flow time to finish before callers assert.
        Build.Run(0.5f);
    }

    [Fact]
    public void LeaderboardCountsKillsGrowthAndDeathsAndTheLastAliveWins()
    {
        var game = Game();
        var changes = 0;
        System.Action count = () => changes++;
        TopPlayersController.Instance.AddOnChangedValues(count);
        TopPlayersController.Instance.OnLevelUp(game.Mice[2].ViewID, 1.7f);
        game.Kill(2, 7);
        game.Kill(2, 6);
        // One level-up and two kills produce five change notifications in total.
        Assert.Equal(5, changes);
        var third = TopPlayersController.Instance.GetDataPlayerByIndex(2);
        // FinalNumber stays 0 while a mouse is alive. Places count down from 8 in order of death,
        // so mouse 7 gets 8 and mouse 6 gets 7.
        Assert.Equal((2, 1.7f, false, 0), (third.Kills, third.Scale, third.Dead, third.FinalNumber));
        Assert.Equal((true, 8), (TopPlayersController.Instance.GetDataPlayerByIndex(7).Dead, TopPlayersController.Instance.GetDataPlayerByIndex(7).FinalNumber));
        Assert.Equal(7, TopPlayersController.Instance.GetDataPlayerByIndex(6).FinalNumber);
        Assert.True(GameController.Instance.Generators);
        // The listener is removed here, so the count stays at 5 through the endgame.
        TopPlayersController.Instance.RemoveOnChangedValues(count);

        AllDieBut(game, 2);

        Assert.Equal(5, changes);
        // Mice 7 and 6 are already dead. AllDieBut then kills 5, 4, 3, 1 and 0 in that order,
        // giving places 6, 5, 4, 3 and 2, and survivor 2 takes place 1.
        Assert.Equal(new[] { 2, 3, 1, 4, 5, 6, 7, 8 }, Enumerable.Range(0, 8).Select(i => TopPlayersController.Instance.GetDataPlayerByIndex(i).FinalNumber));
        // When one mouse is left, border control and generators switch off, the cats are cleared
        // and GameEnd is set.
        Assert.False(GameController.Instance.ControlSizeBorders);
        Assert.False(GameController.Instance.Generators);
        Assert.Empty(game.Cats.Cast<Transform>());
        Assert.True(Player.Instance.GameEnd);
    }

    [Fact]
    public void LeaderboardCrossesTheWireWhole()
    {
        Game();
        TopPlayersController.Instance.OnLevelUp(3001, 2.5f);
        // The state is written to a writing PhotonStream and turned into bytes with Protocol.
        // After that, a kill and a death change row 2 in memory. Reading the bytes back must
        // restore the row exactly and fire exactly one change.
        var writer = new PhotonStream(true, null);
        TopPlayersController.Instance.OnPhotonSerializeView(writer, new PhotonMessageInfo());
        var wire = Protocol.Serialize(writer.ToArray());
        var sent = TopPlayersController.Instance.GetDataPlayerByIndex(2);
        TopPlayersController.Instance.OnKilledEnemy(3001);
        TopPlayersController.Instance.OnMouseDead(3001);
        var changes = 0;
        TopPlayersController.Instance.AddOnChangedValues(() => changes++);

        TopPlayersController.Instance.OnPhotonSerializeView(new PhotonStream(false, (object[])Protocol.Deserialize(wire)), new PhotonMessageInfo());

        Assert.Equal(sent, TopPlayersController.Instance.GetDataPlayerByIndex(2));
        Assert.Equal(1, changes);
        // Protocol must reject a Vector3 array.
        Assert.Throws<System.NotSupportedException>(() => Protocol.Serialize(new[] { Vector3.one }));
    }

    [Fact]
    public void ViewShowsTheTopThreeByScaleMyRowAndMyKills()
    {
        var game = Game();
        TopPlayersController.Instance.OnLevelUp(game.Mice[4].ViewID, 3);
        TopPlayersController.Instance.OnLevelUp(game.Mice[0].ViewID, 1.44f);
        TopPlayersController.Instance.OnLevelUp(game.Mice[6].ViewID, 2.46f);
        game.Kill(0, 7);
        Build.Run(0.1f);

        // The top three are ordered by scale, and scales are shown to one decimal (2.46 becomes
        // 2.5, 1.44 becomes 1.4). The player is mouse 0, so its own row is the 1.4 one, and its
        // single kill shows in Kills.
        Assert.Equal(new[] { "Bot 5 | 3", "Bot 7 | 2.5", "Player | 1.4" }, game.Top.Select(Build.Texts));
        Assert.Equal("Player | 1.4", Build.Texts(game.Me));
        Assert.Equal("1", game.Kills.text);
    }

    [Fact]
    public void VictoryShowsTheTableAndMySummaryThenTheButtonGoesToTheLobby()
    {
        var game = Game();
        // One cheese and two boosters are eaten, then one second passes. These produce the
        // CheeseCollected 1, BoostersCollected 2 and DurationGame 1 events, and AllDieBut adds
        // MiceKilled 7.
        Player.Instance.OnEatenCheese();
        Player.Instance.OnEatenAcceleration();
        Player.Instance.OnEatenInvulnerability();
        Build.Run(1);

        AllDieBut(game, 0);

        Assert.Equal("1 | Player | 1 | 2 | Bot 2 | 1 | 3 | Bot 3 | 1 | 4 | Bot 4 | 1 | 5 | Bot 5 | 1 | 6 | Bot 6 | 1 | 7 | Bot 7 | 1 | You win", Build.Texts(game.End));
        Assert.Equal("You win | 1 | Player | 1 | 2 | 7", Build.Texts(game.Summary));
        Assert.Equal(new[] { "Main:Lobby:StartGame", "Main:Room:EndGame", "Main:Room:EndGame:CheeseCollected = 1", "Main:Room:EndGame:BoostersCollected = 2",
            "Main:Room:EndGame:DurationGame = 1", "Main:Room:EndGame:MiceKilled = 7" }, GameAnalyticsSDK.GameAnalytics.SentEvents);

        // The summary button must take the player back to the lobby.
        game.Summary.OnClickButtonToLobby();
        Host.Step(1 / 30f);
        Assert.Contains("Scene loaded: Lobby", Log);
    }

    [Fact]
    public void EndTableIsAWindowOfSevenRoundMeWithTheLoseTitles()
    {
        var game = Game();
        // The player dies first and so places 8th. The seven-row table then covers places 2 to 8
        // so that the player's row is the last one.
        game.Kill(1, 0);

        AllDieBut(game, 1);

        Assert.Equal(new[] { "2", "3", "4", "5", "6", "7", "8" }, game.Table.Select(r => Build.Texts(r).Split(" | ")[0]));
        Assert.StartsWith("8 | Player", Build.Texts(game.Table[6]));
        Assert.EndsWith("You lose", Build.Texts(game.End));
        Assert.StartsWith("You lose | 8 | Player", Build.Texts(game.Summary));
    }

    [Fact]
    public void MatchOfTwoFillsTwoRowsAndEndsWithATableOfTwo()
    {
        var match = Match();
        match.Lobby.Lobby.ConnectToRoom();
        Host.Step(1 / 30f);
        var game = match.Game;
        // Only two mice are registered, and the player is bound to mouse 0. The third table row
        // must stay blank.
        Player.Instance.SetViewIdMouse(game.Mice[0].ViewID);
        TopPlayersController.Instance.OnAddMouseToGame(game.Mice[0].ViewID, "Player", Color.white);
        TopPlayersController.Instance.OnAddMouseToGame(game.Mice[1].ViewID, "Bot 2", Color.white);
        Host.Step(1 / 30f);

        game.Kill(0, 1);
        Build.Run(0.5f);

        Assert.Equal("1", game.Kills.text);
        Assert.Equal(new[] { "1 | Player | 1", "2 | Bot 2 | 1", " |  | " }, game.Table.Take(3).Select(Build.Texts));
    }

    [Fact]
    public void GameEndOfflineGoesStraightToTheLobby()
    {
        Game();
        // Offline, OnGameEnd goes straight to the lobby and sends no EndGame event.
        PhotonNetwork.Disconnect();

        NetworkManager.Instance.OnGameEnd();
        Host.Step(1 / 30f);

        Assert.Contains("Scene loaded: Lobby", Log);
        Assert.DoesNotContain("Main:Room:EndGame", GameAnalyticsSDK.GameAnalytics.SentEvents);
    }

    [Fact]
    public void TimerShowsMinutesAndSeconds()
    {
        var text = Build.Ui<Text>("Timer", null);
        Build.Live<GameTimerController>("GameTimer", "_timerText", text);

        // At 65.4 s the timer shows "01:05", with the fraction dropped.
        Host.Step(65.4f);

        Assert.Equal("01:05", text.text);
    }

    [Fact]
    public void EffectsLastTheirRealTimeAndStackedOnesAreUndone()
    {
        var mouse = Build.Live<Mouse>("Mouse");
        var ended = 0;
        // The ended counter counts finished callbacks: three have run after 1.5 s, and the fourth
        // has run by 2.5 s, when bonus speed is back to 0.
        EffectStatuses.SetEffectStatus(mouse, EffectStatusType.Acceleration, 1, 1.5f, () => ended++);
        EffectStatuses.SetEffectStatus(mouse, EffectStatusType.Acceleration, 2, 1.5f, () => ended++);
        EffectStatuses.SetEffectStatus(mouse, EffectStatusType.IncreaseGrowth, 1, 0.5f, () => ended++);
        EffectStatuses.SetEffectStatus(mouse, EffectStatusType.Invulnerability, 1, 0, () => ended++);
        Assert.Equal((4f, 1f, true), (mouse.BonusMoveSpeed, mouse.GrowthRate, mouse.Invulnerable));

        Host.Step(1.5f);
        Assert.Equal((2f, 2f, false, 3), (mouse.BonusMoveSpeed, mouse.GrowthRate, mouse.Invulnerable, ended));

        Host.Step(1);
        Assert.Equal((0f, 4), (mouse.BonusMoveSpeed, ended));
    }

    [Fact]
    public void BoosterTimersShowOnlyMineAndEmptyOverTheirTime()
    {
        var game = Game();
        // A booster on mouse 1 adds no timer, because only mouse 0's boosters get a 64 by 64 timer
        // image.
        BustersControllerView.Instance.Add(game.Mice[1], new Invulnerability(), 2);
        BustersControllerView.Instance.Add(game.Mice[0], new IncreaseGrowth(), 2);
        var images = game.Busters.Cast<Transform>().Single().Cast<Transform>().Select(t => t.GetComponent<Image>()).ToArray();
        Assert.True(images[0].gameObject.activeSelf);
        Assert.Equal(new Vector2(64, 64), ((RectTransform)images[0].transform).sizeDelta);

        Build.Run(0.5f);
        // Half a second into a 2-second booster, the fill is 1 - 0.5 / 2 = 0.75.
        Assert.Equal(0.75f, images[1].fillAmount, 2);

        // About 2.1 s after the boosters were added, the timer container is empty.
        Build.Run(1.6f);
        Assert.Empty(game.Busters.Cast<Transform>());
    }

    [Fact]
    public void ColourIsSixteenBytesOfRGBA()
    {
        var buffer = new StreamBuffer();
        // Serialize reports 16 bytes written, and reading back from position 0 must return the
        // same colour.
        Assert.Equal(16, NetworkSerializeColor.Serialize(buffer, new Color(0.25f, 0.5f, 0.75f, 1)));
        Assert.Equal(new byte[] { 0x3E, 0x80, 0, 0, 0x3F, 0, 0, 0, 0x3F, 0x40, 0, 0, 0x3F, 0x80, 0, 0 }, buffer.ToArray());

        buffer.Position = 0;
        Assert.Equal(new Color(0.25f, 0.5f, 0.75f, 1), NetworkSerializeColor.Deserialize(buffer, 16));
    }
}
