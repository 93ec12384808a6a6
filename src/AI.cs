/*
 * An enemy that adds itself to NPCRegistry in Start and, while huntPlayer is set, steers its agent
 * toward the Player-tagged object each frame. Damage messages lower its hitpoints until it dies
 * once: it counts down EnemyCounter, leaves the registry and deactivates.
 */
using UnityEngine;
using UnityEngine.AI;

public class AI : MonoBehaviour
{
	public bool huntPlayer;
	public float hitpoints = 100f;

	private NavMeshAgent _NavMeshAgent;
	private GameObject _Player;
	private NPCRegistry _NPCRegistry;
	private bool dead;

	void Start()
	{
		_NavMeshAgent = GetComponent<NavMeshAgent>();
		_Player = GameObject.FindGameObjectWithTag("Player");
		_NPCRegistry = FindObjectOfType(typeof(NPCRegistry)) as NPCRegistry;
		_NPCRegistry.Npcs.Add(this);
	}

	void Update()
	{
		if (huntPlayer)
		{
			_NavMeshAgent.SetDestination(_Player.transform.position);
		}
	}

	/// <summary>
	/// Received by message from gunfire or flames. The enemy dies once, when hitpoints reach 0.
	/// </summary>
	void Damage(float damage)
	{
		if (dead)
		{
			return;
		}
		hitpoints -= damage;
		// With 100 hitpoints, the fourth hit of 25 reaches 0, which counts as a kill.
		if (hitpoints <= 0)
		{
			dead = true;
			EnemyCounter._instance.EnemyDec();
			_NPCRegistry.Npcs.Remove(this);
			gameObject.SetActive(false);
		}
	}
}
