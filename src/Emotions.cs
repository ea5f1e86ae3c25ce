/*
 * Two parallel enums that list the same eleven emotion names, one for evocations and one for mixer
 * groups.
 */
using UnityEngine;

public static class Emotions
{
    public enum Evoke { Danger, Mystery, Precision, Confusion, Sturdiness, Excitement, Power, Pain, Comfort, Relief, Electricity };

    public enum EmotionMixerGroup { Danger, Mystery, Precision, Confusion, Sturdiness, Excitement, Power, Pain, Comfort, Relief, Electricity };
}
