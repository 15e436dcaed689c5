/*
 * Names the request options, numbered from 0 in declaration order because no member is given an
 * explicit value.
 */
namespace WeChatImageHelper
{
	internal enum WinHttpRequestOption
	{
		/// <summary>
		/// Inserting, removing or reordering a member shifts the numeric value of every member
		/// after it, so any stored or passed number would then name a different option.
		/// </summary>
		WinHttpRequestOption_UserAgentString,
		WinHttpRequestOption_URL,
		WinHttpRequestOption_URLCodePage,
		WinHttpRequestOption_EscapePercentInURL,
		WinHttpRequestOption_SslErrorIgnoreFlags,
		WinHttpRequestOption_SelectCertificate,
		WinHttpRequestOption_EnableRedirects,
		WinHttpRequestOption_UrlEscapeDisable,
		WinHttpRequestOption_UrlEscapeDisableQuery,
		WinHttpRequestOption_SecureProtocols,
		WinHttpRequestOption_EnableTracing,
		WinHttpRequestOption_RevertImpersonationOverSsl,
		WinHttpRequestOption_EnableHttpsToHttpRedirects,
		WinHttpRequestOption_EnablePassportAuthentication,
		WinHttpRequestOption_MaxAutomaticRedirects,
		WinHttpRequestOption_MaxResponseHeaderSize,
		WinHttpRequestOption_MaxResponseDrainSize,
		WinHttpRequestOption_EnableHttp1_1,
		WinHttpRequestOption_EnableCertificateRevocationCheck,
		WinHttpRequestOption_RejectUserpwd
	}
}
