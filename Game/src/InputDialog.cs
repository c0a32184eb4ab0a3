/*
 * Keeps one text-entry AlertView at a time in static fields. Show stores the completion callback
 * and creates the view. Dismiss hands the entered text to that callback once the view reports
 * done, then drops the view.
 */
using System;
using UnityEngine;

public class InputDialog
{
    public static int ModeText = 1;
    public static int ModeNumeric = 2;
    private static AlertView alertView;
    public static int dialogMode;
    private static ButtonInfo callback;

    public static void Show(string message, int mode, string text, ButtonInfo onDone)
    {
        // A later Show replaces both the callback and the view, so the earlier dialog's text is
        // never delivered.
        InputDialog.callback = onDone;
        // Mode 0 and ModeNumeric use Stage.First; ModeText and any other value use Stage.Second.
        Stage stage = (mode == 0 || mode == InputDialog.ModeNumeric) ? Stage.First : Stage.Second;
        AlertView.xa = false;
        InputDialog.alertView = AlertView.Create(text, stage, false, false, mode == InputDialog.ModeNumeric, false, message);
    }

    public static void Dismiss()
    {
        try
        {
            if (InputDialog.alertView == null)
                return;
            // Until done is set nothing changes, so the call can be repeated until the view
            // finishes.
            if (InputDialog.alertView.done)
            {
                if (InputDialog.callback != null)
                    InputDialog.callback.Perform(InputDialog.alertView.text);
                InputDialog.alertView.text = string.Empty;
                InputDialog.alertView = null;
            }
        }
        catch (Exception ex)
        {
            // Dropping the view makes later calls return at the null check; the stored callback is
            // kept.
            InputDialog.alertView = null;
            Logger.Error(ex.ToString());
        }
    }
}
