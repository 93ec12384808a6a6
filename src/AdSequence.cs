/*
 * Serializable ad-network order with a fallback network, a skip-first setting, a settable counter
 * and a flag that reads true only once.
 */
using UnityEngine;

[System.Serializable]
public class AdSequence 
{
	[Tooltip("Ad Network to use in case admob, charboost, or ad colony ads cannot be shown.")]
	public AdNetwork failOver = AdNetwork.EMPTY;
	public bool skipFirst = true;
    
    private bool isFirst = true;
	private int count;
	public AdNetwork[] adSequence;
    
    public  bool IsFirst
    {
        get
        {
            // Each read clears the flag, so every later read returns false.
            bool isF = isFirst;
            isFirst = false;
            return isF;
        }
    }

    public int Count
    {
        get
        {
            return count;
        }
        set
        {
            count = value;
        }
    }
}
