/*
 * Sets the main camera's aspect to m_fOrthographicAspect at start and every frame, overwriting
 * changes made by any other code.
 */
using UnityEngine;

namespace PokerUtil
{
    public class AdaptiveUtil : MonoBehaviour
    {
        public float m_fOrthographicAspect;

        public AdaptiveUtil()
        {
            return;
        }

        private void Start()
        {
            Camera.main.aspect = this.m_fOrthographicAspect;
            return;
        }

        private void Update()
        {
            Camera.main.aspect = this.m_fOrthographicAspect;
            return;
        }
    }
}
