using UnityEngine;

// The player's status, read by HealthBar1 from the object tagged "Player".
public class StatusC : MonoBehaviour
{
	public int maxHealth = 100;
	public int health = 100;
	public int maxMana = 100;
	public float mana = 100;
}
