/*
 * Builds the lobby's objects: the network manager, the LobbyManager with two toggles and logged
 * events, the name field, the settings and analytics singletons, and the loading screen. Each
 * event is built from log and a fixed message, so the run's output can show which one fired.
 */
using System;
using DoozyUI;
using UnityEngine;
using UnityEngine.UI;
using Weltelio;

/// <summary>
/// The "Lobby" scene: the connection, the lobby with its toggles and events, the player's name,
/// settings, analytics and the loading screen.
/// </summary>
public class LobbyScene
{
    public LobbyManager Lobby;
    public UIToggle Vibration;
    public UIToggle Sound;
    public InputField PlayerName;
    public PlayerNameController NameController;
    public GameObject Loading;

    public static LobbyScene Create(Action<string> log)
    {
        var scene = new LobbyScene();
        Build.Live<NetworkManager>("NetworkManager", "_onConnected", Build.Event(log, "NetworkManager: connected event"));
        Build.Live<NetworkSupportLogger>("SupportLogger");

        var lobby = Build.Object("LobbyManager");
        scene.Vibration = Toggle("Vibration", lobby.transform);
        scene.Sound = Toggle("Sound", lobby.transform);
        // The toggles exist before LobbyManager is added, because its fields refer to them.
        scene.Lobby = Build.Add<LobbyManager>(lobby,
            "_onConnected", Build.Event(log, "Lobby: connected"),
            "_onDisconnected", Build.Event(log, "Lobby: disconnected"),
            "_onShowHelp", Build.Event(log, "Lobby: help shown"),
            "_onHideHelp", Build.Event(log, "Lobby: help hidden"),
            "_vibrationToggle", scene.Vibration,
            "_soundToggle", scene.Sound);
        lobby.SetActive(true);

        var playerName = Build.Object("PlayerName");
        scene.PlayerName = Build.Add<InputField>(playerName);
        // The controller gets the input field it works with; MatchScenes prints that field's text
        // after the first run.
        scene.NameController = Build.Add<PlayerNameController>(playerName, "_playerNameInputField", scene.PlayerName);
        playerName.SetActive(true);

        Build.Live<PlayerSettings>("PlayerSettings");
        Build.Live<GameAnalyticsManager>("GameAnalytics");
        scene.Loading = Build.Live<LoadingScreen>("LoadingScreen").gameObject;
        scene.Loading.AddComponent<UIElement>();
        return scene;
    }

    private static UIToggle Toggle(string name, Transform parent)
    {
        // The Unity Toggle is switched on before UIToggle is added. This matches PlayerSettings,
        // where both settings are on until set.
        var toggle = Build.Ui<Toggle>(name, parent);
        toggle.isOn = true;
        return toggle.gameObject.AddComponent<UIToggle>();
    }
}
