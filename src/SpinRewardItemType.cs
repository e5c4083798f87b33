/*
 * Spin reward kinds: gem, box, rare box, random or empty.
 */
using System;

public enum SpinRewardItemType {
    Gem,
    Box,
    RareBox,
    Random,
    Empty,
}
