// Stand-in for the ad service: it has no video to show, so a rewarded video ends at once.
using System;
using UnityEngine;

namespace Weltelio
{
    public class AdvertisingManager
    {
        public static AdvertisingManager Instance { get; } = new AdvertisingManager();

        public void ShowRewardedVideo(Action onEnd)
        {
            Debug.Log("AdvertisingManager: no video to show");
            onEnd?.Invoke();
        }
    }
}
