/*
 * Applies timed status effects to a Mouse. SetEffectStatus dispatches on the effect type, and any
 * type without a case does nothing and never calls onEndEffect. Acceleration and growth run as
 * coroutines hosted on the mouse itself. Each one adds a bonus derived from the base value, waits
 * in real time, then removes that same amount and invokes the callback. Invulnerability is handed
 * to the mouse together with the duration and callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Weltelio
{
    public class EffectStatuses : MonoBehaviour
    {
        public static void SetEffectStatus(Mouse mouse, EffectStatusType effectStatusType, float duration, float value, Action onEndEffect)
        {
            switch (effectStatusType)
            {
                case EffectStatusType.Acceleration:

                    SetAcceleration(mouse, duration, value, onEndEffect);
                    break;
                case EffectStatusType.IncreaseGrowth:

                    SetIncreaseGrowth(mouse, duration, value, onEndEffect);
                    break;
                case EffectStatusType.Invulnerability:

                    SetInvulnerability(mouse, duration, onEndEffect);
                    break;
            }
        }

        private static void SetAcceleration(Mouse mouse, float duration, float coefficient, Action onEndEffect)
        {
            // The coroutine runs on the mouse, so it stops if the mouse's GameObject is
            // deactivated or destroyed; the bonus then stays applied and onEndEffect is not
            // called.
            mouse.StartCoroutine(AccelerationIE(mouse, duration, coefficient, onEndEffect));
        }

        private static IEnumerator AccelerationIE(Mouse mouse, float duration, float coefficient, Action onEndEffect)
        {
            // Example: base speed 4 and coefficient 1.5 give 4*1.5-4 = 2. Removing exactly this
            // delta later, instead of resetting the bonus, lets overlapping effects stack and
            // unwind independently.
            var addedValue = (mouse.BaseMoveSpeed * coefficient) - mouse.BaseMoveSpeed;
            mouse.SetBonusMoveSpeed(mouse.BonusMoveSpeed + addedValue);

            // A real-time wait is not affected by Time.timeScale.
            yield return new WaitForSecondsRealtime(duration);

            mouse.SetBonusMoveSpeed(mouse.BonusMoveSpeed - addedValue);

            onEndEffect?.Invoke();
        }

        private static void SetIncreaseGrowth(Mouse mouse, float duration, float coefficient, Action onEndEffect)
        {
            mouse.StartCoroutine(IncreaseGrowthIE(mouse, duration, coefficient, onEndEffect));
        }

        private static IEnumerator IncreaseGrowthIE(Mouse mouse, float duration, float coefficient, Action onEndEffect)
        {
            // Same delta scheme as acceleration: base rate 2 and coefficient 3 add 4 to the
            // current rate.
            var addedValue = (mouse.BaseGrowthRate * coefficient) - mouse.BaseGrowthRate;
            mouse.SetGrowthRate(mouse.GrowthRate + addedValue);

            yield return new WaitForSecondsRealtime(duration);

            mouse.SetGrowthRate(mouse.GrowthRate - addedValue);

            onEndEffect?.Invoke();
        }

        private static void SetInvulnerability(Mouse mouse, float duration, Action onEndEffect)
        {
            mouse.SetInvulnerability(duration, onEndEffect);
        }
    }
}
