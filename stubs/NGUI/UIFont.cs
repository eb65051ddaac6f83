// Stand-in for NGUI's UIFont: a bitmap font asset assigned to labels.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
