/*
 * Picks the demo from the arguments. For the fog demo, it steps the world ten times by one second,
 * printing the enemy's visibility and the fog map after each step.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: `fog` (add `advance` for line of sight) or `match`.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // "match" must be the first argument, while "advance" is found anywhere in the list.
        if (args.Length > 0 && args[0] == "match")
        {
            MatchScenes.Run();
            return;
        }

        var viewType = Array.IndexOf(args, "advance") >= 0 ? Map.viewType.advance : Map.viewType.simple;
        var scene = FogScene.Create(viewType);

        var camera = Build.Object("Camera", new Vector3(0, 0, -10));
        var eye = Build.Add<Camera>(camera);
        camera.SetActive(true);
        var label = new GameObject("Label", typeof(RectTransform)).transform as RectTransform;
        label.sizeDelta = new Vector2(4, 2);
        Console.WriteLine($"Fog of war, {viewType}: '.' seen, '~' fog, '#' obstacle");
        Console.WriteLine($"The camera sees {label.CountCornersVisibleFrom(eye)} corners of the label");

        for (var second = 1; second <= 10; second++)
        {
            Build.Run(1);
            if (second == 1)
            {
                // The matrix is read only after the first step. The printed form uses m12 because
                // world z maps to the fog's second coordinate.
                var matrix = scene.FogMaterial.GetMatrix("_WorldToFogWar");
                Console.WriteLine($"World to fog: x * {matrix.m00} + {matrix.m03}, z * {matrix.m12} + {matrix.m13}");
            }
            Console.WriteLine($"t = {second} s, enemy shown: {scene.Enemy.enabled}");
            Console.Write(FogScene.Draw());
        }
    }
}
