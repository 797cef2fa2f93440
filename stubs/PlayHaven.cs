// Stand-in for the PlayHaven content kit's requester: a component that answers the message RequestPlayHavenContent
// and keeps the request in Services.Asked; no content is fetched.
using UnityEngine;

public class PlayHavenContentRequester : MonoBehaviour
{
    void RequestPlayHavenContent() => Services.Ask($"PlayHaven.RequestPlayHavenContent({name})");
}
