namespace NativeDialogModes
{
	/// <summary>
	/// No explicit values, so the declaration order gives 0 and 1.
	/// </summary>
	public enum eModes
	{
		WEBVIEW_DIALOG_MODE,						/** the typical webview mode dialog message. */
		FAST_APP_SWITCH_SHARE_DIALOG				/** use fast-app switch mode for posting dialog messages. */
	};
}
