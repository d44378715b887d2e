namespace RENNONOR.Core.Platform
{
	/// <summary>
	/// Values are implicit from 0.
	/// </summary>
	public enum MicrophoneAuthorizationStatus
	{
		RequestPending,
		Restricted,
		Denied,
		Authorized,
		Unknown,
		NotDetermined,
		GRANTED
	}
}
