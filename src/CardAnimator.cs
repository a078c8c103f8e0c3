/*
 * Turns its object toward a target rotation each frame at 360 degrees per second divided by the
 * saved waitTimeMultiplier, and drops the target once the rotation matches exactly.
 */
using Assets.scripts.bl.core;
using UnityEngine;

public class CardAnimator : MonoBehaviour
{
    private Transform _endTransform;
    private float _speedTransform;
    private float _waitTimeMultiplier;
    public Card Card { get; private set; }

    private void Start()
    {
        _waitTimeMultiplier = PlayerPrefs.GetFloat("waitTimeMultiplier", 1f);
    }

    private void Update()
    {
        if (_endTransform != null)
        {
            var step = _speedTransform*Time.deltaTime;
            transform.rotation = Quaternion.RotateTowards(transform.rotation, _endTransform.rotation, step);

            if (transform.rotation == _endTransform.rotation)
                _endTransform = null;
        }
    }

    public void SetAnimation(Transform end)
    {
        _endTransform = end;
        // Example: a multiplier of 2 gives 180 degrees per second, so a 90-degree turn takes half
        // a second; Start must have loaded the multiplier first.
        _speedTransform = 360f/_waitTimeMultiplier;
    }
}
