/*
 * Three auto-logon policy choices, numbered 0, 1 and 2 in order.
 */
namespace WeChatImageHelper
{
	internal enum WinHttpRequestAutoLogonPolicy
	{
		AutoLogonPolicy_Always,
		AutoLogonPolicy_OnlyIfBypassProxy,
		AutoLogonPolicy_Never
	}
}
