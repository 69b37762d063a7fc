/*
 * Each frame casts rays from this object toward the view points that MyToolsScript returns for the
 * main camera at distance 100. It checks whether the first two rays hit an object tagged "Ground"
 * and draws every ray in red for debugging.
 */
using UnityEngine;

public class CameraSeeGroundScript : MonoBehaviour
{
    void Update()
    {
        Vector3[] viewPoints = MyToolsScript.Instance.GetCameraFovPositionByDistance(Camera.main, 100);
        for (int i = 0; i < viewPoints.Length; i++)
        {
            // 2. 构建摄像机范围射线（从摄像机位置，方向是当前视点，长度必须足够长来确保通过视点的射线和平面相交）
            RaycastHit raycastHit;

            // 3. 通过摄像机得到的世界坐标对应的视点射线检测地面
            if (Physics.Raycast(new Ray(transform.position, viewPoints[i] - transform.position), out raycastHit, 100))
            {
                // Only indices 0 and 1 are tested for ground; any further view points are only
                // drawn.
                if (i == 0 && raycastHit.transform.tag == "Ground")
                {
                    Vector3 firstGroundPosition = raycastHit.transform.position;
                }
                if (i == 1 && raycastHit.transform.tag == "Ground")
                {
                    Vector3 secondGroundPosition = raycastHit.transform.position;
                }
            }
            Debug.DrawRay(transform.position, (viewPoints[i] - transform.position) * 100, Color.red);
        }
    }
}
