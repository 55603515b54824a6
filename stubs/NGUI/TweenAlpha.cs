// Stand-in for NGUI's TweenAlpha (Tasharen NGUI): an alpha fade component. src only holds a
// reference to one (PlayUI.bloodTweenAlpha), so it has no members here.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
}
