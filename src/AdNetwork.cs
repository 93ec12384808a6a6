/// <summary>
/// EMPTY shows no ad, so ShowSequence falls back to the failOver network.
/// </summary>
public enum AdNetwork
{
	EMPTY,
	ADMOB
}
