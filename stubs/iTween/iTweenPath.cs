// Stand-in for iTween's iTweenPath component. This is NOT the real library: it only holds the
// path's nodes.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public List<Vector3> nodes = new List<Vector3>();
}
