/*
 * Checks three combat scripts in the test host. AimingSnap is expected to drop both look
 * sensitivities to the snap value while a tagged enemy on the mask is under the ray, and to
 * restore them otherwise. The player's right button is expected to start one attack, and its
 * damage is expected to reach only a target in range and on the mask. The death zone is expected
 * to damage an entering object once and to log nothing for one with no receiver; Target builds the
 * spheres these checks use.
 */
using UnityEngine;
using Xunit;

public class CombatTests : Run
{
    /// <summary>
    /// Makes a sphere (stub radius 0.5) with Health, by default on layer 8 and tagged Enemy; with
    /// no parent, the position set here is also its local position, and Health.Received is what the
    /// asserts read.
    /// </summary>
    static Health Target(string name, Vector3 place, int layer = 8, string tag = "Enemy")
    {
        var target = Host.Make(name);
        (target.tag, target.layer, target.transform.position) = (tag, layer, place);
        target.AddComponent<SphereCollider>();
        return target.AddComponent<Health>();
    }

    [Fact]
    public void AimSnapsOnAnEnemyAndRestoresOnAnotherHitOrWhenNothingIsHit()
    {
        var look = Host.Make("Camera").AddComponent<SmoothMouseLook>();
        // Both fields start at 3, so the drop to the snap value 1 and the return to 3 can be told
        // apart.
        look.sensitivity = look.sensitivityAmt = 3;
        var aim = Host.Make("AimingSnap");
        var own = aim.AddComponent<SmoothMouseLook>();
        // Host.Set takes name and value pairs; the mask 1 << 8 = 256 passes only layer 8, Target's
        // default layer.
        Host.Set(aim.AddComponent<AimingSnap>(), "player", Host.Make("Player"), "cameraObject", look.gameObject,
            "snapSensitivity", 1f, "distanceToCheck", 10f, "layerMask", (LayerMask)(1 << 8));
        // Every object here sits at the origin with no rotation, so a ray along +z meets this
        // sphere at 5 - 0.5 = 4.5, well inside distanceToCheck 10.
        var enemy = Target("Enemy", new Vector3(0, 0, 5)).gameObject;
        Host.Frame();
        Assert.Equal((1f, 1f, true), (look.sensitivityAmt, own.sensitivityAmt, look.isSnapping));
        Assert.Same(enemy, look.currentEnemy);
        // The same sphere is still hit but is no longer tagged Enemy, so both sensitivities are
        // expected back at 3 and the snap cleared.
        enemy.tag = "Untagged";
        Host.Frame();
        Assert.Equal((3f, 3f, false, null), (look.sensitivityAmt, own.sensitivityAmt, look.isSnapping, look.currentEnemy));
        enemy.tag = "Enemy";
        Host.Frame();
        // On layer 0 the sphere fails the mask test in Raycast, which gives the case where nothing
        // is hit at all.
        enemy.layer = 0;
        Host.Frame();
        Assert.Equal((3f, 3f, false, null), (look.sensitivityAmt, own.sensitivityAmt, look.isSnapping, look.currentEnemy));
    }

    [Fact]
    public void RightButtonStartsOneAttackAndItsDamageHitsOnlyWhatIsInReachOnTheMask()
    {
        var player = Host.Make("Player");
        var animator = player.AddComponent<Animator>();
        animator.state = "Base Layer.Idle";
        player.AddComponent<PlayerController>().sendDamageMask = 1 << 8;
        // Button 1 is the right mouse button. With the animator in Idle, one Attack trigger is
        // expected, along with a Forward value of 0, a layer 1 weight of 0 and a Random value from
        // 0 to 3.
        Host.Hold(1, true);
        Host.Frame();
        Assert.Equal(new[] { "Attack" }, animator.triggers);
        Assert.Equal((0f, 0f), (animator.floats["Forward"], animator.layerWeights[1]));
        Assert.InRange(animator.floats["Random"], 0f, 3f);
        // Once the state reads Attack, a frame with the button still held is expected to add no
        // second trigger.
        animator.state = "Base Layer.Attack";
        Host.Frame();
        Assert.Single(animator.triggers);

        // Crate is nearer than Near but on layer 0, so only the mask keeps it out; Far, at z 3, is
        // kept out by reach alone.
        var otherLayer = Target("Crate", new Vector3(0, 1, 1), layer: 0);
        var near = Target("Near", new Vector3(0, 1, 1.4f));
        var far = Target("Far", new Vector3(0, 1, 3));
        player.SendMessage("SendDamage", 10);
        Assert.Equal(new[] { "ApplyAttributeDamage Health 10" }, near.Received);
        near.gameObject.layer = 0;
        player.SendMessage("SendDamage", 10);
        Assert.Empty(otherLayer.Received);
        Assert.Empty(far.Received);
    }

    [Fact]
    public void DeathZoneDamagesWhatEntersItAndSkipsAnObjectWithoutAReceiver()
    {
        var zone = Host.Make("DeathZone");
        zone.AddComponent<SphereCollider>().isTrigger = true;
        zone.AddComponent<Death>().damage = 25;
        // The player is tagged Player on layer 0, and the rock has no Health; each is 5 units from
        // the zone, too far for the 0.5 radius spheres to touch.
        var player = Target("Player", new Vector3(5, 0, 0), 0, "Player");
        var rock = Host.Make("Rock").AddComponent<SphereCollider>();
        rock.transform.position = new Vector3(-5, 0, 0);
        Host.Frame();
        Assert.Empty(player.Received);
        player.transform.position = rock.transform.position = Vector3.zero;
        Host.Frame();
        // Both objects stay inside for a second frame, yet only one "Damage 25" is expected, so
        // staying in the zone does not repeat the damage.
        Host.Frame();
        Assert.Equal(new[] { "Damage 25" }, player.Received);
        // The rock has no receiver, so a SendMessage that required one would log "Error:
        // SendMessage ..." through Debug.LogError; no such line is expected.
        Assert.DoesNotContain(Host.Log, line => line.StartsWith("Error"));
    }
}
