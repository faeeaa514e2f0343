namespace Communication.Galaxie
{
	/// <summary>
	/// Server-side log-on mechanism, distinct from the client-chosen LogOnType.
	/// </summary>
	public enum LogOnMode
	{
		AdobePass,
		AccountId, // Operator account
		DeviceId, // Operator device
		Guest,
		InternalStore,
		SSO,
		Watermark,
		PairingCode,
		Preauthorized
	}
}
