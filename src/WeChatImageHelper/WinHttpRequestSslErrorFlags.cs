/*
 * Bit flags for certificate errors; Ignore_All is the sum of the other four.
 */
namespace WeChatImageHelper
{
	internal enum WinHttpRequestSslErrorFlags
	{
		SslErrorFlag_UnknownCA = 256,
		SslErrorFlag_CertWrongUsage = 512,
		SslErrorFlag_CertCNInvalid = 4096,
		SslErrorFlag_CertDateInvalid = 8192,
		SslErrorFlag_Ignore_All = 13056
	}
}
