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
		// What 005's recorder reports for granted access: the Authorized case of its callers.
		GRANTED = Authorized
	}
}
