using UnityEngine;

/// <summary>
/// 挂在特效上，让特效画在 NGUI 面板之上
/// </summary>
public class RenderQueue : MonoBehaviour
{
}
