namespace Rallato.ESignControl
{
	/// <summary>
	/// Tells whether the signature box now holds a signature.
	/// </summary>
	public delegate void SignatureChangedHandler(bool HasSignature);
}
