/*
 * Draws a custom title bar for a Windows build, with buttons to minimize, close, switch to
 * fullscreen, or switch to a borderless window. It also lets the player drag the window by a
 * chosen area. Native user32 calls handle minimizing, dragging and border removal, while Unity's
 * Screen API changes the resolution. Each mode switch stores the new mode in the
 * MinimizeAndClosePanelController singleton and raises its OnScreenResolutionChanged callback.
 * This panel listens to that callback so that only the button for the other mode is shown. Awake
 * finishes by entering fullscreen.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WindowHeaderPanel : MonoBehaviour
{
    [Header("Windows Magic Numbers")]
    // Windows API constants
    private const int SW_MINIMIZE = 6;
    private const int WM_NCLBUTTONDOWN = 0xA1;
    private const int HT_CAPTION = 0x2;
    private const int GWL_STYLE = -16;
    private const uint WS_CAPTION = 0x00C00000;
    private const uint SWP_FRAMECHANGED = 0x20;
    private const uint SWP_NOMOVE = 0x0002;
    private const uint SWP_NOSIZE = 0x0001;

    [Header("Windowed Resolution")]
    public int windowedWidth = 1280;
    public int windowedHeight = 720;

    [Header("Buttons")]
    public Button minimizeButton;
    public Button closeButton;
    public Button fullscreenButton;
    public Button windowedScreenButton;

    [Header("Others")]
    public GameObject draggableArea;

    [DllImport("user32.dll")]
    private static extern IntPtr GetActiveWindow();

    [DllImport("user32.dll")]
    private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll")]
    private static extern int SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

    [DllImport("user32.dll")]
    private static extern uint GetWindowLong(IntPtr hWnd, int nIndex);

    [DllImport("user32.dll")]
    private static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

    [DllImport("user32.dll")]
    private static extern bool ReleaseCapture();

    [DllImport("user32.dll")]
    private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

    void Awake()
    {
        // The subscription is made before SetFullscreen runs at the end of Awake, so the callback
        // delegate is not null when that call invokes it. The singleton instance must therefore
        // already exist during this Awake.
        MinimizeAndClosePanelController.instance.OnScreenResolutionChanged += UpdateOnScreenResolutionChanged;
        minimizeButton.onClick.AddListener(MinimizeWindow);
        closeButton.onClick.AddListener(CloseWindow);
        fullscreenButton.onClick.AddListener(() => SetFullscreen());
        windowedScreenButton.onClick.AddListener(() => SetWindowed());
        // Add EventTrigger to DraggableArea
        if (draggableArea != null)
        {
            // Try to get an EventTrigger on draggableArea
            var trigger = draggableArea.GetComponent<EventTrigger>();
            if (trigger == null)
            {
                // If the trigger does not exist, create a new one and attach it
                trigger = draggableArea.AddComponent<EventTrigger>();
            }

            // A PointerDown entry is added to the existing trigger list, so entries already on the
            // object are kept.
            EventTrigger.Entry entry = new EventTrigger.Entry
            {
                eventID = EventTriggerType.PointerDown
            };
            entry.callback.AddListener((data) => { DragWindow(); });
            trigger.triggers.Add(entry);
        }

        SetFullscreen();
    }

    public void MinimizeWindow()
    {
        ShowWindow(GetActiveWindow(), SW_MINIMIZE);
    }

    public void CloseWindow()
    {
        Application.Quit();
        
    }

    public void DragWindow()
    {
        // Unity's mouse capture is released first, so Windows can take the mouse. A non-client
        // left-button-down on the caption then makes Windows run its own window-move loop.
        ReleaseCapture();
        SendMessage(GetActiveWindow(), WM_NCLBUTTONDOWN, HT_CAPTION, 0);
    }
    
    public void SetWindowed()
    {
        Screen.SetResolution(windowedWidth, windowedHeight, FullScreenMode.Windowed);
        // Invoke finds the method by its name string, so renaming RemoveWindowBorder would quietly
        // stop the border from being removed.
        Invoke("RemoveWindowBorder", 0.1f); // Small delay to ensure resolution changes first
        MinimizeAndClosePanelController.instance.isFullScreen = false;
        MinimizeAndClosePanelController.instance.OnScreenResolutionChanged();
        
    }

    public void SetFullscreen()
    {
        // While the game is windowed, Screen.currentResolution gives the desktop resolution, which
        // becomes the fullscreen size.
        Resolution maxRes = Screen.currentResolution;
        Screen.SetResolution(maxRes.width, maxRes.height, FullScreenMode.ExclusiveFullScreen);
        MinimizeAndClosePanelController.instance.isFullScreen = true;
        MinimizeAndClosePanelController.instance.OnScreenResolutionChanged();
    }

    private void RemoveWindowBorder()
    {
        IntPtr window = GetActiveWindow();
        // The WS_CAPTION bits are cleared from the current style, and all other style bits are
        // kept.
        SetWindowLong(window, GWL_STYLE, GetWindowLong(window, GWL_STYLE) & ~WS_CAPTION);
        // SWP_FRAMECHANGED makes Windows redraw the frame with the new style. NOMOVE and NOSIZE
        // keep the position and size, so the zero coordinates are ignored.
        SetWindowPos(window, 0, 0, 0, 0, 0, SWP_FRAMECHANGED | SWP_NOMOVE | SWP_NOSIZE);
    }

    public void UpdateOnScreenResolutionChanged()
    {
        // Only the button for switching to the other mode is shown, based on the flag the setters
        // wrote just before raising the callback.
        if (MinimizeAndClosePanelController.instance.isFullScreen)
        {
            windowedScreenButton.gameObject.SetActive(true);
            fullscreenButton.gameObject.SetActive(false);
        }
        else
        {
            fullscreenButton.gameObject.SetActive(true);
            windowedScreenButton.gameObject.SetActive(false);
        }
    }
}
