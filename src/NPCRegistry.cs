using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every living enemy; each AI adds itself in Start and leaves when it dies.
/// </summary>
public class NPCRegistry : MonoBehaviour
{
	public List<AI> Npcs = new List<AI>();
}
