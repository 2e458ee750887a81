// Stand-in for iTween's iTweenPath component. This is NOT the real library: only the type, which
// GoPathTriggerPoint's ipath field names (nothing reads its nodes).
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
}
