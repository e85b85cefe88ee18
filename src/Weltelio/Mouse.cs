/*
 * Holds a mouse's movement bonus, its growth rate and a count of running invulnerability effects.
 * Growth rate starts at its base value in Awake, and the setters overwrite values outright.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Weltelio
{
    /// <summary>
    /// A player's mouse: its speeds, its growth rate and its invulnerability, which boosters change.
    /// </summary>
    public class Mouse : MonoBehaviour
    {
        [Header("Settable fields")]
        [SerializeField] private float _baseMoveSpeed = 4;
        [SerializeField] private float _baseGrowthRate = 2;

        [Header("Debug fields")]
        [SerializeField] private float _bonusMoveSpeed;
        [SerializeField] private float _growthRate;
        [SerializeField] private int _amountInvulnerability;

        private void Awake()
        {
            _growthRate = _baseGrowthRate;
        }

        public float BaseMoveSpeed => _baseMoveSpeed;
        public float BaseGrowthRate => _baseGrowthRate;
        public float BonusMoveSpeed => _bonusMoveSpeed;
        public float GrowthRate => _growthRate;

        /// <summary>
        /// True while any invulnerability effect lasts.
        /// </summary>
        public bool Invulnerable => _amountInvulnerability > 0;

        public void SetBonusMoveSpeed(float value)
        {
            _bonusMoveSpeed = value;
        }

        public void SetGrowthRate(float value)
        {
            _growthRate = value;
        }

        public void SetInvulnerability(float duration, Action onEndEffect)
        {
            // Each call runs its own coroutine, so effects stack. With calls at 0 s and 2 s
            // lasting 3 s each, the count goes to 1, then 2, back to 1 at 3 s and 0 at 5 s, when
            // Invulnerable turns false.
            StartCoroutine(InvulnerabilityIe(duration, onEndEffect));
        }

        private IEnumerator InvulnerabilityIe(float duration, Action onEndEffect)
        {
            _amountInvulnerability++;

            // The wait uses real time, so it ignores Time.timeScale.
            yield return new WaitForSecondsRealtime(duration);

            _amountInvulnerability--;
            onEndEffect?.Invoke();
        }
    }
}
