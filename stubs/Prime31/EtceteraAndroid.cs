// Stand-in for the Prime31 Etcetera Android plug-in (the device's native dialogs, e-mail composer
// and review request; not rebuilt): nothing is shown, the dialog is kept in OpenDialog and printed
// through the host, and Answer gives the person's answer back through EtceteraAndroidManager.
using System;
using UnityEngine;

namespace Prime31
{
	/// <summary>The native dialog that is open: its kind ("alert", "prompt", "progress") and texts.</summary>
	public class NativeDialog
	{
		public string Kind;
		public string Title;
		public string Message;
		/// <summary>The non-empty button texts, the positive one first.</summary>
		public string[] Buttons;
		/// <summary>A prompt's text field as it was opened.</summary>
		public string Text;
	}

	public static class EtceteraAndroid
	{
		/// <summary>The dialog waiting for an answer, null when none is open.</summary>
		public static NativeDialog OpenDialog;

		public static void showAlert(string title, string message, string positiveButton)
		{
			showAlert(title, message, positiveButton, string.Empty);
		}

		public static void showAlert(string title, string message, string positiveButton, string negativeButton)
		{
			Open("alert", title, message, null, positiveButton, negativeButton, string.Empty);
		}

		public static void showAlertPrompt(string title, string message, string promptHint, string promptText, string positiveButton, string negativeButton)
		{
			Open("prompt", title, message, promptText ?? string.Empty, positiveButton, negativeButton, " hint=\"" + promptHint + "\" text=\"" + promptText + "\"");
		}

		public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
		{
			Host.Print("email to=" + toAddress + " subject=" + subject + " body=" + text.Replace("\n", "\\n"));
		}

		public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isAmazonAppStore)
		{
			Host.Print("review request \"" + title + "\" \"" + message + "\"");
		}

		public static void showProgressDialog(string title, string message)
		{
			OpenDialog = new NativeDialog { Kind = "progress", Title = title, Message = message, Buttons = new string[0] };
			Host.Print("progress \"" + title + "\" \"" + message + "\"");
		}

		public static void hideProgressDialog()
		{
			if (OpenDialog != null && OpenDialog.Kind == "progress")
			{
				OpenDialog = null;
				Host.Print("progress hidden");
			}
		}

		/// <summary>
		/// Answers the open alert or prompt as the person would: a button's text, or "cancel" for the
		/// back key (an alert closed with it raises nothing). A prompt's positive button sends text, or
		/// the field's text when text is null.
		/// </summary>
		public static void Answer(string button, string text = null)
		{
			NativeDialog dialog = OpenDialog;
			if (dialog == null || dialog.Kind == "progress")
			{
				Host.Print("dialog: nothing to answer");
				return;
			}
			bool backKey = Array.IndexOf(dialog.Buttons, button) < 0;
			if (backKey && button != "cancel")
			{
				Host.Print("dialog: no button \"" + button + "\"");
				return;
			}
			OpenDialog = null;
			if (dialog.Kind == "alert")
			{
				if (!backKey) { EtceteraAndroidManager.alertButtonClicked(button); }
			}
			else if (!backKey && button == dialog.Buttons[0])
			{
				EtceteraAndroidManager.promptFinishedWithText(text ?? dialog.Text);
			}
			else
			{
				EtceteraAndroidManager.promptCancelled();
			}
		}

		static void Open(string kind, string title, string message, string text, string positiveButton, string negativeButton, string more)
		{
			string[] buttons = string.IsNullOrEmpty(negativeButton) ? new string[] { positiveButton } : new string[] { positiveButton, negativeButton };
			OpenDialog = new NativeDialog { Kind = kind, Title = title, Message = message, Buttons = buttons, Text = text };
			Host.Print("dialog " + kind + " \"" + title + "\" \"" + message + "\"" + more + " [" + string.Join("] [", buttons) + "]");
		}
	}
}
