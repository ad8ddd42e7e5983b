// Stand-in for NGUI's UIPanel: a group of widgets drawn together.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}
