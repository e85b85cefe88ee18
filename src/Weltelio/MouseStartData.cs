/*
 * Holds the starting position and color for a mouse.
 */
using UnityEngine;
using ExitGames.Client.Photon;
using Photon.Realtime;

namespace Weltelio
{
	public class MouseStartData
	{
		public Vector3 Position;
		public Color Color;
	}
}
