// Stand-in for the kits' health parts that the game reaches only by message name (Damage, ApplyAttributeDamage):
// it keeps what it received.
using System.Collections.Generic;
using UnityEngine;

public class Health : MonoBehaviour
{
    public readonly List<string> Received = new List<string>();

    void Damage(float amount) => Received.Add("Damage " + amount);
    void ApplyAttributeDamage(object[] attributeAndAmount) => Received.Add("ApplyAttributeDamage " + string.Join(" ", attributeAndAmount));
}
