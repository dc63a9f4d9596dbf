/*
 * Holds shared fullscreen state and a resolution-change callback for header panels.
 */
using UnityEngine;
using System;

public class MinimizeAndClosePanelController : SingletonMonoBehaviour<MinimizeAndClosePanelController>
{
    public Action OnScreenResolutionChanged;
    public bool isFullScreen = true;
}
