using UnityEngine;

namespace CompleteProject
{
    public class HurtCollider : MonoBehaviour
    {
        public GameObject player;

        PlayerHealth playerHealth;
        float timer;
        bool attack;
        public float timeBetweenAttacks = 0.5f;
        public int attackDamage = 10;

        void Awake()
        {
            // The player object must carry a PlayerHealth component.
            playerHealth = player.GetComponent<PlayerHealth>();
        }


        void OnTriggerEnter(Collider other)
        {
            if (other.gameObject == player)
            {
                attack = true;
            }
        }


        void OnTriggerExit(Collider other)
        {
            if (other.gameObject == player)
            {
                attack = false;
            }
        }

        /// <summary>
        /// Applies one hit of attackDamage per call while the player is in the trigger. The call is
        /// ignored once health is at or below zero.
        /// </summary>
        public void AnimAttack()
        {
            if (attack && playerHealth.currentHealth > 0f)
            {
                playerHealth.TakeDamage(attackDamage);
            }
        }
    }
}
