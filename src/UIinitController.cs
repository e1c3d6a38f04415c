using UnityEngine;

/// <summary>
/// Finishes the menu's start-up once ModeUIcontroller has read the saved data.
/// </summary>
public class UIinitController : MonoInstance<UIinitController>
{
    /// <summary>
    /// Binds the buttons of both controllers (once), takes the loading screen away, shows the
    /// first screen (ModeUIcontroller.showUI: the main menu, or the screen the last game was
    /// started from) and starts the menu music.
    /// </summary>
    public void StartInitBtn()
    {
        ModeUIcontroller.instance.InitBtn();
        popupUIController.instance.initBtn();
        ModeUIcontroller.instance.loadingUI.SetActiveRecursively(false);
        ModeUIcontroller.instance.firstshowUI(ModeUIcontroller.showUI);
        MonoInstance<AudioController>.instance.play(AudioType.UI_MENU);
    }
}
