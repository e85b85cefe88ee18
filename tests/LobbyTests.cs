/*
 * Tests the lobby scene end to end. Each test calls Match() to bring the lobby up, then drives
 * Photon connection changes, time steps and UI calls, and asserts on client state, the shared Log
 * list, console Output text, PlayerPrefs and sent analytics events. Host.Step and Build.Run move
 * time forward, so checks placed between them separate what happens at once from what happens
 * after a delay. Some tests rely on the first two Log entries being the connection pair that
 * Match() produces.
 */
using System.Linq;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using Weltelio;
using Xunit;

public class LobbyTests : SceneTest
{
    [Fact]
    public void NetworkManagerSignsInWithTheDeviceAndConnects()
    {
        // Match() alone must leave the client on the master server with scene sync on, and the
        // user id taken from the device identifier.
        Match();

        Assert.Equal(ClientState.ConnectedToMasterServer, PhotonNetwork.NetworkClientState);
        Assert.True(PhotonNetwork.AutomaticallySyncScene);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, User.Id);
        Assert.Contains("NetworkManager: connected event", Log);
    }

    [Fact]
    public void SupportLoggerLogsTheConnectionCallbacks()
    {
        Match();
        // The disconnect needs one step before the OnDisconnected callback line shows up in
        // Output.
        PhotonNetwork.Disconnect();
        Host.Step(1 / 30f);

        Assert.Contains("SupportLogger OnConnectedToMaster()", Output.ToString());
        Assert.Contains("SupportLogger OnDisconnected(DisconnectByClientLogic)", Output.ToString());
    }

    [Fact]
    public void TimeoutRejoinsAtOnceAndOtherDropsGoThroughTheRetryLoop()
    {
        Match();
        // A client timeout must reconnect without the retry coroutine, so no "ReconnectIe" text
        // may appear. Any other cause goes through the loop and prints the "ReconnectIe 2-2"
        // marker.
        PhotonNetwork.DropConnection(DisconnectCause.ClientTimeout);
        Build.Run(0.1f);
        Assert.True(PhotonNetwork.IsConnected);
        Assert.DoesNotContain("ReconnectIe", Output.ToString());

        PhotonNetwork.DropConnection(DisconnectCause.ExceptionOnConnect);
        Build.Run(0.1f);
        Assert.True(PhotonNetwork.IsConnected);
        Assert.Contains("ReconnectIe 2-2", Output.ToString());
    }

    [Fact]
    public void DropsWhileRetryingLeaveOneRetryLoop()
    {
        Match();
        // The three drops come one step apart, while a retry is still pending. The 6-second run
        // lets the retries finish, and exactly one "ReconnectIe 1" line shows that later drops
        // joined the running loop and did not start new ones.
        for (var i = 0; i < 3; i++)
        {
            PhotonNetwork.DropConnection(DisconnectCause.ExceptionOnConnect);
            Host.Step(1 / 30f);
        }
        Build.Run(6);

        Assert.True(PhotonNetwork.IsConnected);
        Assert.Single(Output.ToString().Split('\n'), l => l.Trim() == "ReconnectIe 1");
    }

    [Fact]
    public void TimeoutBeforeAnyConnectionFallsBackToConnecting()
    {
        // The drop comes before Match(), so no connection was ever made. The test expects the
        // "3-1" path to connect anyway.
        PhotonNetwork.DropConnection(DisconnectCause.ServerTimeout);
        Match();

        Assert.True(PhotonNetwork.IsConnected);
        Assert.Contains("ReconnectIe 3-1", Output.ToString());
    }

    [Fact]
    public void LobbyFollowsTheConnectionThroughPauseAndResume()
    {
        Match();
        Assert.Equal(new[] { "NetworkManager: connected event", "Lobby: connected" }, Log);

        // Pausing starts a disconnect at once, and the lobby logs it in the same call.
        Host.SendApplicationPause(true);
        Assert.Equal(ClientState.Disconnecting, PhotonNetwork.NetworkClientState);
        Assert.Equal("Lobby: disconnected", Log.Last());

        // After resuming, a reconnect within 0.1 s logs connected again, and the count of 2 shows
        // one entry per connection.
        Host.SendApplicationPause(false);
        Build.Run(0.1f);
        Assert.Equal("Lobby: connected", Log.Last());
        Assert.Equal(2, Log.Count(l => l == "Lobby: connected"));
    }

    [Fact]
    public void LobbyTogglesShowAndKeepTheSettings()
    {
        // SoundEnabled is stored before the lobby loads so that the toggle reads it. Vibration is
        // not set here and starts on.
        PlayerPrefs.SetInt("SoundEnabled", 0);
        var lobby = Match().Lobby;
        Assert.False(lobby.Sound.IsOn);
        Assert.True(lobby.Vibration.IsOn);

        // Flipping the toggles writes straight through to PlayerSettings.Instance.
        lobby.Vibration.IsOn = false;
        lobby.Sound.IsOn = true;

        Assert.False(PlayerSettings.Instance.VibrationEnabled);
        Assert.True(PlayerSettings.Instance.SoundEnabled);
    }

    [Fact]
    public void ConnectToRoomLoadsTheGameOnlyOnline()
    {
        var lobby = Match().Lobby;
        // Loading is hidden first so that the check below proves ConnectToRoom did not show it
        // while offline.
        lobby.Loading.SetActive(false);
        PhotonNetwork.Disconnect();
        lobby.Lobby.ConnectToRoom();
        Host.Step(1 / 30f);
        Assert.False(lobby.Loading.activeSelf);
        Assert.DoesNotContain("Scene loaded: Game", Log);

        // Once reconnected, ConnectToRoom shows Loading at once, loads Game one step later and
        // sends exactly one StartGame event.
        Build.Run(0.1f);
        lobby.Lobby.ConnectToRoom();
        Assert.True(lobby.Loading.activeSelf);
        Host.Step(1 / 30f);
        Assert.Equal("Scene loaded: Game", Log.Last());
        Assert.Equal(new[] { "Main:Lobby:StartGame" }, GameAnalyticsSDK.GameAnalytics.SentEvents);
    }

    [Fact]
    public void ShowHelpStartsTheGameAfterThreeSeconds()
    {
        var lobby = Match().Lobby.Lobby;
        // The advert end line is already in Output right after the call. Log.Skip(2) skips the
        // connection pair.
        lobby.ShowAdvertRewardedVideo();
        lobby.ShowHelp();
        lobby.HideHelp();
        Assert.Contains("=== Advert End!", Output.ToString());
        Assert.Equal(new[] { "Lobby: help shown", "Lobby: help hidden" }, Log.Skip(2));

        // The game starts 3 seconds after help is shown: not yet at 2.9 s, but by 3.1 s.
        Build.Run(2.9f);
        Assert.DoesNotContain("Scene loaded: Game", Log);
        Build.Run(0.2f);
        Assert.Equal("Scene loaded: Game", Log.Last());
    }

    [Fact]
    public void PlayerNameIsSavedAsEditedAndIsPlayerWhenEmpty()
    {
        var match = Match();
        // With no saved name, both the field and PlayerPrefs hold "Player".
        Assert.Equal("Player", match.Lobby.PlayerName.text);
        Assert.Equal("Player", PlayerPrefs.GetString("PlayerName"));

        match.Lobby.PlayerName.text = "Mira";
        match.Lobby.NameController.OnChangePlayerName();
        // Reloading Lobby and stepping once makes the field show the saved name again.
        SceneManager.LoadScene("Lobby");
        Host.Step(1 / 30f);
        Assert.Equal("Mira", match.Lobby.PlayerName.text);

        // An empty name is saved as empty, but on the next load the field falls back to "Player".
        match.Lobby.PlayerName.text = "";
        match.Lobby.NameController.OnChangePlayerName();
        Assert.Equal("", PlayerPrefs.GetString("PlayerName"));
        SceneManager.LoadScene("Lobby");
        Host.Step(1 / 30f);
        Assert.Equal("Player", match.Lobby.PlayerName.text);
    }

    [Fact]
    public void LoadSceneLoadsItsScene()
    {
        var match = Match();
        // A LoadScene whose _name is "Game" is run directly, outside the lobby flow.
        Build.Live<LoadScene>("Loader", "_name", "Game").Run();
        Host.Step(1 / 30f);

        Assert.Equal("Scene loaded: Game", Log.Last());
        Assert.NotNull(match.Game);
    }
}
