// Stand-in for the community-link component the game spawns to open its community page; there is no community to open.
using UnityEngine;

public class LinkCommunityScript : MonoBehaviour
{
}
