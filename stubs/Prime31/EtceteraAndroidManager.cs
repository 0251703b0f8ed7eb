// Stand-in for the Prime31 Etcetera Android plug-in's manager (not rebuilt): the events that carry
// the person's answer to a native dialog, raised by EtceteraAndroid.Answer.
using System;

namespace Prime31
{
	public static class EtceteraAndroidManager
	{
		/// <summary>An alert's button was pressed; gives the button's text.</summary>
		public static event Action<string> alertButtonClickedEvent;
		/// <summary>A prompt's positive button was pressed; gives the entered text.</summary>
		public static event Action<string> promptFinishedWithTextEvent;
		/// <summary>A prompt was closed with its negative button or the back key.</summary>
		public static event Action promptCancelledEvent;

		internal static void alertButtonClicked(string button)
		{
			if (alertButtonClickedEvent != null) { alertButtonClickedEvent(button); }
		}

		internal static void promptFinishedWithText(string text)
		{
			if (promptFinishedWithTextEvent != null) { promptFinishedWithTextEvent(text); }
		}

		internal static void promptCancelled()
		{
			if (promptCancelledEvent != null) { promptCancelledEvent(); }
		}
	}
}
