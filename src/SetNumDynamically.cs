/*
 * Animates a Text from baseNum to targetNum over about timeNum seconds, taking one step per fixed
 * update. As a static coroutine it must be started with StartCoroutine on some MonoBehaviour.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SetNumDynamically : MonoBehaviour {

    /// <summary>
    /// 按照速度递增
    /// </summary>
    /// <param name="targetNum">Target number.</param>
    /// <param name="timeNum">Time number.</param>
    /// <param name="targetText">Target text.</param>
    /// <param name="preStr">Pre string.</param>
    /// <param name="baseNum">Base number.</param>
    public static IEnumerator SetNumByAdding(int targetNum, float timeNum,Text targetText,string preStr=""
                                             , float baseNum=0.0f)
    {
        // tp is the number of fixed steps in timeNum; with timeNum 1 and a fixed step of 0.02 it
        // is 50, so going from 0 to 100 adds 2 per step.
        float tp= timeNum / Time.fixedDeltaTime;

        if (targetNum >= baseNum)
        {
            float speed = (1.0f * (targetNum-baseNum)) / tp;
            targetText.text = preStr + Convert.ToInt32(baseNum);
            while (baseNum < targetNum)
            {
                baseNum += speed;
                // Overshooting shows the exact target and stops, so the shown value never passes
                // it; a timeNum of 0 makes speed infinite and jumps straight to the target.
                if (baseNum > targetNum)
                {
                    targetText.text = preStr+ Convert.ToInt32(targetNum);
                    break;
                }
                targetText.text = preStr + Convert.ToInt32(baseNum);
                yield return new WaitForFixedUpdate();
            }
        }
        else 
        {
            float speed = (1.0f * (targetNum - baseNum)) / tp;
            targetText.text = preStr + Convert.ToInt32(baseNum);
            while (targetNum < baseNum)
            {
                baseNum += speed;
                if (baseNum < targetNum)
                {
                    targetText.text = preStr + Convert.ToInt32(targetNum);
                    break;
                }
                targetText.text = preStr + Convert.ToInt32(baseNum);
                yield return new WaitForFixedUpdate();
            }
        }
    }
}
