/*
 * A value type, so an entry returned by TopPlayersController is a copy. Changing its fields does
 * not change the controller's arrays.
 */
using UnityEngine;

namespace Weltelio
{
    /// <summary>
    /// One leaderboard entry: slot i of each of TopPlayersController's parallel arrays.
    /// </summary>
    public struct TopPlayerData
    {
        public int ViewId;
        public string Name;
        public int Kills;
        public Color Color;
        public float Scale;
        public bool Dead;
        public int FinalNumber;

        public TopPlayerData(int viewId, string name, int kills, Color color, float scale, bool dead, int finalNumber)
        {
            ViewId = viewId;
            Name = name;
            Kills = kills;
            Color = color;
            Scale = scale;
            Dead = dead;
            FinalNumber = finalNumber;
        }
    }
}
