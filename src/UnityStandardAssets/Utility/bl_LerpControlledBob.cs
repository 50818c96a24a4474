/*
 * Produces a bob offset for a caller to read through Offset(). DoBobCycle must be run as a
 * coroutine: it lerps the offset from zero up to BobAmount over BobDuration, then back down over
 * the same time.
 */
using System;
using System.Collections;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    [Serializable]
    public class bl_LerpControlledBob
    {
        public float BobDuration;
        public float BobAmount;

        private float m_Offset = 0f;


        // provides the offset that can be used
        public float Offset()
        {
            return m_Offset;
        }


        public IEnumerator DoBobCycle()
        {
            // raise the offset and lower it again using a lerp
            float t = 0f;
            // If BobDuration is zero or negative, neither loop runs and the offset stays zero.
            while (t < BobDuration)
            {
                m_Offset = Mathf.Lerp(0f, BobAmount, t/BobDuration);
                t += Time.deltaTime;
                yield return new WaitForFixedUpdate();
            }

            t = 0f;
            while (t < BobDuration)
            {
                m_Offset = Mathf.Lerp(BobAmount, 0f, t/BobDuration);
                t += Time.deltaTime;
                yield return new WaitForFixedUpdate();
            }
            // Each loop ends before t reaches BobDuration, so the last lerp stops short of zero;
            // this sets it exactly.
            m_Offset = 0f;
        }
    }
}
