/*
 * Draws a radar of UI blips under navRadar: one for each enemy in EnemyManager and, when
 * hasSpecialEnemy is set, one for each active child of the NPCVehicle object, each tied to its
 * world transform by a NavBlipReference. When a scene whose name has a digit as its sixth
 * character loads, or the component is enabled in such a scene, it clears old children, finds the
 * player and enemy manager through Locator and starts WorkTheRadar. That coroutine builds the
 * blips once and starts CheckHeight. Every frame it then turns the map or compass by the player's
 * yaw and moves each blip to its target's XZ offset from the player. CheckHeight periodically
 * swaps a blip for an up or down arrow when its target is far above or below.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NewRadarScript : MonoBehaviour
{
    /// <summary>
    /// Radar radius in world units; it limits which blips show and where edge-mode blips are
    /// clamped.
    /// </summary>
    public int Distance
    {
        get
        {
            return distance;
        }

        set
        {
            distance = value;
        }
    }

    [Header("For testing in level")]
    [SerializeField]
    FPSPlayer player;
    [SerializeField]
    EnemyManager enemyManager;
    [SerializeField]
    GameObject vehicleManager;

    [SerializeField]
    [Header("Radar properties")]
    int distance;
    [SerializeField]
    bool mapRotation;
    [SerializeField]
    bool shouldEdge;
    [SerializeField]
    Sprite navSprites;
    [SerializeField]
    Image navCompass;
    [SerializeField]
    Image navRadar;

    [Header("Heights check")]
    [SerializeField]
    float timeForChecking;
    [SerializeField]
    float heightToCheck;
    [SerializeField]
    Color upArrowColor;
    [SerializeField]
    Color downArrowColor;
    [SerializeField]
    Sprite upArrow;
    [SerializeField]
    Sprite downArrow;
    [SerializeField]
    float arrowsSize;
    [SerializeField]
    float arrowRotation;

    [Header("Special enemies")]
    [SerializeField]
    bool hasSpecialEnemy;
    [SerializeField]
    Sprite specialNavSprite;

    Transform enemy;
    Transform vehicle;

    bool firstTime = true;

    void OnLevelWasLoaded(int level)
    {
        // Names shorter than six characters have no index 5, so this return keeps the next check
        // from throwing.
        if (SceneManagement.Name.Length < 6)
        {
            return;
        }

        // For a scene named Level3, index 5 is '3', so the radar starts; a non-digit there leaves
        // the radar idle.
        if (char.IsNumber(SceneManagement.Name[5]))
        {
            // The loops of an earlier start stop here, so one radar and one height check run.
            StopAllCoroutines();
            ClearRadar();

            player = Locator.Get<FPSPlayer>();
            enemyManager = Locator.Get<EnemyManager>();

            if (hasSpecialEnemy)
            {
                vehicleManager = GameObject.Find("NPCVehicle");
            }

            // WorkTheRadar reads both right away, so it starts only when both were found.
            if (player && enemyManager)
            {
                StartCoroutine("WorkTheRadar");
            }
        }
    }

    void OnEnable()
    {
        if (!firstTime)
        {
            ClearRadar();
        }
        if (SceneManagement.Name.Length < 6)
        {
            return;
        }

        if (char.IsNumber(SceneManagement.Name[5]))
        {
            ClearRadar();

            if (!player)
            {
                player = Locator.Get<FPSPlayer>();
            }

            if (!enemyManager)
            {
                enemyManager = Locator.Get<EnemyManager>();
            }

            if (player && enemyManager)
            {
                StartCoroutine("WorkTheRadar");
            }
        }
    }

    void ClearRadar()
    {
        // Destroy takes effect at the end of the frame, so childCount and the indices stay
        // unchanged while this loop runs.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }

    IEnumerator WorkTheRadar()
    {
        DrawNav();
        if (hasSpecialEnemy)
        {
            DrawSpecialNav();
        }
        StartCoroutine("CheckHeight");
        while (true)
        {
            // Rotating the whole radar by the player's yaw keeps the facing direction at the top;
            // otherwise the map stays fixed and only the compass turns the other way.
            if (mapRotation)
            {
                transform.eulerAngles = new Vector3(0, 0, player.transform.eulerAngles.y);
            }
            else
            {
                navCompass.transform.eulerAngles = new Vector3(0, 0, -player.transform.eulerAngles.y);
            }

            UpdateNav();
            // Yielding 0 resumes the loop on the next frame.
            yield return 0;
        }
    }

    IEnumerator CheckHeight()
    {
        while (true)
        {
            // The wait comes first, so no arrows appear until timeForChecking seconds after the
            // radar starts.
            yield return new WaitForSeconds(timeForChecking);

            int radarChildCount = navRadar.transform.childCount;

            for (int i = 0; i < radarChildCount; i++)
            {
                // Relies on every child of navRadar being a blip from DrawNav or DrawSpecialNav,
                // with a NavBlipReference and its arrow at child 0.
                Transform radarChild = navRadar.transform.GetChild(i);
                Transform reference = radarChild.GetComponent<NavBlipReference>().m_NavBlipReference;
                Transform arrow = radarChild.GetChild(0);

                if (reference)
                {
                    // With heightToCheck 2 and the player at y 10, a target at y 13 gets the up
                    // arrow, one at y 7 the down arrow, and one at y 11 the plain blip.
                    if (reference.position.y > player.transform.position.y + heightToCheck)
                    {
                        // Only the blip's Image is turned off, not its GameObject, so the arrow
                        // child stays visible and UpdateNav's activeSelf checks are unaffected.
                        radarChild.gameObject.GetComponent<Image>().enabled = false;
                        arrow.GetComponent<Image>().sprite = upArrow;
                        arrow.GetComponent<Image>().color = upArrowColor;
                        arrow.gameObject.SetActive(true);
                    }
                    else if (reference.position.y < player.transform.position.y - heightToCheck)
                    {
                        radarChild.gameObject.GetComponent<Image>().enabled = false;
                        arrow.GetComponent<Image>().sprite = downArrow;
                        arrow.GetComponent<Image>().color = downArrowColor;
                        arrow.gameObject.SetActive(true);
                    }
                    else
                    {
                        radarChild.gameObject.GetComponent<Image>().enabled = true;
                        arrow.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    void UpdateNav()
    {
        int children = navRadar.transform.childCount;

        for (int i = 0; i < children; i++)
        {
            Transform trans = navRadar.transform.GetChild(i);

            Transform reference = trans.GetComponent<NavBlipReference>().m_NavBlipReference;

            if (reference)
            {
                // Sets the blip's world rotation to identity so it stays upright while the radar
                // container is rotated by the player's yaw.
                trans.rotation = Quaternion.LookRotation(Vector3.forward);

                // Compares squared lengths to avoid a square root; distance 50 gives 2500. The
                // test uses the full 3D offset, height included, while the drawn position uses
                // only X and Z.
                if (Vector3.SqrMagnitude(reference.position - player.transform.position) <= distance * distance)
                {
                    if (!trans.gameObject.activeSelf)
                    {
                        trans.gameObject.SetActive(true);
                    }
                    trans.localPosition = GetNavPosition(trans.GetComponent<NavBlipReference>().m_NavBlipReference.position);
                }
                else
                {
                    if (trans.GetComponent<NavBlipReference>().m_EdgeMode)
                    {
                        trans.gameObject.SetActive(true);
                        trans.localPosition = GetNavPosition(trans.GetComponent<NavBlipReference>().m_NavBlipReference.position);
                        // Edge mode pins out-of-range blips to the rim: an offset of (300, 400)
                        // with distance 50 becomes (30, 40).
                        trans.localPosition = trans.localPosition.normalized * distance;
                    }
                    else
                    {
                        if (trans.gameObject.activeSelf)
                        {
                            trans.gameObject.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                if (trans.gameObject.activeSelf)
                {
                    trans.gameObject.SetActive(false);
                }
            }
        }
    }

    void DrawNav()
    {
        // Walks indices 0 to Children - 1 of enemyManager and skips null entries.
        for (int i = 0; i < enemyManager.Children; i++)
        {
            enemy = enemyManager[i];

            if (!enemy)
            {
                continue;
            }

            GameObject nav = new GameObject();
            nav.name = "NavMesh_" + enemy.gameObject;
            nav.transform.parent = navRadar.transform;
            nav.transform.localScale = new Vector3(.05f,.05f,.05f);
            // Offsets are in navRadar's local space, one local unit per world unit, so navRadar's
            // own scale sets the map scale.
            nav.transform.localPosition = GetNavPosition(enemy.position);
            nav.AddComponent<Image>().sprite = navSprites;
            nav.AddComponent<NavBlipReference>().m_NavBlipReference = enemy;

            if (shouldEdge)
            {
                nav.GetComponent<NavBlipReference>().m_EdgeMode = true;
            }
            else
            {
                nav.GetComponent<NavBlipReference>().m_EdgeMode = false;
            }

            // Out-of-range blips start inactive; UpdateNav reactivates them when they come in
            // range or, in edge mode, on the next frame.
            if (Vector3.SqrMagnitude(player.transform.position - enemy.position) > distance * distance)
            {
                nav.SetActive(false);
            }

            // The arrow is the blip's first child, created hidden with the up sprite; CheckHeight
            // finds it with GetChild(0) and sets its sprite and color.
            GameObject arrow = new GameObject();
            arrow.name = "Arrow";
            arrow.transform.parent = nav.transform;
            arrow.transform.localScale = new Vector3(arrowsSize, arrowsSize, arrowsSize);
            arrow.transform.localPosition = Vector3.zero;
            arrow.transform.localEulerAngles = new Vector3(0f, 0f, arrowRotation);
            arrow.AddComponent<Image>().sprite = upArrow;
            arrow.GetComponent<Image>().color = upArrowColor;
            arrow.SetActive(false);
        }
    }

    void DrawSpecialNav()
    {
        // When vehicleManager is null, for example when no NPCVehicle object was found, no special
        // blips are drawn.
        if (vehicleManager != null)
        {
            for (int i = 0; i < vehicleManager.transform.childCount; i++)
            {
                vehicle = vehicleManager.transform.GetChild(i);

                if (vehicle)
                {
                    // The child named WayPoints gets no blip, and neither do vehicles inactive at
                    // this moment, since blips are built only once per radar start.
                    if (vehicle.gameObject.activeInHierarchy && vehicle.gameObject.name != "WayPoints")
                    {
                        GameObject nav = new GameObject();
                        nav.name = "NavMesh_" + vehicle.gameObject;
                        nav.transform.parent = navRadar.transform;
                        nav.transform.localScale = new Vector3(.1f, .1f, .1f);
                        nav.transform.localPosition = GetNavPosition(vehicle.position);
                        nav.AddComponent<Image>().sprite = specialNavSprite;
                        nav.AddComponent<NavBlipReference>().m_NavBlipReference = vehicle;

                        if (shouldEdge)
                        {
                            nav.GetComponent<NavBlipReference>().m_EdgeMode = true;
                        }
                        else
                        {
                            nav.GetComponent<NavBlipReference>().m_EdgeMode = false;
                        }

                        if (Vector3.SqrMagnitude(player.transform.position - vehicle.position) > distance * distance)
                        {
                            nav.SetActive(false);
                        }

                        GameObject arrow = new GameObject();
                        arrow.name = "Arrow";
                        arrow.transform.parent = nav.transform;
                        arrow.transform.localScale = new Vector3(arrowsSize, arrowsSize, arrowsSize);
                        arrow.transform.localPosition = Vector3.zero;
                        arrow.transform.localEulerAngles = new Vector3(0f, 0f, arrowRotation);
                        arrow.AddComponent<Image>().sprite = upArrow;
                        arrow.GetComponent<Image>().color = upArrowColor;
                        arrow.SetActive(false);
                    }
                }
            }
        }
    }

    Vector2 GetNavPosition(Vector3 position)
    {
        // With the player at (10, 5, 20) and a target at (13, 9, 16), the result is (3, -4);
        // height is dropped.
        Vector3 vector = position - player.transform.position;
        return new Vector2(vector.x, vector.z);
    }
}
