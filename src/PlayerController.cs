/*
 * Plays an attack animation while the right mouse button is held, choosing a random variant.
 * SendDamage plays a swing sound and sends a health-damage message to whatever a short forward ray
 * hits.
 */
using UnityEngine;
public class PlayerController : MonoBehaviour {
    private Animator animator;
    public LayerMask sendDamageMask;
    public AudioClip swordSwing;
    void Start () {
        animator = GetComponent <Animator >();
    }
    void Update () {
        AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
        // Starts an attack only when the Attack state isn't already playing and no transition is
        // running, so holding the button won't restart a swing.
        if (Input.GetMouseButton(1) && !info.IsName("Base Layer.Attack") && !animator.IsInTransition(0)) {
            animator.SetLayerWeight(1, 0);
            animator.SetFloat("Forward", 0);
            // The integer overload excludes the maximum, so Random is 0 to 3.
            animator.SetFloat("Random" , Random.Range(0,4));
            animator.SetTrigger("Attack");
        } else {
            if (info.IsName ("Base Layer.Attack")) {
                animator.SetFloat("Forward", 0);
            }
            else {
                // Restores layer 1's weight, which the attack branch zeroed.
                animator.SetLayerWeight(1, 1);
            }
        }
    }
    void SendDamage(int damage) {
        if (swordSwing != null) {
             var audio = GetComponent<AudioSource>();
              if (audio == null) {
                  audio = gameObject.AddComponent<AudioSource>();
                  audio.minDistance =12f;
              }
              audio.clip = swordSwing;
              audio.Play();
        }
        RaycastHit hit;
        // The ray starts one unit above the origin and reaches 2 units forward, hitting only
        // layers in sendDamageMask.
        if (Physics.Raycast(transform.position + Vector3.up, transform.forward, out hit, 2, sendDamageMask)) {
           hit.transform.SendMessage("ApplyAttributeDamage" ,new object[] {"Health" , damage }, SendMessageOptions.DontRequireReceiver);
        }
     }
}
