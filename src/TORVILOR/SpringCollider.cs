/*
 * Serializable sphere marker for spring motion: a transform gives the centre and Radius gives the
 * size. DrawDebug draws it as a green gizmo.
 */
using UnityEngine;


namespace TORVILOR
{
    /// <summary>
    /// 动力学碰撞体
    /// </summary>
    [System.Serializable]
    public class SpringCollider
    {
        /// <summary>
        /// 对应的Aniamtion的Transform
        /// </summary>
        public Transform transform;
        /// <summary>
        /// 圆形半径
        /// </summary>

        public float Radius = 0.5f;
        public void DrawDebug()
        {
            // With no transform assigned there is no centre, so nothing is drawn.
            if (!transform)
                return;

            Gizmos.color = Color.green;

            Gizmos.DrawSphere(transform.position, Radius);
            Gizmos.DrawWireSphere(transform.position, Radius);
        }
    }

}
